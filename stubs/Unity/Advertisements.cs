// Stand-in for UnityEngine.Advertisements, Unity's ad service: a plain replacement that shows no ad.
// Show prints a line and hands its result on the next frame, as after an ad has played:
// Finished once Initialize had a game id, Failed before.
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
		static bool initialized;

		public static void Initialize(string appId, bool testMode) { initialized = !string.IsNullOrEmpty(appId); }

		public static void Show(string zoneId, ShowOptions options)
		{
			if (initialized) Debug.Log("Ad shown: " + zoneId);
			var result = initialized ? ShowResult.Finished : ShowResult.Failed;
			Engine.nextFrame.Add(() => options.resultCallback(result));
		}
	}
}
