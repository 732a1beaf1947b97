namespace TelriLia
{
    /// <summary>
    /// The kinds of ad that AdEventComposer reports and AdShowOption checks; each is reported
    /// under its name in lower case. NONE stands for a kind it does not know.
    /// </summary>
    public enum AdType
    {
        NONE,
        BANNER,
        INTERSTITIAL,
        REWARDED,
        OFFERWALL
    }
}
