/*
 * Defines a fixed set of named reference kinds as static instances, each holding a string value,
 * an optional Titan game type and an optional integer legacy value, all three serialized by
 * protobuf. Callers use the static fields. The public parameterless constructor is there for the
 * serializer, while the protected constructor and factory let derived types build further
 * instances. The class defines no equality members, so two instances with the same values still
 * compare by reference.
 */
using ProtoBuf;

namespace TorneVik.Common
{
    [ProtoContract]
    public class ReferenceType
    {
        /// <summary>
        /// Marked obsolete without error, so protobuf can still construct instances before it sets
        /// the three properties, while other callers get a compiler warning.
        /// </summary>
        [System.Obsolete("For serializer use only", false)]
        public ReferenceType() { }

        [ProtoMember(1)]
        public string InternalValue { get; set; }
        [ProtoMember(2)]
        public string TitanGameType { get; set; }
        [ProtoMember(3)]
        public int? LegacyValue { get; set; }
        /// <summary>
        /// The optional parameters let an entry omit the Titan game type and the legacy value,
        /// which then stay null.
        /// </summary>
        protected ReferenceType(string internalValue, string titanGameType = null, int? legacyValue = null)
        {
            InternalValue = internalValue;
            TitanGameType = titanGameType;
            LegacyValue = legacyValue;
        }



        /// <summary>
        /// Lets derived classes create a base ReferenceType, not an instance of their own type,
        /// through the protected constructor.
        /// </summary>
        protected static ReferenceType CreateReferenceType(string internalValue, string titanGameType = null, int? legacyValue = null)
        {
            return new ReferenceType(internalValue, titanGameType, legacyValue);
        }

        /// <summary>
        /// The entries from Game to TournamentSeason carry legacy values 0 to 20, one per entry
        /// with no gaps; only some also have a Titan game type, such as Game with pvp.
        /// </summary>
        public static readonly ReferenceType Game = new ReferenceType("Game", "pvp", 0);
        public static readonly ReferenceType Invite = new ReferenceType("Invite", null, 1);
        public static readonly ReferenceType Offer = new ReferenceType("Offer", null, 2);
        public static readonly ReferenceType AchievementSet = new ReferenceType("AchievementSet", null, 3);
        public static readonly ReferenceType OfferwallConversion = new ReferenceType("OfferwallConversion", null, 4);
        public static readonly ReferenceType User = new ReferenceType("User", null, 5);
        public static readonly ReferenceType PromoLaunch = new ReferenceType("PromoLaunch", null, 6);
        public static readonly ReferenceType Tournament = new ReferenceType("Tournament", "tournament", 7);
        public static readonly ReferenceType AchievementV4 = new ReferenceType("AchievementV4", null, 8);
        public static readonly ReferenceType SinglePlayerLevel = new ReferenceType("SinglePlayerLevel", null, 9);
        public static readonly ReferenceType Gift = new ReferenceType("Gift", null, 10);
        public static readonly ReferenceType CommoditySetExchange = new ReferenceType("CommoditySetExchange", null, 11);
        public static readonly ReferenceType StatSeason = new ReferenceType("StatSeason", null, 12);
        public static readonly ReferenceType SitAndGo = new ReferenceType("SitAndGo", "fast_play", 13);
        public static readonly ReferenceType CommunityEvent = new ReferenceType("CommunityEvent", null, 14);
        public static readonly ReferenceType Tower = new ReferenceType("Tower", "dms", 15);
        public static readonly ReferenceType RankedPlaySeason = new ReferenceType("RankedPlaySeason", "ranked_match", 16);
        public static readonly ReferenceType Team = new ReferenceType("Team", null, 17);
        public static readonly ReferenceType TeamPrizeLeaderboard = new ReferenceType("TeamPrizeLeaderboard", null, 18);
        public static readonly ReferenceType GiftBox = new ReferenceType("GiftBox", null, 19);
        public static readonly ReferenceType TournamentSeason = new ReferenceType("TournamentSeason", null, 20);

        /// <summary>
        /// The entries from here on have no legacy value; DmsSeason passes only its string, so both
        /// other fields are null.
        /// </summary>
        public static readonly ReferenceType DmsSeason = new ReferenceType("DmsSeason");
        public static readonly ReferenceType RankedPlaySeasonV2 = new ReferenceType("RankedPlaySeasonV2");
        public static readonly ReferenceType StoreListingName = new ReferenceType("StoreListingName");
        /// <summary>
        /// Passing null for the legacy value explicitly gives the same result as omitting it, as
        /// PrizeBox shows with both fields null.
        /// </summary>
        public static readonly ReferenceType PvPWageringTier = new ReferenceType("PvPWageringTier", "wager", null);
        public static readonly ReferenceType PrizeBox = new ReferenceType("PrizeBox", null, null);
        public static readonly ReferenceType BossChallenge = new ReferenceType("BossChallenge");
        public static readonly ReferenceType TreeClimb = new ReferenceType("TreeClimb", "tree_climb", null);
        public static readonly ReferenceType Maze = new ReferenceType("Maze", "maze", null);
        public static readonly ReferenceType SubscriptionId = new ReferenceType("SubscriptionId");
        public static readonly ReferenceType BuffId = new ReferenceType("BuffId");
        public static readonly ReferenceType ClubId = new ReferenceType("ClubId");
        public static readonly ReferenceType Scratcher = new ReferenceType("Scratcher");
        public static readonly ReferenceType Hermes = new ReferenceType("Hermes");
        public static readonly ReferenceType Progression = new ReferenceType("Progression");
    }
}
