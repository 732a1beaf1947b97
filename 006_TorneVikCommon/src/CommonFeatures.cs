using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace TorneVik.Common
{
    // Don't forget to add a const for your feature in the <CommonFeatures> class if you want it available in code.
    public static class CommonFeatures
    {
        public const string TestingFeature = "TestingFeature";
        public const string MatchOfTheDay = "MatchOfTheDay";
        public const string Presence = "Presence";
        public const string DailyAchievementUpdate = "DailyAchievementUpdate";
        public const string GameCenter = "GameCenter";
        public const string AlwaysShowDisplayName = "AlwaysShowDisplayName";
        public const string RewardInbox = "RewardInbox";
        public const string FacebookConnectIncentive = "FacebookConnectIncentive";
        public const string PushNotificationIncentive = "PushNotificationIncentive";
        public const string Pusher = "Pusher";
        public const string Clubs = "Clubs";
        public const string PusherAchievements = "PusherAchievements";
        public const string Hermes = "Hermes";

        /// <summary>
        /// Holds every known feature name. Callers cannot add to or remove from this list.
        /// </summary>
        public static readonly ReadOnlyCollection<string> Features = new ReadOnlyCollection<string>(new List<string>()
        {
            // For testing
            TestingFeature,
            // Game Center
            GameCenter,
            MatchOfTheDay,
            AlwaysShowDisplayName,
            RewardInbox,
            // Facebook Connect Incentive
            FacebookConnectIncentive,
            Presence,
            // Daily achievement update
            DailyAchievementUpdate,
            PushNotificationIncentive,
            // Pusher
            Pusher,
            // Clubs
            Clubs,
            // Pusher Achievements
            PusherAchievements,
            // Hermes
            Hermes
        });
    }
}
