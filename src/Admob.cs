/*
 * Keeps one ad manager alive across scenes that loads an AdMob banner and interstitial at startup
 * and reloads them after use or after certain failures. ShowInterstitial tries the AdMob
 * interstitial first, then Unity Ads, and opens the FinalView page in every case, whether or not
 * an ad was shown. When the banner loads, it is shown or hidden depending on which UI page is
 * visible, so UIController.instance must exist by then.
 */
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.Advertisements;
using GoogleMobileAds.Api;

public class Admob : MonoBehaviour
{
    public BannerView bannerView;
    public InterstitialAd interstitial;

    private static Admob instance;
    /// <summary>
    /// Decides whether requests carry the families extra in addition to the child-directed tag.
    /// </summary>
    private static bool family=false;
    public string bannerAdID="YOUR_ADMOB_BANNER_ID";
    public  string interstitialAdID="YOUR_ADMOB_INTERSTITIAL_ID";



    public static Admob Instance
    {
        get
        {
            return instance;
        }
    }

    static bool maxFr = true;

    /// <summary>
    /// Lets the banner fall back to the standard size once; it is cleared after the first retry.
    /// </summary>
    private bool firstTimeBannerAdLoadFailed = true;

    // Use this for initialization
    void Awake()
    {
        // A second copy, for example one in a reloaded scene, destroys itself so that only the
        // first instance loads ads.
        if (instance != null && instance != this)
        {
            Destroy(gameObject);
            return;
        }
        instance = this;
        DontDestroyOnLoad(gameObject);



        RequestBanner(AdSize.SmartBanner);
        RequestInterstitial();

        // Parsed with the invariant culture so the month and day order does not depend on the
        // device locale; maxFr is cleared only while today is earlier than this date.
        DateTime dateFromFile = DateTime.Parse("01/13/2016", CultureInfo.InvariantCulture);

        
        DateTime now = DateTime.Now;

       
        if (dateFromFile.Date > now.Date)
        {
            maxFr = false;
        }


    }

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    private void RequestBanner(AdSize adSize)
    {
        // Create a banner at the top of the screen.
        bannerView = new BannerView(bannerAdID, adSize, AdPosition.Top);
        AdRequest request;

        if(family){
            request = new AdRequest.Builder()
                .AddExtra("is_designed_for_families", "true").TagForChildDirectedTreatment(true)
                .Build();
        }else{
            request = new AdRequest.Builder()
            .TagForChildDirectedTreatment(true)
            .Build();
        }


		// ShowBanner decides visibility on each load, and BannerAdLoadFailed may replace this view
		// with a new one.
		bannerView.AdLoaded += ShowBanner;
		bannerView.AdFailedToLoad += BannerAdLoadFailed;
		bannerView.LoadAd(request);

    }

    private void RequestInterstitial()
    {
        // Initialize an InterstitialAd.
        interstitial = new InterstitialAd(interstitialAdID);
        AdRequest request;
        if (family)
        {
            request = new AdRequest.Builder()
                .AddExtra("is_designed_for_families", "true").TagForChildDirectedTreatment(true)
                .Build();
        }
        else
        {
            request = new AdRequest.Builder()
            .TagForChildDirectedTreatment(true)
            .Build();
        }
        // Register for ad events.
        interstitial.AdLoaded += InterstitialAdLoaded;
        interstitial.AdClosed += InterstitialAdClosed;
        interstitial.AdOpened+= InterstitialAdOpen;
        interstitial.AdFailedToLoad += InterstitialAdLoadFailed;
        // Load the interstitial with the request.
        interstitial.LoadAd(request);
    }


    /// <summary>
    /// Every branch ends on FinalView, so the page change never waits on an ad. When nothing is
    /// ready, the stale interstitial is destroyed and a fresh request starts for the next call.
    /// </summary>
    public void ShowInterstitial(){

        if (interstitial != null)
        {

                if (interstitial.IsLoaded())
                {
                    interstitial.Show();
                UIController.instance.ShowPage ("FinalView");

                }
                else if (Advertisement.IsReady())
                {
                    Advertisement.Show();
				 UIController.instance.ShowPage ("FinalView");
                }
                else
                {
                    interstitial.Destroy();
                    RequestInterstitial();
				 UIController.instance.ShowPage ("FinalView");

                }

        }
        else if (Advertisement.IsReady())
        {
            Advertisement.Show();
			 UIController.instance.ShowPage ("FinalView");

        }else{
			UIController.instance.ShowPage ("FinalView");

		}

    }
    public void ShowBanner(object sender, System.EventArgs args)
    {

        // The banner stays hidden while the main menu is the visible page.
        if (UIController.instance.currentVisiblePage != "MainMenu")
        {
            bannerView.Show();
        }
        else
        {
            bannerView.Hide();
        }
    }

    public void BannerAdLoadFailed(object sender, AdFailedToLoadEventArgs args)
    {

        print("BannerAdLoadFailed event received." + args.Message);
        // Retries only the first failure whose message mentions fill, compared lower-cased, by
        // swapping the smart banner for a standard Banner; any other failure, or a later no-fill,
        // is only logged.
        if (firstTimeBannerAdLoadFailed && args.Message != null &&
            args.Message.ToLower().Contains("fill"))
        {
            firstTimeBannerAdLoadFailed = false;
            bannerView.Destroy();
            RequestBanner(AdSize.Banner);
        }
    }
    public void InterstitialAdClosed(object sender, EventArgs args)
    {
        // The shown ad is released and a new one requested so that the next ShowInterstitial can
        // find one loaded.
        interstitial.Destroy();
        RequestInterstitial();
        print("InterstitialAdClosed event received.");
    }

    public void InterstitialAdLoaded(object sender, EventArgs args)
    {
        print("InterstitialAdLoad event received.");
    }
    public void InterstitialAdOpen(object sender, EventArgs args)
    {
        print("InterstitialAdOpen event received.");
    }

    public void InterstitialAdLoadFailed(object sender, AdFailedToLoadEventArgs args)
    {
        print("InterstitialAdLoadFailed event received." + args.Message);
    }
}
