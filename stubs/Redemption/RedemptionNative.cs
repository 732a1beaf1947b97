// Stand-in for the game's native bridge (Redemption.RedemptionNative): this host plays no outside music and has
// no system notifications to allow.
namespace Redemption
{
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
}
