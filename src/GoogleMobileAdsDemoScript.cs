/*
 * Persists across scenes and manages AdMob ads with Chartboost as a fallback. Start hooks handlers
 * onto the shared rewarded-video object and, unless the RemoveAds preference is non-zero, requests
 * a bottom banner and an interstitial. ShowInterstitial shows the AdMob interstitial if loaded and
 * otherwise tries Chartboost's GameOver interstitial, while ShowRewardBasedVideo falls back from
 * AdMob video to Chartboost video to the AdMob interstitial. Every ad request is built by
 * createAdRequest, and the event handlers only log.
 */
using GoogleMobileAds.Api;
using ChartboostSDK;
using System;
using UnityEngine;

// Example script showing how to invoke the Google Mobile Ads Unity plugin.
public class GoogleMobileAdsDemoScript : MonoBehaviour
{

    /// <summary>
    /// Unit ids set in the Inspector; the request methods pass banner_ID, inter_ID and rewarded_ID
    /// straight to the plugin.
    /// </summary>
    public string banner_ID;
    public string inter_ID;
    public string rewarded_ID;
    public string bannerIOS_ID;
    public string interIOS_ID;
    public string rewardedIOS_ID;	
	
    private BannerView bannerView;
    private InterstitialAd interstitial;
    private RewardBasedVideoAd rewardBasedVideo;
    private float deltaTime = 0.0f;
    static string outputMessage = string.Empty;


    public static string OutputMessage
    {
        set { outputMessage = value; }
    }

    void Start()
    {


        // Keeps this object and the ad objects it holds alive through scene loads.
        DontDestroyOnLoad(this.gameObject);

        // Instance is the plugin's single rewarded-video object; unlike the banner and
        // interstitial it is not rebuilt per request, so its handlers are attached here in Start.
        rewardBasedVideo = RewardBasedVideoAd.Instance;

        rewardBasedVideo.OnAdLoaded += HandleRewardBasedVideoLoaded;
        rewardBasedVideo.OnAdFailedToLoad += HandleRewardBasedVideoFailedToLoad;
        rewardBasedVideo.OnAdOpening += HandleRewardBasedVideoOpened;
        rewardBasedVideo.OnAdStarted += HandleRewardBasedVideoStarted;
        rewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;
        rewardBasedVideo.OnAdClosed += HandleRewardBasedVideoClosed;
        rewardBasedVideo.OnAdLeavingApplication += HandleRewardBasedVideoLeftApplication;
        // GetInt yields 0 when RemoveAds was never saved, so ads load by default; any other value
        // skips both requests, and then neither bannerView nor interstitial is created here.
        if (PlayerPrefs.GetInt("RemoveAds")==0)
        {
            RequestBanner();
            RequestInterstitial();	
        }   
    }

    public void RequestBanner()
    {

        string adUnitId = banner_ID;

        // Create a smart banner at the bottom of the screen.
        bannerView = new BannerView(adUnitId, AdSize.SmartBanner, AdPosition.Bottom);

        // Register for ad events.
        bannerView.OnAdLoaded += HandleAdLoaded;
        bannerView.OnAdFailedToLoad += HandleAdFailedToLoad;
        bannerView.OnAdOpening += HandleAdOpened;
        bannerView.OnAdClosed += HandleAdClosed;
        bannerView.OnAdLeavingApplication += HandleAdLeftApplication;

        // Load a banner ad.
        bannerView.LoadAd(createAdRequest());
    }

    public void RequestInterstitial()
    {
        // Each call replaces the interstitial field with a fresh object and handler set, which is
        // why the show methods call this again after Show.
        string adUnitId = inter_ID;

        // Initialize an InterstitialAd.
        interstitial = new InterstitialAd(adUnitId);

        // Register for ad events.

        interstitial.OnAdLoaded += HandleInterstitialLoaded;
        interstitial.OnAdFailedToLoad += HandleInterstitialFailedToLoad;
        interstitial.OnAdOpening += HandleInterstitialOpened;
        interstitial.OnAdClosed += HandleInterstitialClosed;
        interstitial.OnAdLeavingApplication += HandleInterstitialLeftApplication;

        // Load an interstitial ad.
        interstitial.LoadAd(createAdRequest());
    }

    // Returns an ad request with custom ad targeting.
    private AdRequest createAdRequest()
    {
        // Every request lists the simulator and one fixed id as test devices and adds a game
        // keyword, gender, birthday, a child-directed flag of false and one extra entry.
        return new AdRequest.Builder()
            .AddTestDevice(AdRequest.TestDeviceSimulator)
            .AddTestDevice("0123456789ABCDEF0123456789ABCDEF")
            .AddKeyword("game")
            .SetGender(Gender.Male)
            .SetBirthday(new DateTime(1985, 1, 1))
            .TagForChildDirectedTreatment(false)
            .AddExtra("color_bg", "9B30FF")
            .Build();
    }

    public void RequestRewardBasedVideo()
    {
        // Loads into the shared rewarded object; ShowRewardBasedVideo shows it only after this
        // load has completed.
        string adUnitId = rewarded_ID;

        // create an ad request and load the rewarded video ad with it.
        rewardBasedVideo.LoadAd(createAdRequest(), adUnitId);
    }

    public void ShowInterstitial()
    {       
        // Show only runs when loaded; the next interstitial is requested right after, replacing
        // the field while the shown one may still be on screen.
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
            RequestInterstitial();			
        }
        else
        {
            // When AdMob is not ready a new load starts and Chartboost covers this call: it shows
            // a cached GameOver interstitial or caches one for a later call.
            RequestInterstitial();
            if (ChartboostSDK.Chartboost.hasInterstitial(ChartboostSDK.CBLocation.GameOver))
            {
                Chartboost.showInterstitial(CBLocation.GameOver);
            }
            else
            {
                Chartboost.cacheInterstitial(CBLocation.GameOver);
            }
            print("Interstitial is not ready yet.");
        }
    }
    /// <summary>
    /// Same as ShowInterstitial but with no Chartboost step; it is the last fallback of
    /// ShowRewardBasedVideo.
    /// </summary>
    public void ShowInterstitialRewarded()
    {       
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
            RequestInterstitial();			
        }
        else
        {
            print("Interstitial is not ready yet.");
        }
    }
    public void ShowRewardBasedVideo()
    {
        if (rewardBasedVideo.IsLoaded())
        {
            rewardBasedVideo.Show();
        }
        else
        {
            print("AdMob Reward based video ad is not ready yet.");
            // Second step of the fallback order: a cached Chartboost rewarded video at the Default
            // location, then the AdMob interstitial.
            if (Chartboost.hasRewardedVideo(CBLocation.Default))
            {
                Chartboost.showRewardedVideo(CBLocation.Default);
            }
            else
            {
                print("chartboost based video ad is not ready yet.");
                ShowInterstitialRewarded();
            }
        }
        // Runs on every path, so Chartboost caches a rewarded video for the next call whichever
        // network played this time.
        Chartboost.cacheRewardedVideo(CBLocation.Default);
    }

    // Hides the ad.
    public void HideAd()
    {
        // Destroy removes the banner itself; showing one again takes RequestBanner, which builds a
        // new BannerView.
        bannerView.Destroy();
    }

    #region Banner callback handlers
    public void HandleAdLoaded(object sender, EventArgs args)
    {
        print("HandleAdLoaded event received.");
    }

    /// <summary>
    /// args.Message carries the failure reason reported by the plugin.
    /// </summary>
    public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        print("HandleFailedToReceiveAd event received with message: " + args.Message);
    }

    public void HandleAdOpened(object sender, EventArgs args)
    {
        print("HandleAdOpened event received");
    }

    void HandleAdClosing(object sender, EventArgs args)
    {
        print("HandleAdClosing event received");
    }

    public void HandleAdClosed(object sender, EventArgs args)
    {
        print("HandleAdClosed event received");
    }

    public void HandleAdLeftApplication(object sender, EventArgs args)
    {
        print("HandleAdLeftApplication event received");
    }
    #endregion

    #region Interstitial callback handlers

    public void HandleInterstitialLoaded(object sender, EventArgs args)
    {
        print("HandleInterstitialLoaded event received.");
    }

    public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        print("HandleInterstitialFailedToLoad event received with message: " + args.Message);
    }

    public void HandleInterstitialOpened(object sender, EventArgs args)
    {
        print("HandleInterstitialOpened event received");
    }

    void HandleInterstitialClosing(object sender, EventArgs args)
    {
        print("HandleInterstitialClosing event received");
    }

    public void HandleInterstitialClosed(object sender, EventArgs args)
    {
        print("HandleInterstitialClosed event received");
    }

    public void HandleInterstitialLeftApplication(object sender, EventArgs args)
    {
        print("HandleInterstitialLeftApplication event received");
    }

    #endregion

    #region RewardBasedVideo callback handlers

    public void HandleRewardBasedVideoLoaded(object sender, EventArgs args)
    {
        print("HandleRewardBasedVideoLoaded event received.");
    }

    public void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        print("HandleRewardBasedVideoFailedToLoad event received with message: " + args.Message);
    }

    public void HandleRewardBasedVideoOpened(object sender, EventArgs args)
    {
        print("HandleRewardBasedVideoOpened event received");
    }

    public void HandleRewardBasedVideoStarted(object sender, EventArgs args)
    {
        print("HandleRewardBasedVideoStarted event received");
    }

    public void HandleRewardBasedVideoClosed(object sender, EventArgs args)
    {
        print("HandleRewardBasedVideoClosed event received");
    }

    /// <summary>
    /// Reward carries the type and amount reported for the watched video; here they are only
    /// printed, and no reward is granted in this class.
    /// </summary>
    public void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        string type = args.Type;
        double amount = args.Amount;
        print("HandleRewardBasedVideoRewarded event received for " + amount.ToString() + " " + type);
    }

    public void HandleRewardBasedVideoLeftApplication(object sender, EventArgs args)
    {
        print("HandleRewardBasedVideoLeftApplication event received");
    }

    #endregion


}
