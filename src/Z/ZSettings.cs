/*
 * Hands out two store links through one shared static instance; each getter returns its public
 * field as it stands, so a value written to the field shows in later calls.
 */
namespace Z
{
    /// <summary>
    /// The game's store links, opened by UIHelper.RateUs and MoreApps.
    /// </summary>
    public class ZSettings
    {
        public static readonly ZSettings Instance = new ZSettings();

        public string rateUsLink = "https://play.google.com/store/apps/details?id=com.exampledeveloper.cardriving";
        public string moreAppsLink = "https://play.google.com/store/apps/developer?id=exampledeveloper";

        public string GetRateUsLink()
        {
            return rateUsLink;
        }

        public string GetMoreAppsLink()
        {
            return moreAppsLink;
        }
    }
}
