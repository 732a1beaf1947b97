// Stand-in for the game's native bridge RedemptionNative (global namespace; its callers import none): this
// host plays no outside music and has no system notifications to allow.
public static class RedemptionNative
{
    public static bool IsUserPlayingExternalMusic()
    {
        return false;
    }

    public static bool NotificationsEnabled()
    {
        return false;
    }
}
