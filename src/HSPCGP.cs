using System;
using System.Collections.Generic;
using NE.Hsp;

/**
 * HSP 캠페인 프로모션 처리용 승인 API를 제공한다.
*/
public class HSPCGP
{
	/**
     * 	HSPCampaign.checkPromotion() API 사용시 거래 상태를 확인하는 값 타입
     */
	public enum HSPPromotionState
	{
		/**
         * 	프로모션 진행되지 않음
         */
		HSP_CGP_NONE = 0,
		/**
         * 	프로모션(미션 수행 중)
         */
		HSP_CGP_PROMOTION_EXISTS = 1,
		/**
         * 	보상이 필요한 상태
         */
		HSP_CGP_REWARD_REQUIRED = 2,
		/**
         * 	프로모션 완료 상태(미션 수행했고, 보상도 일어난 상태)
         */
		HSP_CGP_PROMOTION_REWARD_EXISTS = 3
	}

	/// <summary>
	/// The int value of each shape is sent to the native side when requesting a promotion list, so
	/// these numbers must stay fixed.
	/// </summary>
	public enum HSPShapeType
	{
		NORMAL = 0,
		ENDING = 1,
		FREECHARGE = 2
	}

	public interface HSPCheckPromotionCB
	{
		/**
	     * HSP Campaign API 호출에 대한 결과
	     * 	결과값 : HSPPromotionState
	     * @param promotionState 프로모션상태
		 * 
		 *  HSPPromotionState.HSP_CGP_NONE						// 프로모션 진행되지 않음
		 *  HSPPromotionState.HSP_CGP_PROMOTION_EXISTS			// 프로모션(미션 수행 가능한 상태)
		 *  HSPPromotionState.HSP_CGP_REWARD_REQUIRED			// 보상(클라이언트)이 필요한 상태
		 *  HSPPromotionState.HSP_CGP_PROMOTION_REWARD_EXISTS	// 프로모션 완료 상태(미션 수행했고, 보상도 일어난 상태)
	     * @param result HSPResult <code>HSPApiManager.checkPromotion</code> API 호출 결과
	     * @see HSPResult
	     * @see HSPCampaign#checkPromotion(HSPCheckPromotionCB)
	     */
		void OnCheckPromotion(HSPPromotionState promotionState, HSPResult result);
	}

	/**
     * HSPCampaign 의 checkPromotionWithId() 메서드를 호출에 대한 결과를 제공할 콜백 인터페이스 선언
     */
	public interface HSPCheckPromotionMapCB
	{
		/**
         * HSPCampaign 의 checkPromotionWithId() 메서드 호출에 대한 결과
         * @param promotionStateMap 프로모션 상태 Map {프로모션ID, HSPPromotionState}
         * @param hspResult HSPResult <code>HSPCampaign.checkPromotion</code> API 호출 결과
         * @see HSPResult
         * @see HSPCampaign#checkPromotion(HSPCheckPromotionCB)
         */
		void OnCheckPromotion (Dictionary<int, int> promotionStateMap, HSPResult hspResult) ;
	}

	public interface HSPSendCustomDataCB
	{
		/**
		 * HSP Campaign API 호출에 대한 결과
		 */
		void OnSendCustomData (HSPResult result);
	}

	/**
     * 캠페인 정보에 대한 클래스
     */
	public class HSPPromotionInfo 
	{
	    /**
	     * 프로모션 아이디을(를) 반환
	     *
	     * @return int 현재 프로모션의 ID
	     */
		public int GetPromotionId ()
	    {
			// HSPPromotionInfo holds no state of its own. Every getter reads the current promotion
			// from the bridge by field slot, so two instances always see the same data.
			return NE.Hsp.HspNativeBridge.PromoInfoGet <int>(0);
	    }

	    /**
	     * 프로모션의 TypeCode을(를) 반환
	     *
	     * @return int 현재 프로모션의 TypeCode
	     */
		public int GetTypeCode ()
	    {
			return NE.Hsp.HspNativeBridge.PromoInfoGet <int>(1);
	    }

		/**
		 * Event URL 을(를) 반환
		 *
		 * @param  isInstall - true : 설치 보상 Event URL 반환, false : 실행 보상 Event URL 반환
		 * @return Event URL값
		 */
		public string GetEventUrl(bool isInstall = false)
		{
			// Install and launch variants use separate slots. Install reads slots 2 through 8 and
			// launch reads slots 9 through 15, so each install slot plus 7 gives its launch
			// counterpart. For example, event URL uses 2 for install and 9 for launch.
			if(isInstall)
				return NE.Hsp.HspNativeBridge.PromoInfoGet <string>(2);
			else
				return NE.Hsp.HspNativeBridge.PromoInfoGet <string>(9);

		}

		/**
		 * Reward Code 을(를) 반환
		 *
		 * @param  isInstall - true : 설치 보상의 Reward Code 반환, false : 실행 보상의 Reward Code 반환
		 * @return Reward Code
		 */
		public string GetRewardCode(bool isInstall = false)
		{
			if(isInstall)
				return NE.Hsp.HspNativeBridge.PromoInfoGet <string>(3);
			else
				return NE.Hsp.HspNativeBridge.PromoInfoGet <string>(10);
		}

		/**
		 * Reward 값 을(를) 반환
		 *
		 * @param  isInstall - true : 설치 보상의 Reward값 반환, false : 실행 보상의 Reward값 반환
		 * @return Reward 값
		 */
		public int GetRewardValue(bool isInstall = false)
		{
			// Only this getter also forwards the isInstall flag along with its slot number.
			if(isInstall)
				return NE.Hsp.HspNativeBridge.PromoInfoGet <int> (4, isInstall);
			else
				return NE.Hsp.HspNativeBridge.PromoInfoGet <int> (11, isInstall);
		}

		/**
		 * 말풍선 텍스트 을(를) 반환
		 *
		 * @param  isInstall - true : 설치 보상의 말풍선 텍스트 반환, false : 실행 보상의 말풍선 텍스트 반환
		 * @return 말풍선 텍스트
		 */
		public string GetBubbleText(bool isInstall = false)
		{
			if(isInstall)
				return NE.Hsp.HspNativeBridge.PromoInfoGet <string>(5);
			else
				return NE.Hsp.HspNativeBridge.PromoInfoGet <string>(12);
		}
	    
		/**
		 * 버튼 URL 을(를) 반환
		 *
		 * @param  isInstall - true : 설치 보상의 버튼 URL 반환, false : 실행 보상의 버튼 URL 반환
		 * @return 버튼 URL
		 */
		public string GetButtonUrl(bool isInstall = false)
		{
			if(isInstall)
				return NE.Hsp.HspNativeBridge.PromoInfoGet <string>(6);
			else
				return NE.Hsp.HspNativeBridge.PromoInfoGet <string>(13);
		}

		/**
		 * 세로형 배너 URL 을(를) 반환
		 *
		 * @param  isInstall - true : 설치 보상의 세로형 배너 URL 반환, false : 실행 보상의 세로형 배너 URL 반환
		 * @return 세로형 배너 URL
		 */
		public string GetPromotionBannerPortUrl(bool isInstall = false)
		{
			if(isInstall)
				return NE.Hsp.HspNativeBridge.PromoInfoGet <string>(7);
			else
				return NE.Hsp.HspNativeBridge.PromoInfoGet <string>(14);
		}

		/**
		 * 가로형 배너 URL 을(를) 반환
		 *
		 * @param  isInstall - true : 설치 보상의 가로형 배너 URL반환, false : 실행 보상의 가로형 배너 URL반환
		 * @return 가로형 배너 URL
		 */
		public string GetPromotionBannerLandUrl(bool isInstall = false)
		{
			if(isInstall)
				return NE.Hsp.HspNativeBridge.PromoInfoGet <string>(8);
			else
				return NE.Hsp.HspNativeBridge.PromoInfoGet <string>(15);
		}

	}

	/// <summary>
	/// A handle to one native promotion entry, identified by the index read from the list buffer.
	/// Dispose frees that native slot, after which the item is no longer valid for LaunchPromotion
	/// or CompletePromotion.
	/// </summary>
	public class HSPPromotionItem : IDisposable
	{
		private int _index;
		public HSPPromotionItem (int index)
		{
			_index = index;
		}

		public void Dispose ()
		{
			HspNativeBridge.ReleaseObject (_index);
		}

	    /**
	     * 캠페인 리스트 중에서 ITEM 하나의 internal ID 을(를) 반환
	     *
	     * @return int 캠페인 리스트 중에서 ITEM 하나의 internal ID
	     */
		public int GetHSPPromotionItemId ()
		{
			// The internal ID is simply the native slot index. The launch and complete calls pass
			// it to identify the item.
			return _index;
		}

	    /**
	     * 캠페인 Promotion ID을(를) 반환
	     *
	     * @return int 캠페인 Promotion ID
	     */
		public int GetPromotionId ()
	    {
			// PromoItemGet uses its own slot numbering, 0 through 9, which is separate from the
			// numbering in PromoInfoGet.
			return NE.Hsp.HspNativeBridge.PromoItemGet <int> (0, _index);
	    }

	    /**
	     * 캠페인의 Promotion Type을(를) 반환
	     *
	     * @return int 캠페인의 Promotion Type
	     */
		public int GetPromotionType ()
	    {
			return NE.Hsp.HspNativeBridge.PromoItemGet <int> (1, _index);
	    }

	    /**
	     * 캠페인의 TypeCode을(를) 반환
	     *
	     * @return int 캠페인의 TypeCode
	     */
		public int GetTypeCode ()
	    {
			return NE.Hsp.HspNativeBridge.PromoItemGet <int> (2, _index);
	    }

	    /**
	     * Event URL 을(를) 반환
	     *
	     * @return Event URL 값
	     */
		public string GetEventUrl ()
	    {
			return NE.Hsp.HspNativeBridge.PromoItemGet <string> (3, _index);
	    }

	    /**
	     * Reward Code 을(를) 반환
	     *
	     * @return Reward Code
	     */
		public string GetRewardCode ()
	    {
			return NE.Hsp.HspNativeBridge.PromoItemGet <string> (4, _index);
	    }

	    /**
	     * Reward 값 을(를) 반환
	     *
	     * @return Reward 값
	     */
		public int GetRewardValue ()
	    {
			return NE.Hsp.HspNativeBridge.PromoItemGet <int> (5, _index);
	    }

	    /**
	     * 말풍선 텍스트 을(를) 반환
	     *
	     * @return 말풍선 텍스트
	     */
		public string GetBubbleText ()
	    {
			return NE.Hsp.HspNativeBridge.PromoItemGet <string> (6, _index);
	    }
	    
	    /**
	     * 버튼 URL 을(를) 반환
	     *
	     * @return 버튼 URL
	     */
		public string GetButtonUrl ()
	    {
			return NE.Hsp.HspNativeBridge.PromoItemGet <string> (7, _index);
	    }

	    /**
	     * 세로형 배너 URL 을(를) 반환
	     *
	     * @return 세로형 배너 URL
	     */
		public string GetPromotionBannerPortUrl ()
	    {
			return NE.Hsp.HspNativeBridge.PromoItemGet <string> (8, _index);
	    }

		/**
		 * 가로형 배너 URL 을(를) 반환
		 *
		 * @return 가로형 배너 URL
		 */
		public string GetPromotionBannerLandUrl ()
		{
			return NE.Hsp.HspNativeBridge.PromoItemGet <string> (9, _index);
		}
	}

	/**
	 * HSP 거래유도 광고 표시 확인 함수
	 *
     * 이 함수는 HSP 광고를 표시할지 여부를 반환하는 함수 입니다.
     * <p>
     * 각 프로모션의 잔여건을 시스템에서 계산하기 때문에,
     * 상황에 따라 노출이 가능한 프로모션이 있을 수 있습니다.
     * </p>
     * 
	 * @param callback [HSPCheckPromotionCB] 콜백
	 * @return 결과
	 */
	public static bool CheckPromotion(HSPCheckPromotionCB callback)
	{
		// The result is delivered only through the callback. The return value is true whenever the
		// call returns, whatever the promotion state turns out to be.
		NE.Hsp.HspNativeBridge.CgpCall(0, callback);

		return true;
	}

    /**
     * HSP 거래유도 프로모션 정보를 반환하는 함수
     *
     * @return [HSPPromotionInfo] 프로모션 정보
     * @see #LaunchPromotion()
     * @see #CompletePromotion(bool)
	 */
	public static HSPPromotionInfo GetPromotionInfo()
	{
		// Returns a fresh stateless view onto whichever promotion the bridge currently holds.
		return new HSPPromotionInfo();
	}

	/**
	 * HSP SDK 에서 자동처리되는 경우를 제외하고, 
     * 게임에서 직접 웹페이지를 실행해야 되는 경우에 사용하는 함수로, 
     * 구매유도를 위한 웹페이지를 Popup 형식으로 출력한다. <BR>
     * 웹 페이지가 종료되면 게임이 Active 상태가 되며, 
     * 발동된 이벤트에 따른 콜백(HSPCheckPromotionCB.onPromotionLaunch())이 실행된다.
     *
     * <p>
     * 광고를 클릭했을 때 이벤트를 노출하도록 하려면 launchPromotion 대신 <br />
     * {@link #LaunchPromotionListInWeb()}을 사용해야 한다.
     * </p>
     *
	 * @return 결과
	 */
	public static bool LaunchPromotion()
	{
		return NE.Hsp.HspNativeBridge.CgpGet <bool> (0);
	}

	/**
	 * 웹페이지가 종료된 후, HSP Server에 통보를 하는 함수<br />
	 * <br />
	 * {@link #CheckPromotion(HSPCheckPromotionCB)} API 호출에서사용<br />
	 * {@link #GetPromotionInfo()} 로 얻어온 HSPPromotionInfo 를 기준으로, <br />
	 * - Client 에서 보상처리 할 경우, 보상처리 후 complete API 호출<br />
	 * - Web 에서 보상처리 할 경우, complete API 호출<br />

	 * HSPPromotionInfo 는 내부에 ticket을 가지고 있음<br />
	 * complete 호출전에 값이 유지되고 있어야함<br />

	 * @param isInstall (옵션)false : 실행 프로모션 완료, true : 설치 프로모션 완료
	 * @return 결과
	 */
	public static bool CompletePromotion(bool isInstall = false)
	{
		// Install completion uses bridge slot 1 and launch completion uses slot 2.
		if(isInstall)
			return NE.Hsp.HspNativeBridge.CgpGet <bool> (1);
		else
			return NE.Hsp.HspNativeBridge.CgpGet <bool> (2);
	}

    public static void SendCustomData(string key, long value, HSPSendCustomDataCB callback)
    {
        // The key and value are passed to the native side in that order.
        NE.Hsp.HspNativeBridge.CgpCall(1, callback, key, value);
    }

	/**
	 * HSP 거래유도 광고 표시 확인 함수
	 *
	 * 이 함수는 HSP 광고를 표시할지 여부를 반환하는 함수 입니다.<br />
	 * 
	 * 각 프로모션의 잔여건을 시스템에서 계산하기 때문에,<br />
	 * 상황에 따라 노출이 가능한 프로모션이 있을 수 있습니다.<br />
	 * 
	 * @param callback [HSPCheckPromotionMapCB] 콜백
	 * @return 결과
	 */
	public static bool CheckPromotion(HSPCheckPromotionMapCB callback)
	{
		// This overload differs from the other CheckPromotion only in its callback type, which
		// chooses CgpCall code 2 instead of code 0.
		NE.Hsp.HspNativeBridge.CgpCall(2, callback);
		return true;
	}

	/**
	 * 지정한 형태의 HSP 거래유도 프로모션 리스트를 반환하는 함수
     *
     * @param shapeType 광고 형태
     * @return 프로모션 아이템 리스트
	 */
	public static List<HSPPromotionItem> GetPromotionInfo(HSPCGP.HSPShapeType shapeType)
	{
		List<HSPPromotionItem> promoInfoList = new List<HSPPromotionItem> ();

		// The buffer starts with a count followed by that many item indexes. GetIntValue consumes
		// the string from the front, which is why it takes a ref. For example, a count of 2
		// followed by indexes 5 and 8 yields items 5 and 8.
		string bufferStr = NE.Hsp.HspNativeBridge.CgpGet <string>(3, (int)shapeType);

		if(bufferStr != null)
		{
			int count = NE.Hsp.NativePluginUtil.StringBuilder.GetIntValue(ref bufferStr);

			for(int i = 0; i < count; i++)
			{
				int eachIndex = NE.Hsp.NativePluginUtil.StringBuilder.GetIntValue(ref bufferStr);

				HSPPromotionItem item = new HSPPromotionItem(eachIndex);

				promoInfoList.Add(item);
			}

			return promoInfoList;
		}

		// A null buffer gives null, not an empty list. When the count is zero the method returns
		// an empty list instead, so callers must handle both cases.
		return null;
	}

	 /**
     * HSP SDK 에서 자동처리되는 경우를 제외하고, 
     * 게임에서 직접 웹페이지를 실행해야 되는 경우에 사용하는 함수로, 
     * 구매유도를 위한 웹페이지를 Popup 형식으로 출력한다. <BR>
     * 웹 페이지가 종료되면 게임이 Active 상태가 되며, 
     * 발동된 이벤트에 따른 콜백(HSPCheckPromotionCB.onPromotionLaunch())이 실행된다.
     *
	 * @return 결과 
	 */
	public static bool LaunchPromotion(HSPPromotionItem item)
	{
		// Passing a null item throws a NullReferenceException before any native call is made.
		return NE.Hsp.HspNativeBridge.CgpGet <bool> (4, item.GetHSPPromotionItemId());
	}

	/**
	 * 웹페이지가 종료된 후, HSP Server에 통보를 하는 함수<br />
	 * <br />
	 * {@link #CheckPromotion(HSPCheckPromotionCB)} API 호출에서사용<br />
	 * {@link #GetPromotionInfo()} 로 얻어온 HSPPromotionInfo 를 기준으로, <br />
	 * - Client 에서 보상처리 할 경우, 보상처리 후 complete API 호출<br />
	 * - Web 에서 보상처리 할 경우, complete API 호출<br />

	 * HSPPromotionInfo 는 내부에 ticket을 가지고 있음<br />
	 * complete 호출전에 값이 유지되고 있어야함<br />

	 * @param item List 중에 처리 완료 된 item의 마지막 값이 넘어와야 한다.
	 * @param isInstall (옵션)false : 실행 프로모션 완료, true : 설치 프로모션 완료
	 * @return 결과
	 */
	public static bool CompletePromotion(HSPPromotionItem item, bool isInstall = false)
	{
		// Install completion uses code 5 and launch completion uses code 6. Both pass the item's
		// native slot index.
		if(isInstall)
			return NE.Hsp.HspNativeBridge.CgpGet <bool> (5, item.GetHSPPromotionItemId());
		else
			return NE.Hsp.HspNativeBridge.CgpGet <bool> (6, item.GetHSPPromotionItemId());
	}
	/**
	 *　광고를 클릭했을 때 이벤트를 노출하도록 하여 웹뷰를 출력하는 함수
	 *
	 */
	public static bool LaunchPromotionListInWeb()
	{

		return NE.Hsp.HspNativeBridge.CgpGet <bool> (7);
	}

}
