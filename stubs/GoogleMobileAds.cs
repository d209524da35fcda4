// Stand-in for the part of the Google Mobile Ads plugin that src/GoogleMobileAds lacks (an ad
// service, not rebuilt): an ad loads on the next loop step, shows by writing to standard output,
// the rewarded video then pays RewardBasedVideoAd.reward, which the host sets, and the ad closes.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public class AdFailedToLoadEventArgs : EventArgs { }

    public class CustomNativeEventArgs : EventArgs { }

    public class Reward : EventArgs
    {
        public double Amount;
    }

    public class InterstitialAd
    {
        protected string adUnitId;
        bool loaded;

        public event EventHandler<EventArgs> OnAdLoaded, OnAdClosed;

        public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }

        public void LoadAd(AdRequest request) =>
            Engine.nextStep.Add(() => { loaded = true; OnAdLoaded?.Invoke(this, EventArgs.Empty); });

        public bool IsLoaded() => loaded;

        public virtual void Show()
        {
            if (!loaded) return;
            loaded = false;
            Console.WriteLine("ad shows " + adUnitId);
            Watched();
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }

        protected virtual void Watched() { }
    }

    public class RewardBasedVideoAd : InterstitialAd
    {
        public static Reward reward = new Reward { Amount = 0 };
        public static RewardBasedVideoAd Instance { get; } = new RewardBasedVideoAd();

        public event EventHandler<Reward> OnAdRewarded;

        RewardBasedVideoAd() : base(null) { }

        public void LoadAd(AdRequest request, string adUnitId)
        {
            this.adUnitId = adUnitId;
            LoadAd(request);
        }

        protected override void Watched() =>
            OnAdRewarded?.Invoke(this, new Reward { Amount = reward.Amount });
    }

    public class BannerView
    {
        public BannerView(string adUnitId, AdSize adSize, AdPosition position) { }

        public void LoadAd(AdRequest request) { }
    }
}
