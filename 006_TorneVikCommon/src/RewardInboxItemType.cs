using System;
using ProtoBuf;

namespace TorneVik.Common
{
    [ProtoContract]
    public enum RewardInboxItemType 
    { 
        [ProtoEnum]
        Unknown =0,

        [ProtoEnum]
        RegularTournament =1,

        [ProtoEnum]
        PremiumTournament =2,

        [ProtoEnum]
        StatCompetition =3,

        [ProtoEnum]
        CustomerService = 4,

        [ProtoEnum]
        SpecialEvent = 5,

        [ProtoEnum]
        SitAndGo = 6,

        [ProtoEnum]
        CommunityEvent = 7,

        [ProtoEnum]
        RankedPlay = 8,

        [ProtoEnum]
        DoOver = 9,

        [ProtoEnum]
        TeamPrizeLeaderboard = 10,

        [ProtoEnum]
        TournamentSeason = 11,

        [ProtoEnum]
        EndGameReward = 12,

        [ProtoEnum]
        Offerwall = 13,

        [ProtoEnum]
        DmsSeason = 14,

        /// <summary>
        /// Values 15 to 17 stay defined only because stored records in dynamo use them; error-level
        /// obsolete stops new code from producing them while keeping deserialization of old data.
        /// </summary>
        [Obsolete("no longer valid, but necessary because some records exist in dynamo", true)]
        [ProtoEnum]
        RankedPlaySeason = 15,

        [Obsolete("no longer valid, but necessary because some records exist in dynamo",true)]
        [ProtoEnum]
        RankedPlayGamePayout = 16,

        [Obsolete("no longer valid, but necessary because some records exist in dynamo",true)]
        [ProtoEnum]
        RankedPlayTierPrize = 17,

        /// <summary>
        /// Numbering resumes at 18 after the retired slots, so 15 to 17 must never be reused for a
        /// new meaning.
        /// </summary>
        [ProtoEnum]
        PvPWageringGameEndPayout = 18,

        [ProtoEnum]
        PvPWageringRefund = 19,

        [ProtoEnum]
        ClubLeveledUp = 20,

        [ProtoEnum]
        StorePurchaseTeamBonus = 21,
        
        [ProtoEnum]
        ClubTierCompleted = 22,

        [ProtoEnum]
        JoinRequestStatusChanged = 23,

        [ProtoEnum]
        UserRemovedFromClub = 24,
        /// <summary>
        /// Next new type would take 26; always append rather than reuse a number, since stored
        /// inbox items keep their numeric type.
        /// </summary>
        [ProtoEnum]
        EndGameRewardV2 = 25
    }
}
