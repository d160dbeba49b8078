// Stand-in for the Unity Ads SDK (UnityEngine.Advertisements, Unity 5 API): no network, no ad is
// really shown; Show logs the placement and a shown video plays to its end at once.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult
	{
		Failed,
		Finished
	}

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback { get; set; }
	}

	public static class Advertisement
	{
		public static bool isInitialized { get; private set; }

		public static void Initialize(string gameId, bool testMode)
		{
			isInitialized = true;
			Debug.Log("Ads: initialized " + gameId + (testMode ? " (test mode)" : ""));
		}

		/// <summary>Every placement is ready once the service is initialized.</summary>
		public static bool IsReady(string placementId)
		{
			return isInitialized;
		}

		public static void Show(string placementId)
		{
			Show(placementId, null);
		}

		public static void Show(string placementId, ShowOptions showOptions)
		{
			ShowResult result = ShowResult.Failed;
			if (isInitialized)
			{
				Debug.Log("Ads: showing " + placementId);
				result = ShowResult.Finished;
			}
			else
				Debug.LogWarning("Ads: not initialized, " + placementId + " not shown");
			if (showOptions != null && showOptions.resultCallback != null)
				showOptions.resultCallback(result);
		}
	}
}
