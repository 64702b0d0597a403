// Stand-in for Unity Ads (UnityEngine.Advertisements): no ad is shown here, and every ad is
// answered as skipped, never finished; only a test's own call may make the next one finish.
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
		internal static ShowResult nextResult = ShowResult.Skipped;

		public static void Show(string zoneId, ShowOptions options)
		{
			ShowResult result = nextResult;
			nextResult = ShowResult.Skipped;
			options.resultCallback(result);
		}
	}
}
