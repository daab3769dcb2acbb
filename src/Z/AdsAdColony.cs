/*
 * Wraps AdColony interstitial ads behind the AdsBehaviour methods. Setup is lazy: a ShowAd call
 * with no ad held and no zone list calls ConfigureAds. ConfigureAds subscribes handlers to the
 * static AdColony events and starts configuration with the Android game ID and zone. Once
 * configuration reports zones, IsAdInitialized is set and LoadAd requests an interstitial, which
 * the request callback stores in Ad and marks available. Opening, closing or expiry clears
 * availability, and closing or expiry also drops the ad and requests the next one.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace Z
{
    public class AdsAdColony : AdsBehaviour
    {
        /// <summary>
        /// The most recently delivered ad; ShowAd plays it when it is not null.
        /// </summary>
        private AdColony.InterstitialAd Ad;

        /// <summary>
        /// Set only after configuration returns at least one zone. LoadAd does nothing until then.
        /// </summary>
        private bool IsAdInitialized = false;

        /// <summary>
        /// True from a delivered ad until it opens, closes or expires, or a request fails;
        /// isAdReady reports this value.
        /// </summary>
        private bool IsAdAvailable = false;

        /// <summary>
        /// Null until ConfigureAds runs, which is how ShowAd decides whether to configure.
        /// Afterwards it holds the Android zone ID as its only entry.
        /// </summary>
        private string[] zoneIDs;
        protected string m_ZoneId_Android = string.Empty;

        protected string m_ZoneId_iOS = string.Empty;

        public AdsAdColony(string _idAndroid, string _IdIOS, bool _testMode, string _zoneIdAndroid, string _zoneIdiOS)
        {
            Debug.Log("[AdsAdColony] Constructor with parameters Called ");
            // The game IDs and test mode go to the base class; the zone IDs are kept here for
            // ConfigureAds.
            Configure(_idAndroid, _IdIOS, _testMode);
            m_ZoneId_Android = _zoneIdAndroid;
            m_ZoneId_iOS = _zoneIdiOS;
        }

        public override void Configure(string _idAndroid, string _IdIOS, bool _testMode)
        {
            base.Configure(_idAndroid, _IdIOS, _testMode);
            Debug.Log(string.Format("[AdsAdColony] Configure({0}, {1}, {2}) ", _idAndroid, _IdIOS, _testMode));
        }

        protected override void Init()
        {
            base.Init();
            Debug.Log("[AdsAdColony] Init called");
        }

        public void ConfigureAds()
        {
            // Add listeners for AdColony events: configuration request results, interstitial
            // ad events, error messages and custom in-app messages presented by zones
            AdColony.Ads.OnConfigurationCompleted += (List<AdColony.Zone> zones_) =>
            {
                Debug.Log("AdColony.Ads.OnConfigurationCompleted called");

                // A null or empty zone list leaves IsAdInitialized false, so LoadAd keeps
                // returning early.
                if (zones_ == null || zones_.Count <= 0)
                {
                    Debug.Log("Configure Failed");
                }
                else
                {
                    Debug.Log("Configure Succeeded." + zones_.ToString());
                    IsAdInitialized = true;
                    LoadAd();
                }
            };

            AdColony.Ads.OnRequestInterstitial += (AdColony.InterstitialAd ad_) =>
            {
                Debug.Log("AdColony.Ads.OnRequestInterstitial called");
                Ad = ad_;
                // This is the only handler that sets availability to true.
                IsAdAvailable = true;
            };

            AdColony.Ads.OnRequestInterstitialFailed += () =>
            {
                Debug.Log("AdColony.Ads.OnRequestInterstitialFailed called");
                IsAdAvailable = false;
            };

            AdColony.Ads.OnOpened += (AdColony.InterstitialAd ad_) =>
            {
                Debug.Log("AdColony.Ads.OnOpened called");
                IsAdAvailable = false;
            };

            AdColony.Ads.OnClosed += (AdColony.InterstitialAd ad_) =>
            {
                Debug.Log("AdColony.Ads.OnClosed called, expired: " + ad_.Expired);

                IsAdAvailable = false;
                // The closed ad is dropped, and the next is requested as soon as one closes.
                Ad = null;
                LoadAd();
            };

            AdColony.Ads.OnExpiring += (AdColony.InterstitialAd ad_) =>
            {
                Debug.Log("AdColony.Ads.OnExpiring called");
                IsAdAvailable = false;
                // With Ad cleared, ShowAd shows nothing until a new ad arrives.
                Ad = null;
                LoadAd();
            };

            AdColony.Ads.OnIAPOpportunity += (AdColony.InterstitialAd ad_, string iapProductId_, AdColony.AdsIAPEngagementType engagement_) =>
            {
                Debug.Log("AdColony.Ads.OnIAPOpportunity called");
            };

            AdColony.Ads.OnCustomMessageReceived += (string type, string message) =>
            {
                Debug.Log(string.Format("AdColony.Ads.OnCustomMessageReceived called\n\ttype: {0}\n\tmessage: {1}", type, message));
            };

            // Configure AdColony in your game's startup phase and supply an array of
            // zone identifier strings.
            AdColony.AppOptions appOptions = new AdColony.AppOptions()
            {
                UserId = "foo",
                AdOrientation = AdColony.AdOrientationType.AdColonyOrientationAll,
            };

            zoneIDs = new string[] { m_ZoneId_Android };
            // The handlers are subscribed above, before this call, so OnConfigurationCompleted has
            // a listener when it fires.
            AdColony.Ads.Configure(m_androidGameId, appOptions, zoneIDs);
        }

        public override void LoadAd()
        {
            base.LoadAd();
            // Requests wait until OnConfigurationCompleted has set IsAdInitialized; before that
            // only the base step runs.
            if (!IsAdInitialized)
                return;

            Debug.Log("[AdsAdColony] LoadAd (). with zoneid:" + zoneIDs[0]);
            AdColony.AdOptions ad_options = new AdColony.AdOptions()
            {
                ShowPrePopup = true,
                ShowPostPopup = true
            };
            // The result arrives later through OnRequestInterstitial or
            // OnRequestInterstitialFailed, not as a return value.
            AdColony.Ads.RequestInterstitialAd(zoneIDs[0], ad_options);
        }

        public override void ShowAd()
        {
            base.ShowAd();
            // With no ad held, the first call sets AdColony up instead of showing anything. An ad
            // can only be shown on a later call.
            if (Ad != null)
            {
                Debug.Log("[AdsAdColony] ShowAd ().");
                AdColony.Ads.ShowAd(Ad);
            }
            else if (zoneIDs == null)
            {
                ConfigureAds();
            }
        }

        public override void HideAd()
        {
            base.HideAd();
        }

        public override bool isAdReady()
        {
            // A false flag also sends a new request. The flag is returned right after sending, so
            // this call still returns false unless the callback has already run, and a later poll
            // can see true.
            if (!IsAdAvailable)
            {
                Debug.Log("[AdsAdColony] IsAdAvailable = false");
                LoadAd();
            }

            return IsAdAvailable;
        }
    }
}
