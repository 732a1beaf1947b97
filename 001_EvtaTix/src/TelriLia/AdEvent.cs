namespace TelriLia
{
    /// <summary>
    /// The ad events that AdEventComposer reports; each is sent under its name in lower case.
    /// NONE stands for a name it does not know.
    /// </summary>
    public enum AdEvent
    {
        NONE,
        AD_REQUESTED,
        AD_ATTEMPTED,
        AD_LOADED,
        AD_LOAD_FAILED,
        AD_DISPLAY_FAILED,
        AD_DISPLAYED,
        AD_CLICKED,
        AD_DISMISSED,
        AD_REWARDED
    }
}
