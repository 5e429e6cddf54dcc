// Stand-in for the Google Mobile Ads plugin's InterstitialAd: a full-screen ad for one ad unit.
// LoadAd loads it at once; Show logs it, raises OnAdClosed and uses the ad up.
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

		public event EventHandler<EventArgs> OnAdClosed;

		public InterstitialAd(string adUnitId)
		{
			this.adUnitId = adUnitId;
		}

		public void LoadAd(AdRequest request)
		{
			loaded = true;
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
			if (OnAdClosed != null) OnAdClosed(this, EventArgs.Empty);
		}

		public void Destroy()
		{
			loaded = false;
		}
	}
}
