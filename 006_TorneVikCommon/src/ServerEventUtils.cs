/*
 * Builds private channel names with a shared prefix. User 42 gives "private-42", and feature
 * "Club" with channel "abc" gives "private-Club-abc".
 */
namespace TorneVik.Common
{
    public static class ServerEventUtils
    {
        private const string PrivateChannelPrefix = "private-";

        public static string GetUserChannelName(int userId)
        {
            return string.Format("{0}{1}", PrivateChannelPrefix, userId);
        }

        public static string GetChannelName(string feature, string channel)
        {
            return string.Format("{0}{1}-{2}", PrivateChannelPrefix, feature, channel);
        }
    }
}
