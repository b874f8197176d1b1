// Stand-in for the Google Mobile Ads plug-in (an ad service, not rebuilt). No ad is fetched: a
// loaded ad reports loaded from the next frame on, and Show prints the ad unit, then closes it.
// A destroyed interstitial is released and loads no more.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public const string TestDeviceSimulator = "SIMULATOR";

        public readonly List<string> testDevices = new List<string>();

        public class Builder
        {
            readonly AdRequest request = new AdRequest();

            public Builder AddTestDevice(string deviceId)
            {
                request.testDevices.Add(deviceId);
                return this;
            }

            public AdRequest Build() => request;
        }
    }

    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize("SmartBanner");

        readonly string name;

        AdSize(string name) => this.name = name;

        public override string ToString() => name;
    }

    public class BannerView
    {
        readonly string adUnitId;

        /// <summary>The position is the game's own GoogleMobileAds.Api.AdPosition (src/GoogleMobileAds/Api).</summary>
        public BannerView(string adUnitId, AdSize adSize, Enum position)
        {
            this.adUnitId = adUnitId;
            Debug.Log("[Ads] banner " + adUnitId + " " + adSize + " at " + position);
        }

        public void LoadAd(AdRequest request) => Debug.Log("[Ads] banner " + adUnitId + " loaded (test devices: " + string.Join(", ", request.testDevices) + ")");

        public void Show() => Debug.Log("[Ads] banner " + adUnitId + " shown");
    }

    public class InterstitialAd
    {
        readonly string adUnitId;
        long loadedFrame = long.MaxValue;
        bool destroyed;

        public event EventHandler<EventArgs> OnAdClosed;

        public InterstitialAd(string adUnitId) => this.adUnitId = adUnitId;

        public void LoadAd(AdRequest request) => loadedFrame = destroyed ? long.MaxValue : Engine.frame + 1;

        public bool IsLoaded() => Engine.frame >= loadedFrame;

        public void Show()
        {
            if (!IsLoaded())
            {
                return;
            }
            loadedFrame = long.MaxValue;
            Debug.Log("[Ads] interstitial " + adUnitId + " shown full screen, then closed");
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }

        public void Destroy()
        {
            loadedFrame = long.MaxValue;
            destroyed = true;
            Debug.Log("[Ads] interstitial " + adUnitId + " destroyed");
        }
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message;
    }

    public class CustomNativeEventArgs : EventArgs
    {
    }
}
