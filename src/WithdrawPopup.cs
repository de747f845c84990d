/*
 * Withdrawal confirmation: the withdrawal is requested and the popup hidden only when the typed
 * text exactly matches the player's own nickname, and Reset clears the input.
 */
using UnityEngine;

public class WithdrawPopup : PopupBase
{
	[SerializeField]
	private UIInput				_InputNickname;

	protected override void OnEnable()
	{
	}

	public void Reset()
	{
		_InputNickname.value = string.Empty;
		_InputNickname.selected = false;
	}

	public void OnOkBtnClicked()
	{
		if (_InputNickname.value == Singleton<GlobalData>.Inst.GetMyNickname())
		{
			DerbyHSP.Inst.OneBuildWithdrawAccount();
			Hide();
		}
	}

	public void OnCancelBtnClicked()
	{
		Hide();
	}
}
