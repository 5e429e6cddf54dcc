// Stand-in for Unity's sample UnityAdsHelper: starts Unity Ads on first use and shows an ad when
// one is ready.
using UnityEngine;
using UnityEngine.Advertisements;

public static class UnityAdsHelper
{
	const string gameId = "YOUR_UNITY_ADS_GAME_ID";

	public static void ShowAd()
	{
		if (!Advertisement.isInitialized) Advertisement.Initialize(gameId);
		if (Advertisement.IsReady()) Advertisement.Show();
		else Debug.Log("UnityAdsHelper: no ad ready");
	}
}
