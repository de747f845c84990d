/*
 * Callback objects that DerbyHSP hands to the HSP SDK; each runs when the SDK answers and passes
 * the result on to the game's singletons, server packets and popups. The login callback stores the
 * member number and ticket on Global, then hands the result on. The logout and withdrawal
 * callbacks clear the mapping type and restart the game. The mapping callback can loop: when it
 * gets the occupied-account code it asks the user, then either logs out or repeats the request
 * through DerbyHSP with overwrite set. The purchase callbacks read the item id, price and
 * recipient that DerbyHSP stored on GlobalData before paying.
 */
using UnityEngine;
using System.Collections.Generic;

namespace DerbyHSPCallBack
{
	// OneBuild 로그인
	public class CallbackOneBuildLogin : HSPCore.HSPLoginCB
	{
		public void OnLogin(HSPResult result, bool isPlayable)
		{
			// The indicator is hidden before the result is checked, so it also goes away when
			// login fails.
			GlobalCamera.Inst.HideIndicator();

			// The member number and ticket are saved only on success, but Global.OnLogin receives
			// every result, failed ones included.
			if (result.IsSuccess() == true)
			{
				long llMemberNo = HSPCore.GetInstance().GetMemberNo();
				string strTicket = HSPCore.GetInstance().GetTicket();
				Global.Inst._llMemberNo = llMemberNo;
				Global.Inst._strTicket = strTicket;
			}

			Global.Inst.OnLogin(result);
		}
	}

	// 멀티로그인 허용 유무
	public class CallbackAlertViewWithToastTerms : HSPUtil.HSPAlertViewWithToastTermsCB
	{
		public void onCheckResult(bool bIsAgree)
		{
			// Only agreement is written to PlayerPrefs; a refusal leaves any earlier value
			// unchanged.
			if (bIsAgree == true)
			{
				// "IsAgree" 값, 1은 멀티로그인 체크된 상태.
				PlayerPrefs.SetInt("IsAgree", 1);
			}

			Global.Inst.OnAgreeWithTerms(bIsAgree);
		}
	}

	// OneBuild 로그아웃
	public class CallbackOneBuildLogout : HSPCore.HSPLogoutCB
	{
		public void OnLogout(HSPResult result)
		{
			GlobalCamera.Inst.HideIndicator();

			// The stored mapping type is cleared and the game restarted whatever the logout result
			// is.
			Singleton<GlobalData>.Inst.MappingTypeSet(string.Empty);
			Global.Inst.RestartGame();
		}
	}

	// IDP 매핑
	public class CallbackReqOneBuildReMapping : HSPCore.HSPReMappingAndMemberNoCB
	{
		public void OnIdpIDMap(HSPResult result, long preMemberNo)
		{
			if (result.IsSuccess() == true)
			{
				HSPCore.HSPLoginType mLoginType = HSPCore.GetInstance().GetLoginType();
				// The login type now in effect is saved as text and reported to the server before
				// the mapping notice is sent.
				Singleton<GlobalData>.Inst.MappingTypeSet(mLoginType.ToString());

				// Login DB IDP Info Update
				MonoSingleton<SendPacketProcessing>.Inst.Cmd_HorseRace_Update_IDPInfo_Req(mLoginType);

				// With overwrite set, the server gets the former member number that the
				// occupied-account branch below saved; without it, 0 is sent.
				if (Global.Inst._mappingOverwrite == true)
				{
					MonoSingleton<SendPacketProcessing>.Inst.Cmd_HorseRace_Notice_IDPMapping_Req(Global.Inst._mappingFormerMemberNo);
				}
				else
				{
					MonoSingleton<SendPacketProcessing>.Inst.Cmd_HorseRace_Notice_IDPMapping_Req(0);
				}
			}
			else if (result.GetCode() == 0x0014006D)
			{
				GlobalCamera.Inst.HideIndicator();

				Global.Inst._mappingFormerMemberNo = preMemberNo; 
				string strContent = string.Format(Global.Inst.GetLocalizationValue("Remapping_User_Mapping_To_Occupied_Content"),
					Global.Inst._mappingType.ToString(), (Singleton<GlobalData>.Inst.GetMyNickname() + ", " + Singleton<GlobalData>.Inst.GetMyWorld()));

				MsgBox msgBox = PopupManager.CreateMsgBox();
				msgBox.SetButtonType(1);
				msgBox.SetTitleText(Global.Inst.GetLocalizationValue("Remapping_User_Mapping_To_Occupied_Title"));
				msgBox.SetMsg(strContent);
				msgBox.SetYESButtonText(Global.Inst.GetLocalizationValue("Remapping_User_Mapping_To_Occupied_Load"));
				msgBox.SetNOButtonText(Global.Inst.GetLocalizationValue("Remapping_User_Mapping_To_Occupied_Save"));
				msgBox.InstantShow();

				// YES logs out to load the former account. NO repeats the mapping with overwrite
				// true, and its answer comes back into OnIdpIDMap, this time reporting the saved
				// member number.
				msgBox.YESBtnDelegate += LoadFormerAccount;
				msgBox.NOBtnDelegate += SaveCurrentAccount;
			}
			else if (result.GetCode() == 0x00004005) // 0x0 4005(Error) HSPResultCode.CODE_ERROR_API_FAIL
			{
				GlobalCamera.Inst.HideIndicator();
				// The code is appended in hex without a prefix; for example 0x00004005 shows as
				// "(4005)".
				string strError = Global.Inst.GetLocalizationErrorValue("System_Err10") + "(" + result.GetCode().ToString("X") + ")";
				ShowErrorMsgBox(strError);
			}
			else
			{
				GlobalCamera.Inst.HideIndicator();
				// Any other failure names the mapping type that was attempted and appends the code
				// in hex.
				string strError = string.Format(Global.Inst.GetLocalizationValue("Remapping_User_Mapping_Fail_Content"),
					(Global.Inst._mappingType.ToString())) + "(" + result.GetCode().ToString("X") + ")";
				ShowErrorMsgBox(strError);
			}
		}

		/// <summary>
		/// Both error branches use this dialog; it gets no button handlers, so closing it triggers
		/// nothing further.
		/// </summary>
		private void ShowErrorMsgBox(string msg)
		{
			MsgBox msgBox = PopupManager.CreateMsgBox();
			msgBox.SetButtonType(0);
			msgBox.SetTitleText(Global.Inst.GetLocalizationValue("Remapping_User_Mapping_Fail_Title"));
			msgBox.SetMsg(msg);
			msgBox.InstantShow();
		}

		private void LoadFormerAccount()
		{
			Singleton<DerbyHSP>.Inst.OneBuildLogout();
		}
		private void SaveCurrentAccount()
		{
			Singleton<DerbyHSP>.Inst.OneBuildMappingToAccount(Global.Inst._mappingType, true);
		}
	}

	// OneBuild 탈퇴
	public class CallbackWithdrawOneBuildAccount : HSPCore.HSPWithdrawAccountCB
	{
		public void OnAccountWithdraw(HSPResult result)
		{
			// The using block disposes the result once it is handled; a failed withdrawal does
			// nothing else.
			using (result)
			{
				if (result.IsSuccess() == true)
				{
					Singleton<GlobalData>.Inst.MappingTypeSet(string.Empty);
					Global.Inst.RestartGame();
				}
			}
		}
	}
	
	// OneBuild Profile 정보 업데이트
	public class CallbackPlayerProfile : HSPProfile.HSPLoadProfilesCB
	{
		static List<HSPProfile> profileList = null;

		public void OnProfilesLoad(List<HSPProfile> profiles, HSPResult result)
		{
			if (result.IsSuccess() == true)
			{
				// Profiles reach PlayerPhotoManager only on success; a failure is ignored.
				MonoSingleton<PlayerPhotoManager>.Inst.UpdateProfile(profiles);
			}
		}
	}

	// 일반 아이템 구매 Callback
	public class CallbackPurchase : HSPPayment.HSPPurchaseCB
	{
		public void OnPurchase(HSPResult result)
		{
			// The indicator is hidden here only for items owned by PopupSale1Pack, PopupSale3Pack
			// or GachaSlot, and for those items even when the purchase fails.
			if (PopupSale1Pack.IsMyItem(Singleton<GlobalData>.Inst._strItemId) == true ||
				PopupSale3Pack.IsMyItem(Singleton<GlobalData>.Inst._strItemId) == true ||
				GachaSlot.IsMyItem(Singleton<GlobalData>.Inst._strItemId) == true)
			{
				GlobalCamera.Inst.HideIndicator();
			}

			if (result.IsSuccess() == true)
			{
				// The success box is created before the branches so that the gacha branch can
				// attach its OK handler to it.
				MsgBox msgBox = PopupManager.CreateMsgBox(Global.Inst.GetLocalizationErrorValue("Purchase_Err0"));
				// The first matching owner wins. Both sale packs close their popup and request the
				// item from the server, and the 1-pack also counts today's purchase. The gacha
				// slot waits for the user to press OK. Any other item is requested at once.
				if (PopupSale1Pack.IsMyItem(Singleton<GlobalData>.Inst._strItemId) == true)
				{
					Dalberen.TodayIncCount("PopupSale1Pack.BuyDate", "PopupSale1Pack.BuyCount");
					PopupSale1Pack.Destroy();

					MonoSingleton<SendPacketProcessing>.Inst.Cmd_HorseRace_PurchaseItem_Req();
				}
				else if (PopupSale3Pack.IsMyItem(Singleton<GlobalData>.Inst._strItemId) == true)
				{
					PopupSale3Pack.Destroy();

					MonoSingleton<SendPacketProcessing>.Inst.Cmd_HorseRace_PurchaseItem_Req();
				}
				else if (GachaSlot.IsMyItem(Singleton<GlobalData>.Inst._strItemId) == true)
				{
					if(null != GachaSlot.Inst)
						msgBox.OKBtnDelegate += GachaSlot.Inst.OnPurchaseOK;
				}
				else
				{
					MonoSingleton<SendPacketProcessing>.Inst.Cmd_HorseRace_PurchaseItem_Req();
				}

				// Every successful purchase is tracked with the item id, price and currency code
				// taken from GlobalData.
				Global.Inst.SendMATPurchase(Singleton<GlobalData>.Inst._strItemId, Singleton<GlobalData>.Inst._fSalePrice, Singleton<GlobalData>.Inst._strCurrencyIsoCode);
				Global.Inst.TA_tracePurchase(Singleton<GlobalData>.Inst._fSalePrice, Singleton<GlobalData>.Inst._strCurrencyIsoCode);

				// If the item is one of the package items, the lobby's button event is hidden, the
				// stored package date is set to "0" and the package popup is requested; the loop
				// stops at the first match.
				for (int i = 0; i < Singleton<GlobalData>.Inst._packageItemInfo.Count; i++)
				{
					if (Singleton<GlobalData>.Inst._packageItemInfo[i].strItemId == Singleton<GlobalData>.Inst._strItemId)
					{
						LobbyScene lobbyScene = Object.FindObjectOfType<LobbyScene>();
						if (lobbyScene != null)
						{
							lobbyScene.HideButtonEvent();
						}

						const string KEY_PACKAGE_DATE = "ShopPackageDate";
						PlayerPrefs.SetString(KEY_PACKAGE_DATE, "0");

						MonoSingleton<SendPacketProcessing>.Inst.Cmd_HorseRace_PackagePopup_Req();
						break;
					}
				}
			}

			// The package button is re-enabled whatever the result.
			Global.Inst.EnablePackageBtn(true);
		}
	}

	// 선물하기 구매 Callback
	public class CallbackPurchasePresent : HSPPayment.HSPPurchaseCB
	{
		public void OnPurchase(HSPResult result)
		{
			// A failed gift purchase is ignored; on success the recipient that PurchaseGift saved
			// is sent with the gift request.
			if (result.IsSuccess() == true)
			{
				MsgBox msgBox = PopupManager.CreateMsgBox(Global.Inst.GetLocalizationErrorValue("Purchase_Gift_Err0"));
				long llMemberNo = Singleton<GlobalData>.Inst._llPurchasePresentRecvMemberId;
				MonoSingleton<SendPacketProcessing>.Inst.Cmd_HorseRace_PurchaseItemForPresent_Req(llMemberNo);

				Global.Inst.SendMATPurchase(Singleton<GlobalData>.Inst._strItemId, Singleton<GlobalData>.Inst._fSalePrice, Singleton<GlobalData>.Inst._strCurrencyIsoCode);
				Global.Inst.TA_tracePurchase(Singleton<GlobalData>.Inst._fSalePrice, Singleton<GlobalData>.Inst._strCurrencyIsoCode);
				// Unlike CallbackPurchase, this callback also sends an inflow log.
				Global.Inst.SendInflowLog_ForFirstRun((int)EInflowMKTType.EXPA, (int)EInflowCTType.Action, "Buy_gem_1st", Singleton<GlobalData>.Inst._strItemId, Singleton<GlobalData>.Inst._fSalePrice);
			}
		}
	}

	// Google store product info: the store's prices replace the market prices
	public class CallbackAndroidStoreProductInfo : HSPPayment.HSPStoreProductInfoCB
	{
		public void onProductInfos(List<StoreProductInfo> storeProductInfoList)
		{
			// Only the product ids returned by the store have their price changed.
			foreach (StoreProductInfo info in storeProductInfoList)
			{
				Singleton<GlobalData>.Inst.ChangeAndroidMarketItemPrice(info.mProductIdentifier, info.mPrice);
			}
		}
	}

	// Apple store product info: the store's prices replace the market prices
	public class CallbackAppleStoreProductInfo : HSPPayment.HSPStoreProductInfoCB
	{
		public void onProductInfos(List<StoreProductInfo> storeProductInfoList)
		{
			foreach (StoreProductInfo info in storeProductInfoList)
			{
				// Works like the Google callback but writes to the Apple price table.
				Singleton<GlobalData>.Inst.ChangeAppleMarketItemPrice(info.mProductIdentifier, info.mPrice);
			}
		}
	}
}
