// Stand-in for the AdColony SDK, an ad service that cannot be reached here: no network, no ads on
// screen. It answers the calls the scripts make through the same events the SDK raises.
using System;
using System.Collections.Generic;
using System.Linq;

namespace AdColony
{
    public class Zone { }

    public class InterstitialAd
    {
        public bool Expired;
    }

    public enum AdOrientationType { AdColonyOrientationAll }

    public class AppOptions
    {
        public string UserId;
        public AdOrientationType AdOrientation;
    }

    public class AdOptions
    {
        public bool ShowPrePopup;
        public bool ShowPostPopup;
    }

    public enum AdsIAPEngagementType { }

    public static class Ads
    {
        public static event Action<List<Zone>> OnConfigurationCompleted;
        public static event Action<InterstitialAd> OnRequestInterstitial;
        public static event Action OnRequestInterstitialFailed;
        public static event Action<InterstitialAd> OnOpened;
        public static event Action<InterstitialAd> OnClosed;
        public static event Action<InterstitialAd> OnExpiring;
#pragma warning disable CS0067 // Never raised here: there are no purchases or custom messages.
        public static event Action<InterstitialAd, string, AdsIAPEngagementType> OnIAPOpportunity;
        public static event Action<string, string> OnCustomMessageReceived;
#pragma warning restore CS0067

        // Answers with one zone for each zone id that is not empty.
        public static void Configure(string appId, AppOptions options, params string[] zoneIds)
        {
            List<Zone> zones = zoneIds.Where(id => !string.IsNullOrEmpty(id)).Select(id => new Zone()).ToList();
            OnConfigurationCompleted?.Invoke(zones);
        }

        public static void RequestInterstitialAd(string zoneId, AdOptions options)
        {
            if (string.IsNullOrEmpty(zoneId))
                OnRequestInterstitialFailed?.Invoke();
            else
                OnRequestInterstitial?.Invoke(new InterstitialAd());
        }

        public static void ShowAd(InterstitialAd ad)
        {
            if (ad.Expired)
            {
                OnExpiring?.Invoke(ad);
                return;
            }
            OnOpened?.Invoke(ad);
            OnClosed?.Invoke(ad);
        }
    }
}
