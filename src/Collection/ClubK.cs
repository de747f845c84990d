/*
 * Fills the Club K panel from the player's data in GlobalData: the current grade badge, the next
 * unclaimed grade reward, the amount left to reach the next grade, and the grade shown in the
 * benefit pager. OnEnable registers UpdateClubK with Global for ClubK updates when the player is
 * logged in and refreshes once either way. OnDisable removes that registration. The reward answer
 * handler only shows a congratulation popup.
 */
namespace Collection
{
	using System;
	using UnityEngine;

	public class ClubK : MonoBehaviour
	{
		public const int GRADE_MAX = 10;
		public const int GRADE_MIN = 0;

		[SerializeField] private ClubKMyInfo	_ClubKMyInfo;
		[SerializeField] private BenefitInfo	_BenefitInfo;

		public UIPanel	_uiPanel;

		void OnEnable()
		{
			MonoSingleton<ProtocolConvertor>.Inst.SetNetworkLayer();

			if (MonoSingleton<Global>.Inst.IsLogined() == true)
			{
				MonoSingleton<Global>.Inst.AddDelegate(UPDATE_TYPE.ClubK, UpdateClubK);
			}
			
			UpdateClubK();
		}

		void OnDisable()
		{
			if (MonoSingleton<Global>.GetInstance() == true)
			{
				MonoSingleton<Global>.Inst.RemoveDelegate(UPDATE_TYPE.ClubK, UpdateClubK);
			}
		}

		void UpdateClubK()
		{
			int nCurClubKGrade			= Singleton<GlobalData>.Inst.GetMyClubKIndex();
			int nLastRewardedClubKGrade = Singleton<GlobalData>.Inst._myInfo.UserDetailInfo.nRewardedClubK;

			_ClubKMyInfo.SetGrade(nCurClubKGrade);

			// Rewards are claimed one grade at a time. With grade 5 and last rewarded grade 2, the
			// master data row for grade 3 supplies the reward type and count, and the title reads
			// K3.
			if (nCurClubKGrade > nLastRewardedClubKGrade)
			{
				_ClubKMyInfo.SetReward(true, Singleton<GlobalData>.Inst.CLUBK_MASTER_DATA[nLastRewardedClubKGrade + 1].m_RewardType, Singleton<GlobalData>.Inst.CLUBK_MASTER_DATA[nLastRewardedClubKGrade + 1].m_nRewardCount);
				_ClubKMyInfo.SetRewardGrade(nLastRewardedClubKGrade + 1);
			}
			else
			{
				// Every grade up to the current one is already claimed, so the title keeps the
				// last rewarded grade.
				_ClubKMyInfo.SetReward(false);
				_ClubKMyInfo.SetRewardGrade(nLastRewardedClubKGrade);
			}

			_ClubKMyInfo.SetNextGrade(nCurClubKGrade + 1);

			if (nCurClubKGrade == ClubK.GRADE_MAX)
			{
				_ClubKMyInfo.SetNextContentText(MonoSingleton<Global>.Inst.GetLocalizationValue("CarrotBox_ComingSoon"));
			}
			else
			{
				// This is the next grade's required amount minus the player's nClubKExp. For
				// example, 50000 required with 40000 earned leaves 10000.
				long llMyClubK = Singleton<GlobalData>.Inst.CLUBK_MASTER_DATA[nCurClubKGrade + 1].m_llRequiredMoney;
				long llRemain  = llMyClubK - Singleton<GlobalData>.Inst._myInfo.UserDetailInfo.nClubKExp;
				
				string strContent = string.Empty;

				if (Singleton<GlobalData>.Inst.isCurrencyJPY())
				{
					// 10000 remaining becomes 1200, shown after the Yen text with thousands
					// separators as 1,200.
					float fChargeForRemain = llRemain * 0.12f;
					strContent = string.Format(MonoSingleton<Global>.Inst.GetLocalizationValue("Collection_ClubK_MyClubK_Next_Content"), MonoSingleton<Global>.Inst.GetLocalizationValue("Yen") + fChargeForRemain.ToString("#,##0"));
				}
				else
				{
					// 10000 remaining becomes 10, formatted with up to two decimals, so the
					// placeholder gets $10.
					float fChargeForRemain = llRemain * 0.001f;
					strContent = string.Format(MonoSingleton<Global>.Inst.GetLocalizationValue("Collection_ClubK_MyClubK_Next_Content"), "$" + fChargeForRemain.ToString("#,##0.##"));
				}

				_ClubKMyInfo.SetNextContentText(strContent);
			}

			// BenefitInfo accepts only grades 1 to 10, so a player at grade 0 sees the grade 1
			// benefits.
			if (nCurClubKGrade == ClubK.GRADE_MIN)
			{
				_BenefitInfo.SetGrade(ClubK.GRADE_MIN + 1);
			}
			else
			{
				_BenefitInfo.SetGrade(nCurClubKGrade);
			}
		}

		public void Cmd_HorseRace_ClubKReward_Ans(XDR.IMessage msg)
		{
			Cmd_HorseRace_ClubKReward_Ans receivedData = (Cmd_HorseRace_ClubKReward_Ans)msg;

			// Only a zero error code shows the popup. Any other code produces no visible response
			// here.
			if (receivedData.nErrorCode == 0)
			{
				CommonPopup.Create();
				CommonPopup.Inst.Reset();

				CommonPopup.Inst.SetType(CommonPopup.Type.OneButton, true);
				CommonPopup.Inst.SetTitle(MonoSingleton<Global>.Inst.GetLocalizationValue("ClubK_Achievement_Congratulation_Title"));
				CommonPopup.Inst.SetContent(string.Format(MonoSingleton<Global>.Inst.GetLocalizationValue("ClubK_Achievement_Congratulation_Content"), receivedData.nRewardClubK));				
				CommonPopup.Inst.SetButtonText(MonoSingleton<Global>.Inst.GetLocalizationValue("Collection_Common_OkBtn"), string.Empty);

				CommonPopup.Inst.InstantShow();
			}
		}
	}
}
