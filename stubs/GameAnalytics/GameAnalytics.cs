// Stand-in for the GameAnalytics SDK: each event the game reports is written to the log.
namespace GameAnalyticsSDK
{
	public static class GA_Resource
	{
		public enum GAResourceFlowType { GAResourceFlowTypeSource = 1, GAResourceFlowTypeSink = 2 }
	}

	public static class GA_Progression
	{
		public enum GAProgressionStatus { GAProgressionStatusStart = 1, GAProgressionStatusComplete = 2, GAProgressionStatusFail = 3 }
	}

	public static class GameAnalytics
	{
		/// <summary>
		/// Unlike the GameAnalytics SDK, which sends events to its service, this stub only logs the
		/// event and sends nothing.
		/// </summary>
		public static void NewResourceEvent(GA_Resource.GAResourceFlowType flowType, string currency, float amount, string itemType, string itemId)
		{
			UnityEngine.Debug.Log("GA resource " + flowType + " " + currency + " " + amount + " " + itemType + " " + itemId);
		}
		public static void NewProgressionEvent(GA_Progression.GAProgressionStatus status, string progression01, string progression02, int score)
		{
			UnityEngine.Debug.Log("GA progression " + status + " " + progression01 + " " + progression02 + " score " + score);
		}
		public static void NewProgressionEvent(GA_Progression.GAProgressionStatus status, string progression01, string progression02, string progression03, int score)
		{
			UnityEngine.Debug.Log("GA progression " + status + " " + progression01 + " " + progression02 + " " + progression03 + " score " + score);
		}
	}
}
