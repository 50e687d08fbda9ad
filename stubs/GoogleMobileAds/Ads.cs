// Stand-in for the Google Mobile Ads plug-in's API (BannerView, InterstitialAd, AdRequest, AdSize,
// AdFailedToLoadEventArgs): a plain ad server that serves a blank ad. A request is answered on the next
// frame with AdLoaded; each call prints one line of what it did.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize("Banner");
        public static readonly AdSize SmartBanner = new AdSize("SmartBanner");
        readonly string name;
        AdSize(string name) { this.name = name; }
        public override string ToString() { return name; }
    }

    public class AdRequest
    {
        public readonly Dictionary<string, string> extras = new Dictionary<string, string>();
        public bool childDirected;

        public class Builder
        {
            readonly AdRequest request = new AdRequest();
            public Builder AddExtra(string key, string value) { request.extras[key] = value; return this; }
            public Builder TagForChildDirectedTreatment(bool tag) { request.childDirected = tag; return this; }
            public AdRequest Build() { return request; }
        }
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message { get; set; }
    }

    public class BannerView
    {
        public event EventHandler<EventArgs> AdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;
        public readonly AdSize size;
        public readonly string adUnitId;
        public bool shown { get; private set; }
        bool destroyed;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            size = adSize;
            this.adUnitId = adUnitId;
            Debug.Log("AdMob: banner " + adSize + " at " + position + " for " + adUnitId);
        }

        public void LoadAd(AdRequest request)
        {
            Debug.Log("AdMob: banner requested");
            // Each request succeeds one frame later, and AdFailedToLoad is never raised; the real
            // plug-in fetches over the network and can fail.
            Engine.Later(() => { if (!destroyed && AdLoaded != null) AdLoaded(this, EventArgs.Empty); });
        }

        public void Show() { shown = true; Debug.Log("AdMob: banner shown"); }
        public void Hide() { shown = false; Debug.Log("AdMob: banner hidden"); }
        public void Destroy() { destroyed = true; shown = false; Debug.Log("AdMob: banner destroyed"); }
    }

    public class InterstitialAd
    {
        public event EventHandler<EventArgs> AdLoaded, AdOpened, AdClosed;
        public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;
        public readonly string adUnitId;
        bool loaded, destroyed;

        public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }

        public void LoadAd(AdRequest request)
        {
            Debug.Log("AdMob: interstitial requested");
            Engine.Later(() =>
            {
                if (destroyed) return;
                loaded = true;
                if (AdLoaded != null) AdLoaded(this, EventArgs.Empty);
            });
        }

        public bool IsLoaded() { return loaded; }

        /// <summary>Opens the blank ad; the player closes it on the next frame.</summary>
        public void Show()
        {
            if (!loaded) return;
            loaded = false;
            Debug.Log("AdMob: interstitial shown");
            if (AdOpened != null) AdOpened(this, EventArgs.Empty);
            // Here the ad closes on its own a frame later; with the real plug-in, AdClosed comes
            // when the user dismisses the ad.
            Engine.Later(() => { if (AdClosed != null) AdClosed(this, EventArgs.Empty); });
        }

        public void Destroy() { destroyed = true; loaded = false; }
    }
}
