// Stand-in for the Unity Ads SDK (UnityEngine.Advertisements): plain, prints each call, sends nothing.
using System;

namespace UnityEngine.Advertisements {
	public enum ShowResult {
		Finished,
		Skipped,
		Failed
	}

	public class ShowOptions {
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement {
		public static bool isInitialized;

		public static void Initialize(string gameId, bool testMode) {
			isInitialized = true;
			Debug.Log("Advertisement: initialized game " + gameId + (testMode ? " in test mode" : ""));
		}

		public static bool IsReady(string placementId) {
			return isInitialized;
		}

		public static void Show(string placementId, ShowOptions options = null) {
			// Calls back at once, unlike Unity Ads, which reports after the ad closes.
			ShowResult result = IsReady(placementId) ? ShowResult.Finished : ShowResult.Failed;
			Debug.Log("Advertisement: show " + (placementId ?? "default placement") + ": " + result);
			if (options != null && options.resultCallback != null) options.resultCallback(result);
		}
	}
}
