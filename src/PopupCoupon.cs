/*
 * Coupon entry popup: it clears the field each time it is shown, and it sends a non-empty code as
 * a register-coupon request before hiding.
 */
using UnityEngine;

public class PopupCoupon : PopupBase
{
    [SerializeField]
    private UIInput _input;

    protected override void OnEnable()
    {
        _input.value = string.Empty;
    }

    public void OnClickExit()
    {
        Hide();
    }

    public void OnClickOK()
    {
        // An empty field shows an error box and keeps the popup open.
        if (_input.value == string.Empty)
        {
            Global.Inst.ErrorMsgBox("NoTypingCouponCode", 0);
        }
        else
        {
            SendPacketProcessing.Inst.Cmd_HorseRace_RegisterCoupon_Req(_input.value);
            Hide();
        }
    }

    public void OnCancel()
    {
        Hide();
    }
}
