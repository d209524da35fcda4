/*
 * Loads and shows ads through the Google Mobile Ads API and pays out rewarded-video rewards. On
 * Start it looks up the menu_controller, prepares the shared rewarded video and creates an
 * interstitial, which HandleAdLoaded shows once it reports loaded. The rewarded button stays
 * hidden until the video's loaded event sets odulluReklamIzle and activates the button. A click
 * shows the video only if it is still loaded. Closing the video runs the preparation again, which
 * hides the button and requests a new video. OnDestroy detaches this controller's handlers from
 * the shared instance.
 */
using UnityEngine;
using System;
using GoogleMobileAds.Api;

public class reklam_controller : MonoBehaviour
{
    InterstitialAd interstitial;
    private RewardBasedVideoAd rewardBasedVideo;
    menu_controller menu;
    /// <summary>
    /// Set only by the loaded event and cleared by every preparation; odulluReklamGoster does
    /// nothing while it is false.
    /// </summary>
    bool odulluReklamIzle;
    public GameObject btnOdulluReklam;
    // Use this for initialization
    void Start()
    {        
        // May find nothing; the reward handler checks menu for null before using it.
        menu = FindObjectOfType<menu_controller>();
        odulluReklamHazirla();
        InterstitialReklamHazirla();
        
    }

    private void initBannerReklam()
    {
        BannerView bannerView = new BannerView("ca-app-pub-XXXXXXXXXXXXXXXX/BANNER_AD_UNIT_ID", AdSize.Banner, AdPosition.Bottom);
        // Create an empty ad request.
        AdRequest request = new AdRequest.Builder().Build();

        // Load the banner with the request.
        bannerView.LoadAd(request);
    }

    public void clickOdulluReklam()
    {
        odulluReklamGoster();
    }

    private void odulluReklamHazirla()
    {

        odulluReklamIzle = false;
        // Hidden until loadOdulluRek runs, so the button cannot be pressed before a video has
        // loaded.
        btnOdulluReklam.SetActive(false);
        this.rewardBasedVideo = RewardBasedVideoAd.Instance;
        AdRequest request = new AdRequest.Builder().Build();

        this.rewardBasedVideo.LoadAd(request, "ca-app-pub-XXXXXXXXXXXXXXXX/REWARDED_AD_UNIT_ID");

        // Removing before adding means repeated preparation after each close leaves exactly one
        // subscription per handler on the shared instance.
        this.rewardBasedVideo.OnAdLoaded -= this.loadOdulluRek;
        this.rewardBasedVideo.OnAdLoaded += this.loadOdulluRek;
        this.rewardBasedVideo.OnAdClosed -= this.kapatisOdulluRek;
        this.rewardBasedVideo.OnAdClosed += this.kapatisOdulluRek;
    }

    private void odulluReklamGoster()
    {
        if (odulluReklamIzle)
        {
            // The flag is set on load, and IsLoaded is checked again right before Show.
            if (this.rewardBasedVideo.IsLoaded())
            {
                // The reward handler is attached here rather than during preparation, using the
                // same remove-then-add pattern, so it is subscribed once before the video shows.
                this.rewardBasedVideo.OnAdRewarded -= this.HandleRewardBasedVideoRewarded;
                this.rewardBasedVideo.OnAdRewarded += this.HandleRewardBasedVideoRewarded;
                this.rewardBasedVideo.Show();
            }
        }
    }

    public void loadOdulluRek(object sender, EventArgs args)
    {
        odulluReklamIzle = true;
        btnOdulluReklam.SetActive(true);        
    }

    public void kapatisOdulluRek(object sender, EventArgs args)
    {
        // Every close, rewarded or not, starts the next cycle: the flag is cleared, the button is
        // hidden and a new request is sent.
        odulluReklamHazirla();
    }

    private void InterstitialReklamHazirla()
    {

        interstitial = new InterstitialAd("ca-app-pub-XXXXXXXXXXXXXXXX/INTERSTITIAL_AD_UNIT_ID");
        interstitial.OnAdLoaded += HandleAdLoaded;
        interstitial.OnAdClosed += HandleAdClosed;
        // Load the interstitial with the request.
        interstitial.LoadAd(createAdRequest());
        interstitial.Show();
    }

    public void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        // Amount is cast to int, which drops any fraction; for example, 2.9 pays 2.
        Singleton.setPara((int)args.Amount);

        // The menu stats are refreshed and the coin sound plays only when a menu_controller was
        // found at Start.
        if (menu != null)
        {
            menu.initStats();
            menu.soundPara.Play();
        }
        
    }

    // Returns an empty ad request.
    private AdRequest createAdRequest()
    {
        return new AdRequest.Builder()
                .Build();
    }

    /// <summary>
    /// Runs on the interstitial's loaded event and shows the ad at once if it reports loaded.
    /// </summary>
    public void HandleAdLoaded(object sender, EventArgs args)
    {
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
        }
    }

    public void HandleAdClosed(object sender, EventArgs args)
    {
        
    }

    // The rewarded video is one shared instance, so a removed controller's handlers leave it.
    void OnDestroy()
    {
        RewardBasedVideoAd.Instance.OnAdLoaded -= this.loadOdulluRek;
        RewardBasedVideoAd.Instance.OnAdClosed -= this.kapatisOdulluRek;
        RewardBasedVideoAd.Instance.OnAdRewarded -= this.HandleRewardBasedVideoRewarded;
    }
}
