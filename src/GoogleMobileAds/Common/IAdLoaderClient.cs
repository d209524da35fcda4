/*
 * Declares an ad loader client that loads from a request and reports either a custom native
 * template ad or a failure through events.
 */
using GoogleMobileAds.Api;
using System;

namespace GoogleMobileAds.Common
{
    internal interface IAdLoaderClient
    {
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        void LoadAd(AdRequest request);
    }
}
