using UnityEngine;
using System;
using GoogleMobileAds.Api;

/// <summary>
/// Keeps one Google interstitial loaded for the ad unit Setup names, and shows it on request.
/// </summary>
public class AdsController : MonoBehaviour {

	public static AdsController instance;

	private InterstitialAd interstitial;

	void Awake()
	{
		instance = this;
	}

	void Start()
	{
		RequestInterstitial();
	}

	public void ShowInterstitial()
	{
		if(interstitial.IsLoaded())
		{
			interstitial.Show();
		}
	}

	private void RequestInterstitial()
	{
		if(interstitial != null)
		{
			interstitial.Destroy();
		}
		interstitial = new InterstitialAd(setup.Setup.getGoogleAdsAndroid());
		interstitial.OnAdClosed += HandleAdClosed;
		interstitial.LoadAd(new AdRequest.Builder().Build());
	}

	// An interstitial shows once; load the next when it closes.
	private void HandleAdClosed(object sender, EventArgs args)
	{
		RequestInterstitial();
	}
}
