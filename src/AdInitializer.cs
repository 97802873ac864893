using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// The reward ad behind the colour and accessory locks. A finished ad unlocks the colour saved under
/// "ColorNum" or the accessory saved under "AssetNum"; a skipped or failed one unlocks nothing.
/// </summary>
public class AdInitializer
{
	const string rewardedPlacement = "rewardedVideo";

	public static bool IsUnityAdIncentivizedAvailable()
	{
		return Advertisement.IsReady (rewardedPlacement);
	}

	public static void ShowUnityAdIncentivized()
	{
		ShowRewardAd ("ButtonLock", "ColorNum");
	}

	public static void ShowUnityAdIncentivizedForJeepAssets()
	{
		ShowRewardAd ("ButtonLockAssets", "AssetNum");
	}

	static void ShowRewardAd(string lockKey, string numKey)
	{
		ShowOptions options = new ShowOptions ();
		options.resultCallback = result => {
			if (result == ShowResult.Finished) {
				PlayerPrefs.SetInt (lockKey + PlayerPrefs.GetInt (numKey), 1);
			}
		};
		Advertisement.Show (rewardedPlacement, options);
	}
}
