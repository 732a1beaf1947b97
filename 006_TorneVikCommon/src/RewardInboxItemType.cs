/*
 * The first block numbers reward inbox item kinds 0 to 25 explicitly, and the later block reuses
 * each of those numbers with two or three more names. LeagueReward alone holds 26. Names on one
 * value compare equal, and Enum.ToString may return any of them. A C# switch cannot list two of
 * them as separate case labels, because the compiler rejects duplicate case values.
 */
using System;
using ProtoBuf;

namespace TorneVik.Common
{
    [ProtoContract]
    public enum RewardInboxItemType 
    { 
        /// <summary>
        /// Unknown is 0, the default value, and RewardInboxItemTypeNone and UnknownRewardType share
        /// it.
        /// </summary>
        [ProtoEnum]
        Unknown =0,

        /// <summary>
        /// RegularTournament holds 1, like Personal, AndroidPurchaseRoyaleRewardType and
        /// RewardInboxItemTypeCoins, so a test for this member also matches those names.
        /// </summary>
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

        /// <summary>
        /// RankedPlay is 8, and three later names also equal it, including PantheonEliteBuy.
        /// </summary>
        [ProtoEnum]
        RankedPlay = 8,

        [ProtoEnum]
        DoOver = 9,

        [ProtoEnum]
        TeamPrizeLeaderboard = 10,

        [ProtoEnum]
        TournamentSeason = 11,

        /// <summary>
        /// EndGameReward keeps 12, while EndGameRewardV2 below takes 25, so the two never compare
        /// equal.
        /// </summary>
        [ProtoEnum]
        EndGameReward = 12,

        [ProtoEnum]
        Offerwall = 13,

        [ProtoEnum]
        DmsSeason = 14,

        /// <summary>
        /// Obsolete with true makes every reference by name a compile error, yet 15 remains a
        /// member value. BingoReward, DrawLoserReward and RewardInboxItemTypeTarget also hold 15,
        /// so compiled code can still produce or match that number through them.
        /// </summary>
        [Obsolete("no longer valid, but necessary because some records exist in dynamo", true)]
        [ProtoEnum]
        RankedPlaySeason = 15,

        /// <summary>
        /// The same holds for 16: AppleStoreKitRewards, PersonalizedPromotionReward and
        /// RewardInboxItemTypeVirtualGoodPack share it and still compile.
        /// </summary>
        [Obsolete("no longer valid, but necessary because some records exist in dynamo",true)]
        [ProtoEnum]
        RankedPlayGamePayout = 16,

        /// <summary>
        /// 17 is likewise reachable through AmazonRewards, PersonalizedBingoCampaignReward and
        /// RewardInboxItemTypeCardBack.
        /// </summary>
        [Obsolete("no longer valid, but necessary because some records exist in dynamo",true)]
        [ProtoEnum]
        RankedPlayTierPrize = 17,

        /// <summary>
        /// Numbering resumes at 18, right after the obsolete run from 15 to 17.
        /// </summary>
        [ProtoEnum]
        PvPWageringGameEndPayout = 18,

        [ProtoEnum]
        PvPWageringRefund = 19,

        [ProtoEnum]
        ClubLeveledUp = 20,

        /// <summary>
        /// StorePurchaseTeamBonus is 21, the same as ValentinesBingo and two other later names.
        /// </summary>
        [ProtoEnum]
        StorePurchaseTeamBonus = 21,
        
        [ProtoEnum]
        ClubTierCompleted = 22,

        [ProtoEnum]
        JoinRequestStatusChanged = 23,

        [ProtoEnum]
        UserRemovedFromClub = 24,
        /// <summary>
        /// EndGameRewardV2 is 25, the last number of the first block, and three later names share
        /// it.
        /// </summary>
        [ProtoEnum]
        EndGameRewardV2 = 25,

        /// <summary>
        /// Members the protobuf model (002) writes. Each has the number the model writes for it,
        /// or the next free number where a member that the same writer maps otherwise holds it.
        /// </summary>
        [ProtoEnum]
        RewardInboxItemTypeNone = 0,

        /// <summary>
        /// UnknownRewardType is a second spelling of 0 beside Unknown, so both match an unset
        /// value.
        /// </summary>
        [ProtoEnum]
        UnknownRewardType = 0,

        [ProtoEnum]
        AndroidPurchaseRoyaleRewardType = 1,

        [ProtoEnum]
        Personal = 1,

        [ProtoEnum]
        RewardInboxItemTypeCoins = 1,

        [ProtoEnum]
        AppStoreRewards = 2,

        [ProtoEnum]
        RewardInboxItemTypePoints = 2,

        [ProtoEnum]
        Roster = 2,

        [ProtoEnum]
        ConsumablesRewardType = 3,

        [ProtoEnum]
        FreeGift = 3,

        [ProtoEnum]
        RewardInboxItemTypeTokens = 3,

        [ProtoEnum]
        GameChallengeForPlayerStatusRewards = 4,

        [ProtoEnum]
        RewardInboxItemTypeMulti = 4,

        [ProtoEnum]
        SaleGift = 4,

        /// <summary>
        /// Dlc holds 5, the value of SpecialEvent.
        /// </summary>
        [ProtoEnum]
        Dlc = 5,

        [ProtoEnum]
        GameChallengeForChallengeStatusRewards = 5,

        [ProtoEnum]
        RewardInboxItemTypeBooster = 5,

        [ProtoEnum]
        GameChallengeViralRewards = 6,

        [ProtoEnum]
        PlayForKeeps = 6,

        [ProtoEnum]
        RewardInboxItemTypeElements = 6,

        [ProtoEnum]
        PurchasedPowerupsRewardType = 7,

        [ProtoEnum]
        RewardInboxItemTypeMegaBooster = 7,

        [ProtoEnum]
        SalesRep = 7,

        [ProtoEnum]
        AdminAndroidAutoCompleteRewardsType = 8,

        [ProtoEnum]
        PantheonEliteBuy = 8,

        [ProtoEnum]
        RewardInboxItemTypePrizePoints = 8,

        [ProtoEnum]
        LevelUpPowerUpReward = 9,

        [ProtoEnum]
        PantheonEliteFamily = 9,

        [ProtoEnum]
        RewardInboxItemTypePot = 9,

        [ProtoEnum]
        FreeGiftEvent = 10,

        [ProtoEnum]
        LevelUpCurrencyReward = 10,

        [ProtoEnum]
        RewardInboxItemTypeBojColumn = 10,

        /// <summary>
        /// GachaPayoutItem is 11, equal to TournamentSeason; GachaPayoutCurrency below is 12, equal
        /// to EndGameReward.
        /// </summary>
        [ProtoEnum]
        GachaPayoutItem = 11,

        [ProtoEnum]
        RewardInboxItemTypeBojRow = 11,

        [ProtoEnum]
        WinBackOfferRewardType = 11,

        [ProtoEnum]
        GachaPayoutCurrency = 12,

        [ProtoEnum]
        RewardInboxItemTypeBojDiagonal = 12,

        [ProtoEnum]
        WinBackOfferRewardAcknowledgeType = 12,

        [ProtoEnum]
        LeaguePlayOffWon = 13,

        [ProtoEnum]
        LootDropRewardType = 13,

        [ProtoEnum]
        RewardInboxItemTypeAskAFriend = 13,

        [ProtoEnum]
        JourneyRewards = 14,

        [ProtoEnum]
        ResetCurrencyRewardType = 14,

        [ProtoEnum]
        RewardInboxItemTypeFillInTheBlank = 14,

        [ProtoEnum]
        BingoReward = 15,

        [ProtoEnum]
        DrawLoserReward = 15,

        [ProtoEnum]
        RewardInboxItemTypeTarget = 15,

        [ProtoEnum]
        AppleStoreKitRewards = 16,

        [ProtoEnum]
        PersonalizedPromotionReward = 16,

        [ProtoEnum]
        RewardInboxItemTypeVirtualGoodPack = 16,

        [ProtoEnum]
        AmazonRewards = 17,

        [ProtoEnum]
        PersonalizedBingoCampaignReward = 17,

        [ProtoEnum]
        RewardInboxItemTypeCardBack = 17,

        /// <summary>
        /// BonusWheelRewards is 18, the value of PvPWageringGameEndPayout.
        /// </summary>
        [ProtoEnum]
        BonusWheelRewards = 18,

        [ProtoEnum]
        QuestReward = 18,

        [ProtoEnum]
        RewardInboxItemTypeExperience = 18,

        [ProtoEnum]
        AdminStoreKitAutoCompleteRewardsType = 19,

        [ProtoEnum]
        RewardInboxItemTypeCoinsBonusPurchase = 19,

        [ProtoEnum]
        AppleReceiptRewards = 20,

        [ProtoEnum]
        CasinoSlots = 20,

        [ProtoEnum]
        RewardInboxItemTypePointsBonusPurchase = 20,

        [ProtoEnum]
        AmazonReceiptRewards = 21,

        [ProtoEnum]
        RewardInboxItemTypeVirtualGoodBonus = 21,

        [ProtoEnum]
        ValentinesBingo = 21,

        [ProtoEnum]
        AdminAmazonAutoCompleteRewardsType = 22,

        [ProtoEnum]
        RewardInboxItemTypeCoinsBonusPurchaseVIP = 22,

        [ProtoEnum]
        SaleRepBonus = 22,

        /// <summary>
        /// LeagueSupercharger is 23 and equals JoinRequestStatusChanged, which is unrelated to
        /// LeagueReward at 26.
        /// </summary>
        [ProtoEnum]
        LeagueSupercharger = 23,

        [ProtoEnum]
        PropertyLevelUp = 23,

        [ProtoEnum]
        RewardInboxItemTypePointsBonusPurchaseVIP = 23,

        [ProtoEnum]
        CrosssellReward = 24,

        [ProtoEnum]
        RewardInboxItemTypeCardPackedCoinsAndPoints = 24,

        [ProtoEnum]
        AvatarReward = 25,

        [ProtoEnum]
        PackReward = 25,

        [ProtoEnum]
        RewardInboxItemTypeBetSlip = 25,

        /// <summary>
        /// LeagueReward is the only member at 26 and the highest value in the enum.
        /// </summary>
        [ProtoEnum]
        LeagueReward = 26
    }
}
