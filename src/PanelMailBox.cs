/*
 * Shows or hides the mailbox panel, the mail-receive animation and the receive-all-gift object.
 */
using UnityEngine;

public class PanelMailBox : MonoBehaviour
{
	[SerializeField]
	protected GameObject _mailBox;

	[SerializeField]
	protected AniMailIconReceive _aniMailIconReceive;

	[SerializeField]
	protected GameObject _receiveAllGift;

	public void ShowMailBox(bool bShow)
	{
		gameObject.SetActive(bShow);
		_mailBox.SetActive(bShow);
	}

	public bool IsShowMailBox()
	{
		// Uses activeSelf on both objects, so parent objects are not taken into account.
		return _mailBox.activeSelf && gameObject.activeSelf;
	}

	public void ShowAniMailIconReceive(bool bShow, int nRewardType = 0, long llRewardCount = 0L)
	{
		_aniMailIconReceive.gameObject.SetActive(bShow);
		if (bShow)
		{
			// The reward type and count are passed to the animation only when it is being shown.
			_aniMailIconReceive.ShowAniMailReceive(nRewardType, llRewardCount);
		}
	}

	public bool IsShowAniMailIconReceive()
	{
		return _receiveAllGift.activeSelf;
	}

	public void ShowReceiveAllGift(bool bShow)
	{
		_receiveAllGift.SetActive(bShow);
	}
}
