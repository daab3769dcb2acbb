/*
 * Drives the AdColony network class through the AdColony stub, recording each interstitial the
 * stub hands out and each one it opens. The tests check setup on the first ShowAd, showing and
 * re-requesting on later ones, a failed setup for an empty zone id, and the replacement of an
 * expired ad.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Xunit;

public class AdsTests : EngineTest
{
    readonly List<AdColony.InterstitialAd> requested = new List<AdColony.InterstitialAd>();
    readonly List<AdColony.InterstitialAd> opened = new List<AdColony.InterstitialAd>();

    Z.AdsBehaviour Ads(string zoneId)
    {
        // The stub raises OnRequestInterstitial with each new ad, so requested lists them in the
        // order handed out; opened gets those passed to OnOpened.
        AdColony.Ads.OnRequestInterstitial += requested.Add;
        AdColony.Ads.OnOpened += opened.Add;
        return new Z.AdsAdColony("app1", "app2", true, zoneId, "zone-ios");
    }

    [Fact]
    public void TheFirstShowSetsUpAndTheNextShowsTheAdAndRequestsAnother()
    {
        Z.AdsBehaviour ads = null;
        Assert.Contains("[AdsAdColony] Init called", Logged(() => ads = Ads("zone1")));
        Assert.False(ads.isAdReady());

        ads.ShowAd();
        Assert.True(ads.isAdReady());
        Assert.Single(requested);
        Assert.Empty(opened);

        ads.ShowAd();
        Assert.Equal(new[] { requested[0] }, opened);
        Assert.Equal(2, requested.Count);
        Assert.True(ads.isAdReady());
    }

    [Fact]
    public void AnEmptyZoneIdLeavesSetupFailed()
    {
        Z.AdsBehaviour ads = Ads("");
        string log = Logged(() => { ads.ShowAd(); ads.ShowAd(); });
        Assert.Single(Regex.Matches(log, "Configure Failed"));
        Assert.False(ads.isAdReady());
        Assert.Empty(requested);
    }

    [Fact]
    public void AnExpiringAdIsDroppedAndAnotherRequested()
    {
        Z.AdsBehaviour ads = Ads("zone1");
        ads.ShowAd();
        // Marking the held ad expired makes the stub's ShowAd raise OnExpiring instead of opening
        // it.
        requested[0].Expired = true;
        ads.ShowAd();
        Assert.Empty(opened);
        Assert.Equal(2, requested.Count);
        Assert.True(ads.isAdReady());

        ads.ShowAd();
        Assert.Equal(new[] { requested[1] }, opened);
    }
}
