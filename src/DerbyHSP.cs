/*
 * Wraps the HSP SDK calls for login, logout, account mapping, withdrawal, profile loading,
 * purchases and store price lookups, and pairs each call with a callback object from
 * DerbyHSPCallBack that finishes the work when the SDK answers. Several methods store request data
 * on Global or GlobalData before calling the SDK, because the callbacks read those singletons
 * rather than receiving the values. A second request made before the first one answers therefore
 * overwrites what the first callback reads. Most account calls show the GlobalCamera busy
 * indicator, and the matching callback hides it.
 */
using UnityEngine;
using System.Collections.Generic;

public class DerbyHSP : Singleton<DerbyHSP> 
{
	// OneBuild 로그인
	public void OneBuildLogin(bool isAgree, string loginType)
	{
		GlobalCamera.Inst.ShowIndicator();

		// A null or empty loginType logs in as guest, the same as "GUEST"; any other value not
		// listed here starts no login.
		if (string.IsNullOrEmpty(loginType))
		{
			HSPCore.GetInstance().Login(HSPCore.HSPOAuthProviderType.GUEST, new DerbyHSPCallBack.CallbackOneBuildLogin());
		}
		else if (loginType == "GOOGLE")
		{
			HSPCore.GetInstance().Login(HSPCore.HSPOAuthProviderType.GOOGLE, new DerbyHSPCallBack.CallbackOneBuildLogin());
		}
		else if (loginType == "FACEBOOK")
		{
			HSPCore.GetInstance().Login(HSPCore.HSPOAuthProviderType.FACEBOOK, new DerbyHSPCallBack.CallbackOneBuildLogin());
		}
		else if (loginType == "GUEST")
		{
			HSPCore.GetInstance().Login(HSPCore.HSPOAuthProviderType.GUEST, new DerbyHSPCallBack.CallbackOneBuildLogin());
		}
	}

	// OneBuild 로그아웃
	public void OneBuildLogout()
	{
		GlobalCamera.Inst.ShowIndicator();
		// The logout callback hides the indicator and restarts the game for any result.
		HSPCore.GetInstance().Logout(new DerbyHSPCallBack.CallbackOneBuildLogout());
	}

	// OneBuild 매핑
	public void OneBuildMappingToAccount(HSPCore.HSPMappingType type, bool overwrite)
	{
		GlobalCamera.Inst.ShowIndicator();

		// The mapping callback reads these back: _mappingType for its messages, and
		// _mappingOverwrite to choose which former member number it reports to the server.
		Global.Inst._mappingType = type;
		Global.Inst._mappingOverwrite = overwrite;

		HSPCore.GetInstance().RequestMappingToAccount(type, overwrite, new DerbyHSPCallBack.CallbackReqOneBuildReMapping());
	}

	// OneBuild 탈퇴
	public void OneBuildWithdrawAccount()
	{
		// No indicator is shown here; the callback acts only on a successful withdrawal.
		HSPCore.GetInstance().WithdrawAccount(new DerbyHSPCallBack.CallbackWithdrawOneBuildAccount());
	}

	// OneBuild Profile 정보 업데이트
	public void OneBuildLoadMyProfile()
	{
		// LoadProfiles takes a list, so the member number that the login callback saved is wrapped
		// as a one-element list.
		List<long> list = new List<long>();
		list.Add(Global.Inst._llMemberNo);

		HSPProfile.LoadProfiles(list, new DerbyHSPCallBack.CallbackPlayerProfile());
	}

	public void Purchase(string productCode, float fSalePrice, string strItemId)
	{
		// The item id and price are kept on GlobalData because CallbackPurchase reads them after
		// payment to pick the follow-up and to log the sale.
		Singleton<GlobalData>.Inst._strItemId = strItemId;
		Singleton<GlobalData>.Inst._fSalePrice = fSalePrice;

		HSPPayment.Purchase(productCode, new DerbyHSPCallBack.CallbackPurchase());	
	}

	public void PurchaseGift(string productCode, long llMemberNo, float fSalePrice, string strItemId)
	{
		Singleton<GlobalData>.Inst._strItemId = strItemId;
		Singleton<GlobalData>.Inst._fSalePrice = fSalePrice;
		// The recipient is stored as well, so that CallbackPurchasePresent can send it with the
		// gift request.
		Singleton<GlobalData>.Inst._llPurchasePresentRecvMemberId = llMemberNo;

		HSPPayment.Purchase(productCode, llMemberNo, new DerbyHSPCallBack.CallbackPurchasePresent());
	}

	public void LoadStoreProductInfos(List<string> productIdList)
	{
		// The Apple and Google lookups use different SDK calls and callbacks; both write the
		// returned prices into GlobalData.
		HSPPayment.LoadStoreProductInfos(productIdList, new DerbyHSPCallBack.CallbackAppleStoreProductInfo());
	}

	public void LoadGoogleIabProductInfos(List<string> productIdList)
	{
		HSPPayment.LoadGoogleIabProductInfos(productIdList, new DerbyHSPCallBack.CallbackAndroidStoreProductInfo());
	}
}
