// Stand-in for the Unity Ads service (UnityEngine.Advertisements), not the real one: it shows no ad.
// A video "finishes" once Initialize was given a game id, and fails before.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		internal static string gameId;
		public static bool isSupported { get { return true; } }

		public static void Initialize(string gameId)
		{
			Advertisement.gameId = gameId;
			Debug.Log("Unity Ads initialized: " + gameId);
		}
		public static bool IsReady(string placementId) { return !string.IsNullOrEmpty(gameId); }
		public static void Show(string placementId, ShowOptions options)
		{
			ShowResult result = IsReady(placementId) ? ShowResult.Finished : ShowResult.Failed;
			Debug.Log("Unity Ads video: " + result);
			options.resultCallback?.Invoke(result);
		}
	}
}
