// Part of the stand-in for the Toast Analytics SDK (Toast.Analytics.GameAnalytics, CampaignListener). Nothing leaves the machine.
namespace Toast.Analytics
{
	public interface CampaignListener
	{
	}

	/// <summary>
	/// The SDK initialises, but its service is not reachable: traced events go nowhere and no
	/// promotion is ever available.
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
