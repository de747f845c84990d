// Part of the stand-in for the HSP platform SDK: billing (HSPPayment) and store product data. Nothing is ever paid.
using System.Collections.Generic;

/// <summary>
/// Billing stand-in: every purchase answers unpaid (a failed result, code 0x4005 API fail). Only a
/// test's own call may set TestAnswersPaid; no start, setting or other code sets it.
/// </summary>
public static class HSPPayment
{
	public interface HSPPurchaseCB
	{
		void OnPurchase(HSPResult result);
	}

	public interface HSPStoreProductInfoCB
	{
		void onProductInfos(List<StoreProductInfo> storeProductInfoList);
	}

	/// <summary>
	/// For tests only: when true, purchases answer paid. Off by default.
	/// </summary>
	public static bool TestAnswersPaid = false;

	public static void Purchase(string productCode, HSPPurchaseCB callback)
	{
		callback.OnPurchase(PurchaseResult());
	}

	/// <summary>
	/// A purchase given to another member.
	/// </summary>
	public static void Purchase(string productCode, long receiverMemberNo, HSPPurchaseCB callback)
	{
		callback.OnPurchase(PurchaseResult());
	}

	private static HSPResult PurchaseResult()
	{
		if (TestAnswersPaid == true)
		{
			return new HSPResult("HSPPayment", 0, 0);
		}
		return new HSPResult("HSPPayment", 0x4005, 0);
	}

	/// <summary>
	/// There is no store here, so no product is known: the list is empty.
	/// </summary>
	public static void LoadStoreProductInfos(List<string> productIdList, HSPStoreProductInfoCB callback)
	{
		callback.onProductInfos(new List<StoreProductInfo>());
	}

	public static void LoadGoogleIabProductInfos(List<string> productIdList, HSPStoreProductInfoCB callback)
	{
		callback.onProductInfos(new List<StoreProductInfo>());
	}
}

/// <summary>
/// A product as the store lists it.
/// </summary>
public class StoreProductInfo
{
	public string mProductIdentifier;
	public float mPrice;
}
