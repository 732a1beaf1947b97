/*
 * String constants naming the general kinds of club newsfeed item. Each value is spelled exactly
 * like its field name, so a stored text such as "MemberJoin" matches its constant only by exact,
 * case-sensitive comparison.
 */
namespace TorneVik.Common.Modules.ClubNewsfeed
{
    public static class GeneralClubNewsfeedItemTypes
    {
        public const string Unknown = "Unknown";
        public const string ClubInfoUpdated = "ClubInfoUpdated";
        public const string MemberJoin = "MemberJoin";
        public const string MemberLeave = "MemberLeave";
        public const string MemberKick = "MemberKick";
        public const string MemberPromotion = "MemberPromotion";
        public const string MemberDemotion = "MemberDemotion";
        public const string ClubLevelUp = "ClubLevelUp";
    }
}
