/*
 * Shows, on enable, the betting winnings plus payback plus any void-bet refund, each part counted
 * only when its GlobalData flag is set.
 */
using UnityEngine;

public class ButtonResult : MonoBehaviour
{
    [SerializeField]
    private UILabel _labelTotalAmount;

    void OnEnable()
    {
        long llTotal = 0;
        if (Singleton<GlobalData>.Inst._bReceiveBettingResult)
        {
            llTotal = Singleton<GlobalData>.Inst._bettingResult.llTotalEarnMoney + Singleton<GlobalData>.Inst._bettingResult.llPaybackMoney;
        }

        long llTotalRefund = 0;
        if (Singleton<GlobalData>.Inst._bVoidBettingTypeRefund)
        {
            llTotalRefund = Singleton<GlobalData>.Inst._voidBettingTypeRefund.llTotalRefundMoney;
        }

        // For example 1234567 shows as "1,234,567 G"; with neither flag set the label shows "0 G".
        string szTotal = string.Format("{0:#,##0} G", llTotal + llTotalRefund);
        _labelTotalAmount.text = szTotal;
    }
}
