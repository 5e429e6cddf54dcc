// Stand-in for the Google Mobile Ads plugin's InterstitialAd: a full-screen ad for one ad unit.
// LoadAd loads it at once; Show logs it, raises OnAdOpening and OnAdClosed and uses the ad up.
// Nothing is paid.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class InterstitialAd
	{
		/// <summary>The ad unit of every interstitial shown, in order, for tests.</summary>
		internal static readonly List<string> shown = new List<string>();

		readonly string adUnitId;
		bool loaded;
		bool destroyed;

		public event EventHandler<EventArgs> OnAdLoaded;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		public event EventHandler<EventArgs> OnAdOpening;
		public event EventHandler<EventArgs> OnAdClosed;

		public InterstitialAd(string adUnitId)
		{
			this.adUnitId = adUnitId;
		}

		public void LoadAd(AdRequest request)
		{
			string error = null;
			if (destroyed) error = "The ad was destroyed";
			else if (request == null) error = "No ad request";
			else if (string.IsNullOrEmpty(adUnitId)) error = "Invalid ad unit ID";
			if (error != null)
			{
				loaded = false;
				if (OnAdFailedToLoad != null) OnAdFailedToLoad(this, new AdFailedToLoadEventArgs { Message = error });
				return;
			}
			loaded = true;
			if (OnAdLoaded != null) OnAdLoaded(this, EventArgs.Empty);
		}

		public bool IsLoaded()
		{
			return loaded;
		}

		public void Show()
		{
			if (!loaded)
			{
				Debug.Log("Interstitial not shown, nothing loaded: " + adUnitId);
				return;
			}
			loaded = false;
			shown.Add(adUnitId);
			Debug.Log("Interstitial shown: " + adUnitId);
			if (OnAdOpening != null) OnAdOpening(this, EventArgs.Empty);
			if (OnAdClosed != null) OnAdClosed(this, EventArgs.Empty);
		}

		public void Destroy()
		{
			destroyed = true;
			loaded = false;
		}
	}
}
