using UnityEngine.Advertisements;

public static class UnityAdsHelper
{
	public static bool isRewardedAd;

	public static void ShowAd(string zone)
	{
		Advertisement.Show(zone, new ShowOptions { resultCallback = HandleShowResult });
	}

	/// <summary>
	/// Only a rewarded ad watched to the end opens the next level.
	/// </summary>
	static void HandleShowResult(ShowResult result)
	{
		if (result == ShowResult.Finished && isRewardedAd)
		{
			UserPrefs.unlockLevelsArrays[0]++;
			isRewardedAd = false;
		}
	}
}
