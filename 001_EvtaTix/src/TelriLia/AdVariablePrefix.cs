namespace TelriLia
{
    /// <summary>
    /// The keys of the ad variables that AdShowOption reads from AdVariableManager: a switch and a
    /// display cap for each kind of ad, and the same per placement, where the placement name
    /// follows the _PLACEMENT prefix.
    /// </summary>
    public static class AdVariablePrefix
    {
        public const string ADS_BANNER_TOGGLE = "ads_banner_toggle";
        public const string ADS_BANNER_TOGGLE_PLACEMENT = "ads_banner_toggle_";
        public const string ADS_BANNER_CAP = "ads_banner_cap";
        public const string ADS_BANNER_CAP_PLACEMENT = "ads_banner_cap_";

        public const string ADS_INTERSTITIAL_TOGGLE = "ads_interstitial_toggle";
        public const string ADS_INTERSTITIAL_TOGGLE_PLACEMENT = "ads_interstitial_toggle_";
        public const string ADS_INTERSTITIAL_CAP = "ads_interstitial_cap";
        public const string ADS_INTERSTITIAL_CAP_PLACEMENT = "ads_interstitial_cap_";

        public const string ADS_REWARDED_TOGGLE = "ads_rewarded_toggle";
        public const string ADS_REWARDED_TOGGLE_PLACEMENT = "ads_rewarded_toggle_";
        public const string ADS_REWARDED_CAP = "ads_rewarded_cap";
        public const string ADS_REWARDED_CAP_PLACEMENT = "ads_rewarded_cap_";

        public const string ADS_OFFERWALL_TOGGLE = "ads_offerwall_toggle";
        public const string ADS_OFFERWALL_TOGGLE_PLACEMENT = "ads_offerwall_toggle_";
        public const string ADS_OFFERWALL_CAP = "ads_offerwall_cap";
        public const string ADS_OFFERWALL_CAP_PLACEMENT = "ads_offerwall_cap_";
    }
}
