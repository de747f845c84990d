// Part of the stand-in for the Toast Analytics SDK (Toast.Analytics.GameAnalytics, CampaignListener). Traced events are
// written to the log; nothing leaves the machine.
namespace Toast.Analytics
{
	public interface CampaignListener
	{
	}

	/// <summary>
	/// The SDK initialises, but its service is not reachable: traced events are logged and sent
	/// nowhere, and no promotion is ever available.
	/// </summary>
	public static class GameAnalytics
	{
		/// <summary>
		/// Returns 0, success.
		/// </summary>
		public static int initializeSdk(string appId, string companyId, string appVersion, bool useLoggingUserId)
		{
			return 0;
		}

		public static void setUserId(string userId, bool useCampaignOrPromotion)
		{
		}

		public static void traceActivation()
		{
		}

		public static void traceEvent(string eventType, string param1, string param2, string param3, float value, int level)
		{
			Trace("event", eventType, param1, param2, param3, value, "level " + level);
		}

		public static void traceLevelUp(int level)
		{
			Trace("levelUp", level);
		}

		public static void traceFriendCount(int friendCount)
		{
			Trace("friendCount", friendCount);
		}

		public static void traceMoneyAcquisition(string usageCode, string type, double amount, int level)
		{
			Trace("moneyAcquisition", usageCode, type, amount, "level " + level);
		}

		public static void traceMoneyConsumption(string usageCode, string type, double amount, int level)
		{
			Trace("moneyConsumption", usageCode, type, amount, "level " + level);
		}

		public static void tracePurchase(string itemCode, float payment, float unitCost, string currency, int level)
		{
			Trace("purchase", itemCode, payment, unitCost, currency, "level " + level);
		}

		static void Trace(string name, params object[] values)
		{
			UnityEngine.Debug.Log("Analytics " + name + ": " + string.Join(", ", values));
		}

		public static void setCampaignListener(CampaignListener listener)
		{
		}

		public static bool isPromotionAvailable()
		{
			return false;
		}

		public static string getPromotionButtonImagePath()
		{
			return string.Empty;
		}

		public static void launchPromotionPage()
		{
		}
	}
}
