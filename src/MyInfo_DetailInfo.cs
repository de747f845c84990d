/*
 * Fills the detail-info labels from GlobalData while the object is enabled. These are world, total
 * G coin payout, season winning rate, best ranks, and like and vaunt counts. On enable it
 * registers three refresh callbacks with Global, paints every label from cached data, and then
 * asks the server for the player's detail info. The callbacks can then repaint the labels when
 * their update types fire. On disable it removes the same three callbacks.
 */
using UnityEngine;

public class MyInfo_DetailInfo : MonoBehaviour
{
	public UILabel _labelWorld;
	public UILabel _labelWorldJPN;

	public UILabel _labelTotalPayout;
	public UILabel _labelSeasonWinningRate;
	public UILabel _labelBestRankOfRace;
	public UILabel _labelBestRankOfResources;
	public UILabel _labelBestRankOfCarrotBox;
	public UILabel _labelTotalRecvLikeCount;
	public UILabel _labelTotalVauntCount;

	void OnEnable()
	{
		// Without a login no callbacks are added and no request is sent, so the labels keep
		// whatever they showed before.
		if(Global.Inst.IsLogined() == true)
		{
			Global.Inst.AddDelegate(UPDATE_TYPE.World, new Global.CallFunc(UpdateWorld));
			Global.Inst.AddDelegate(UPDATE_TYPE.GCoin, new Global.CallFunc(UpdateGCoin));
			Global.Inst.AddDelegate(UPDATE_TYPE.MyInfo, new Global.CallFunc(UpdateMyInfo));

			UpdateWorld();
			UpdateGCoin();
			UpdateMyInfo();

			// This is sent after the immediate paint, so cached values stay visible until the
			// reply arrives.
			SendPacketProcessing.Inst.Cmd_HorseRace_UserDetailInfo_Req(GlobalData.Inst._myInfo.UserDetailInfo.llUserNo, false);
		}
	}

	void OnDisable()
	{
		// Unregistering is skipped when no Global instance exists.
		if (Global.GetInstance() != null)
		{
			// New delegates built from the same instance method compare equal to the ones added in
			// OnEnable, because C# delegate equality is by target and method.
			Global.Inst.RemoveDelegate(UPDATE_TYPE.World, new Global.CallFunc(UpdateWorld));
			Global.Inst.RemoveDelegate(UPDATE_TYPE.GCoin, new Global.CallFunc(UpdateGCoin));
			Global.Inst.RemoveDelegate(UPDATE_TYPE.MyInfo, new Global.CallFunc(UpdateMyInfo));
		}
	}

	public void UpdateGCoin()
	{
		// NGUI colour tags wrap the amount, so it shows in orange after the localized caption.
		_labelTotalPayout.text = string.Format("{0} [FF8932]{1} G[-]", Global.Inst.GetLocalizationValue("MyInfo_TotalPayout"), GlobalData.Inst.GetMyGCoin());
	}

	public void UpdateWorld()
	{
		_labelWorld.text = Singleton<GlobalData>.Inst.GetMyWorld();
		_labelWorldJPN.text = Singleton<GlobalData>.Inst.GetMyWorld();

		// Both labels get the same text, and only one is active: the Japanese-layout label when
		// Localization.language is "Japanese".
		bool bJpn = Localization.language == "Japanese";

		_labelWorld.gameObject.SetActive(!bJpn);
		_labelWorldJPN.gameObject.SetActive(bJpn);
	}

	public void UpdateMyInfo()
	{
		_labelSeasonWinningRate.text = string.Format("{0} [FF8932]{1}[-]", Global.Inst.GetLocalizationValue("MyInfo_SeasonWinningRate"), GlobalData.Inst.GetMySeasonWinningRate());
		_labelBestRankOfRace.text = string.Format("{0} [FF8932]{1}[-]", Global.Inst.GetLocalizationValue("MyInfo_BestRankOfRace"), GlobalData.Inst.GetMyBestRankOfRace());
		_labelBestRankOfResources.text = string.Format("{0} [FF8932]{1}[-]", Global.Inst.GetLocalizationValue("MyInfo_BestRankOfResources"), GlobalData.Inst.GetMyBestRankOfResources());
		_labelBestRankOfCarrotBox.text = string.Format("{0} [FF8932]{1}[-]", Global.Inst.GetLocalizationValue("MyInfo_BestRankOfCarrotBox"), GlobalData.Inst.GetMyBestRankOfCarrotBox());
		_labelTotalRecvLikeCount.text = string.Format("{0} [FF8932]{1}[-]", Global.Inst.GetLocalizationValue("MyInfo_TotalRecvLikeCount"), GlobalData.Inst.GetMyTotalRecvLikeCount());
		_labelTotalVauntCount.text = string.Format("{0} [FF8932]{1}[-]", Global.Inst.GetLocalizationValue("MyInfo_TotalVauntCount"), GlobalData.Inst.GetMyTotalVauntCount());
	}
}
