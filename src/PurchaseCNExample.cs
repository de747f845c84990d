/*
 * A test screen for payment and item delivery calls made through HSPPayment and HSPItemDelivery.
 * Buttons start a purchase, load product info, read the stored purchase info, and request or
 * finish item delivery. Each async result arrives in a nested callback class that rebuilds the
 * shared static textString, and OnGUI shows that text in the right column. A purchase sends an
 * extra JSON string whose fields depend on HSPConfiguration.MarketCode. The screen starts disabled
 * and returns to HSPExample on Escape or on the "Back to main" button.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class PurchaseCNExample : MonoBehaviour
{	
    Vector2 scrollPosition = Vector2.zero;
    	
	/// <summary>
	/// Default product ID pre-filled in the text field. The purchase button does nothing while the
	/// field is empty.
	/// </summary>
	string purchaseProductId = "a_10413_g_0001";
	string deliveryTxId = string.Empty;
	string itemSeq1 = string.Empty;
	string itemSeq2 = string.Empty;
	
	/// <summary>
	/// Static so that the nested callback instances can update the displayed text without a
	/// reference to this component.
	/// </summary>
	static string textString = string.Empty;
	
	public class CallbackPurchase : HSPPayment.HSPPurchaseCB
	{
		public void OnPurchase(HSPResult result)
		{
			textString = HSPExampleUtil.GetDisplayHSPResult(result);
      	}
	}
	
	public class CallbackReqProductInfo : HSPPayment.HSPProductInfosCB
	{
		/// <summary>
		/// On success it lists each product, then that product's item entries with the extra true
		/// argument, and separates products with a blank line.
		/// </summary>
		public void onProductInfos(List<HSPPaymentProductInfo> productInfos, HSPResult result)
		{
			textString = HSPExampleUtil.GetDisplayHSPResult(result);
				
			if (result.IsSuccess())
			{
				textString += HSPExampleUtil.GetDisplayCallbackResult("Total count", productInfos.Count);
				
				foreach (HSPPaymentProductInfo info in productInfos)
				{
					textString += HSPExampleUtil.GetDisplayCallbackResult("ID", info.GetProductID());
					textString += HSPExampleUtil.GetDisplayCallbackResult("Name", info.GetProductName());
					textString += HSPExampleUtil.GetDisplayCallbackResult("Info", info.GetProductInformation());
					textString += HSPExampleUtil.GetDisplayCallbackResult("Description", info.GetProductDescription());
					textString += HSPExampleUtil.GetDisplayCallbackResult("Price", info.GetPrice());
					textString += HSPExampleUtil.GetDisplayCallbackResult("Currency", info.GetCurrency());
					textString += HSPExampleUtil.GetDisplayCallbackResult("Valid date", string.Format("{0} ~ {1}", info.GetValidStartDate(), info.GetValidEndDate()));
									
					foreach (HSPPaymentItemInfo item_info in info.GetItemInfoList())
					{
						textString += HSPExampleUtil.GetDisplayCallbackResult("Item ID", item_info.GetItemID(), true);
						textString += HSPExampleUtil.GetDisplayCallbackResult("Item name", item_info.GetItemName(), true);
						textString += HSPExampleUtil.GetDisplayCallbackResult("Item info", item_info.GetItemInfomation(), true);
						textString += HSPExampleUtil.GetDisplayCallbackResult("Item desc", item_info.GetItemDescription(), true);
						textString += HSPExampleUtil.GetDisplayCallbackResult("Provide type", item_info.GetItemProvideType(), true);
						textString += HSPExampleUtil.GetDisplayCallbackResult("Item quantity", item_info.GetItemQuantity(), true);
						textString += HSPExampleUtil.GetDisplayCallbackResult("Item use type", item_info.GetItemUseType(), true);
					}
					textString += "\n";
					
					// Each product info is disposed right after its fields are read, so the list
					// entries should not be used after this loop.
					info.Dispose();
				}
			}		
		}
	}
	
	//IOS Only
	public class CallbackAppleProductInfo : HSPPayment.HSPStoreProductInfoCB
	{
		/// <summary>
		/// Unlike the other callbacks, this one gets no HSPResult, so it always lists whatever
		/// products arrived. Price and currency code are joined without a separator.
		/// </summary>
		public void onProductInfos(List<StoreProductInfo> storeProductInfoList)
		{
			textString = HSPExampleUtil.GetDisplayCallbackResult("Product count", storeProductInfoList.Count);

			foreach (StoreProductInfo info in storeProductInfoList)
			{
				textString += HSPExampleUtil.GetDisplayCallbackResult("Product ID", info.mProductIdentifier);
				textString += HSPExampleUtil.GetDisplayCallbackResult("Title", info.mlocalizedTitle);
				textString += HSPExampleUtil.GetDisplayCallbackResult("Desc.", info.mlocalizedDescription);
				textString += HSPExampleUtil.GetDisplayCallbackResult("Price", info.mPrice + info.mCurrencyCode);
				textString += HSPExampleUtil.GetDisplayCallbackResult("Price locale", info.mPriceLocale);
				textString += "\n";
			}
		}
	}
	
	public class CallbackReqItemDelivery : HSPItemDelivery.HSPRequestItemDeliveryCB
	{
		public void OnRequestItemDelivery(HSPResult result, long transactionId, List<HSPItemDelivery.HSPItemInfo> itemInfoList, string receipt)
		{
			textString = HSPExampleUtil.GetDisplayHSPResult(result);
			
			// The delivery transaction ID and the item sequences shown here are the values a user
			// would type into the "Finish item delivery" fields below.
			if (result.IsSuccess())
			{
				textString += HSPExampleUtil.GetDisplayCallbackResult("Delivery transaction ID", transactionId);
				textString += HSPExampleUtil.GetDisplayCallbackResult("Total count", itemInfoList.Count);
				textString += HSPExampleUtil.GetDisplayCallbackResult("Receipt", receipt);
				
				foreach (HSPItemDelivery.HSPItemInfo info in itemInfoList)
				{
					textString += HSPExampleUtil.GetDisplayCallbackResult("Item ID", info.GetItemId());
					textString += HSPExampleUtil.GetDisplayCallbackResult("Item Seq", info.GetItemSequence());
					textString += HSPExampleUtil.GetDisplayCallbackResult("Quantity", info.GetQuantity());
					textString += HSPExampleUtil.GetDisplayCallbackResult("Sent member No", info.GetSentMemberNo());
					textString += HSPExampleUtil.GetDisplayCallbackResult("Store ID", info.GetStoreId());
					textString += "\n";
				}
			}
		}
	}

	/// <summary>
	/// Disabled until another component enables this screen.
	/// </summary>
	void Awake()
	{
		enabled = false;
	}
	
	void Update () 
	{
		if (Input.GetKeyDown(KeyCode.Escape))
        {
			gameObject.GetComponent<HSPExample>().enabled=true;
            enabled = false;
    	} 
	}

	void OnGUI () 
	{
		HSPGUI.PresetGUI();
		GUILayout.Space(10);
		GUILayout.BeginHorizontal();
		GUILayout.BeginVertical();

			// The first touch's vertical drag scrolls the menu column.
			if ( Input.touchCount > 0 )
			{
				if (Input.GetTouch(0).phase == TouchPhase.Moved)
				{
					scrollPosition.y += Input.GetTouch(0).deltaPosition.y;
				}
			}
			scrollPosition = GUILayout.BeginScrollView( scrollPosition, GUILayout.MinWidth(HSPGUI.MenuWidth) );
			if (HSPGUI.Button("Back to main"))
			{
				gameObject.GetComponent<HSPExample>().enabled=true;
				enabled = false;
			}

			GUILayout.Space(10);
			
			GUILayout.BeginVertical("Box");
			HSPGUI.LabelAndTextField("Product ID" , ref purchaseProductId);
			// Both conditions are evaluated every frame, but a purchase is sent only on the click
			// frame with a non-empty product ID.
			if (HSPGUI.Button("Purchase") && string.IsNullOrEmpty(purchaseProductId) == false)
			{
				// ext stays null for any market code other than the four handled below.
				string ext = null;
				if(HSPConfiguration.MarketCode == "CU")
				{
					// Builds a flat JSON object by concatenation, here
					// {"roleName":"test_user","roleId":"1234"}. The final field has no trailing
					// comma, so the object stays valid JSON.
					ext = "{";
					ext += string.Format("\"{0}\":\"{1}\",", "roleName", "test_user");
					ext += string.Format("\"{0}\":\"{1}\"", "roleId", "1234");
					ext += "}";
				}
				else if(HSPConfiguration.MarketCode == "CI")
				{
					ext = "{";
					ext += string.Format("\"{0}\":\"{1}\",", "roleName", "test_user");
					ext += string.Format("\"{0}\":\"{1}\"", "roleId", "1234");
					ext += "}";
				}
				else if(HSPConfiguration.MarketCode == "CX")
				{
					// Adds level, server name, guild name, vip and balance fields. The last four
					// are sent as empty strings, for example "serverName":"".
					ext = "{";
					ext += string.Format("\"{0}\":\"{1}\",", "roleName", "test_user");
					ext += string.Format("\"{0}\":\"{1}\",", "roleId", "1234");
					ext += string.Format("\"{0}\":\"{1}\",", "lv", "10");
					ext += string.Format("\"{0}\":\"{1}\",", "serverName", string.Empty);
					ext += string.Format("\"{0}\":\"{1}\",", "guildName", string.Empty);
					ext += string.Format("\"{0}\":\"{1}\",", "vip", string.Empty);
					ext += string.Format("\"{0}\":\"{1}\"", "balance", string.Empty);
					ext += "}";
				}
				else if(HSPConfiguration.MarketCode == "CA")
				{
					// Like the branch above, but with a filled server name and a serverId of "01"
					// in place of the guild, vip and balance fields.
					ext = "{";
					ext += string.Format("\"{0}\":\"{1}\",", "roleName", "test_user");
					ext += string.Format("\"{0}\":\"{1}\",", "roleId", "1234");
					ext += string.Format("\"{0}\":\"{1}\",", "lv", "10");
					ext += string.Format("\"{0}\":\"{1}\",", "serverName", "test_server");
					ext += string.Format("\"{0}\":\"{1}\"", "serverId", "01");
					ext += "}";
				}
				HSPPayment.Purchase(purchaseProductId, ext, new CallbackPurchase());
			}
			GUILayout.EndVertical();
		
			GUILayout.BeginVertical("Box");
			if (HSPGUI.Button("Request\n product info"))
			{
				HSPPayment.LoadProductInfos(new CallbackReqProductInfo());
			}
			GUILayout.EndVertical();
			
			GUILayout.BeginVertical("Box");
			if (HSPGUI.Button("Get\n purchase info"))
			{
				// An empty or null purchase info string shows a fixed message instead of blank
				// text.
				if (string.IsNullOrEmpty(HSPPayment.GetPurchaseInfo()))
				{
					textString = "Not exit purchase info";	
				}
				else
				{
					textString = HSPPayment.GetPurchaseInfo();
				}
			}
			GUILayout.EndVertical();
			
			GUILayout.BeginVertical("Box");
			if (HSPGUI.Button("Request\n item delivery"))
			{
				HSPItemDelivery.RequestItemDelivery(new CallbackReqItemDelivery());
			}
			GUILayout.EndVertical();
			
			GUILayout.BeginVertical("Box");
			HSPGUI.LabelAndTextField("Delivery tx ID" , ref deliveryTxId);
			HSPGUI.LabelAndTextField("Item sequence 1" , ref itemSeq1);
			HSPGUI.LabelAndTextField("Item sequence 2" , ref itemSeq2);
			// Requires a delivery transaction ID. The two sequence fields are optional, but at
			// least one must be filled before FinishItemDelivery is called.
			if (HSPGUI.Button("Finish\n item delivery") && string.IsNullOrEmpty(deliveryTxId) == false)
			{
				List<long> itemSeqList = new List<long>();

				if (string.IsNullOrEmpty(itemSeq1) == false)
				{
					// Convert.ToInt64 throws FormatException for non-numeric text and
					// OverflowException for values outside the long range.
					itemSeqList.Add(Convert.ToInt64(itemSeq1));
				}
				
				if (string.IsNullOrEmpty(itemSeq2) == false)
				{
					itemSeqList.Add(Convert.ToInt64(itemSeq2));
				}
				
				// With both sequence fields empty, nothing is sent, even though a transaction ID
				// was entered.
				if (itemSeqList.Count > 0)
				{
					HSPItemDelivery.FinishItemDelivery(Convert.ToInt64(deliveryTxId),itemSeqList);
				}
			}
			GUILayout.EndVertical();

			GUILayout.EndScrollView();

		GUILayout.EndVertical();
		GUILayout.BeginVertical();

		// The result text fills the right column, which is half the screen wide and the full
		// screen high.
		Rect tempRect = GUILayoutUtility.GetRect(Screen.width / 2, Screen.height);
		GUI.TextArea( tempRect, textString);
		GUILayout.EndVertical();
		GUILayout.EndHorizontal();
		HSPGUI.RestoreGUI();
	}
}
