/*
 * Platform banner contract: create a view for an ad unit ID at an anchored position or at pixel
 * coordinates, then load, show, hide or destroy it. Events report load success, failure, opening,
 * closing and leaving the app.
 */
using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    internal interface IBannerClient
    {
        event EventHandler<EventArgs> OnAdLoaded;
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        event EventHandler<EventArgs> OnAdOpening;
        event EventHandler<EventArgs> OnAdClosed;
        event EventHandler<EventArgs> OnAdLeavingApplication;

        void CreateBannerView(
            string adUnitId,
            AdSize adSize,
            AdPosition position);

        void CreateBannerView(
            string adUnitId,
            AdSize adSize,
            int x,
            int y);

        void LoadAd(AdRequest request);

        void ShowBannerView();

        void HideBannerView();

        void DestroyBannerView();
    }
}
