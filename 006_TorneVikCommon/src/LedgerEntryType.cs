/*
 * Defines a fixed set of ledger entry kinds as static instances of one serializable class. Each
 * instance pairs a name string with an optional category string and an optional integer. Callers
 * refer to the static fields, but protobuf serialization carries only the three properties, so a
 * deserialized object is a new instance rather than one of the statics. Equals, GetHashCode and
 * the == and != operators therefore compare by the name string alone. A deserialized copy thus
 * matches its static counterpart and works as a dictionary key, while the category and integer
 * play no part in equality.
 */
using System;
using ProtoBuf;
namespace TorneVik.Common {
    /// <summary>
    /// ProtoContract makes protobuf-net serialize only the members tagged ProtoMember, so the
    /// static instances and the nested constants class are never written to the wire; only the
    /// three properties further down are.
    /// </summary>
    [ProtoContract]
    public class LedgerEntryType {
        /// <summary>
        /// Category strings passed as the second constructor argument. An instance's
        /// TitanTransactionType holds one of these constants or null, so every entry built with
        /// Buy, for example, reports the string "buy".
        /// </summary>
        public static class TitanTransactionTypes {
            public const string Incentive = "incentive";
            public const string Buy = "buy";
            public const string Convert = "convert";
            public const string Gift = "gift";
            public const string Earn = "earn";
            public const string Consume = "consume";
            public const string Iap = "iap";
        }

        /// <summary>
        /// Unknown has no category and legacy number 0. Equality only sees its name "Unknown", so
        /// any instance that is deserialized with that name compares equal to this field.
        /// </summary>
        public static readonly LedgerEntryType Unknown =
            new LedgerEntryType("Unknown", null, 0);
        /// <summary>
        /// Each field below follows one pattern: name string, then a category constant or null,
        /// then an optional legacy number. PurchaseCredit, for example, yields InternalValue
        /// "PurchaseCredit", TitanTransactionType "buy" and LegacyValue 1.
        /// </summary>
        public static readonly LedgerEntryType PurchaseCredit =
            new LedgerEntryType("PurchaseCredit", TitanTransactionTypes.Buy, 1);
        /// <summary>
        /// PurchaseDebit shares the category "buy" with PurchaseCredit but has a different name, so
        /// the two compare unequal; the category never decides equality.
        /// </summary>
        public static readonly LedgerEntryType PurchaseDebit =
            new LedgerEntryType("PurchaseDebit", TitanTransactionTypes.Buy, 2);
        public static readonly LedgerEntryType InGameBonus =
            new LedgerEntryType("InGameBonus", TitanTransactionTypes.Earn, 3);
        public static readonly LedgerEntryType InGameUse =
            new LedgerEntryType("InGameUse", TitanTransactionTypes.Consume, 4);
        public static readonly LedgerEntryType IncentivizedInvite =
            new LedgerEntryType("IncentivizedInvite", TitanTransactionTypes.Incentive, 5);
        /// <summary>
        /// Passing null as the category leaves TitanTransactionType null. Code that reads that
        /// property has to handle null for this entry and every other entry built the same way.
        /// </summary>
        public static readonly LedgerEntryType HolidayPromotion =
            new LedgerEntryType("HolidayPromotion", null, 6);
        public static readonly LedgerEntryType CustomerServiceAdmin =
            new LedgerEntryType("CustomerServiceAdmin", null, 7);
        public static readonly LedgerEntryType DataMigration =
            new LedgerEntryType("DataMigration", null, 8);
        public static readonly LedgerEntryType AddressBookInvite =
          new LedgerEntryType("AddressBookInvite", TitanTransactionTypes.Incentive, 9);
        public static readonly LedgerEntryType OfferRedemption =
            new LedgerEntryType("OfferRedemption", TitanTransactionTypes.Incentive, 10);
        public static readonly LedgerEntryType OfferRedemptionRollback =
            new LedgerEntryType("OfferRedemptionRollback", null, 11);
        public static readonly LedgerEntryType V1Purchase =
            new LedgerEntryType("V1Purchase", TitanTransactionTypes.Buy, 12);
        public static readonly LedgerEntryType V2Purchase =
            new LedgerEntryType("V2Purchase", TitanTransactionTypes.Buy, 13);
        public static readonly LedgerEntryType V1RedeemFreeBonusRolls =
            new LedgerEntryType("V1RedeemFreeBonusRolls", null, 14);
        public static readonly LedgerEntryType V1CreditBonusRolls =
            new LedgerEntryType("V1CreditBonusRolls", null, 15);
        public static readonly LedgerEntryType V1DebitBonusRolls =
            new LedgerEntryType("V1DebitBonusRolls", TitanTransactionTypes.Consume, 16);
        /// <summary>
        /// Legacy numbers are not contiguous: no instance here uses 17 to 19, and numbering resumes
        /// at 20. Equality never reads these numbers, so the gaps do not affect comparisons.
        /// </summary>
        public static readonly LedgerEntryType JoinGameIncentive =
            new LedgerEntryType("JoinGameIncentive", TitanTransactionTypes.Incentive, 20);
        public static readonly LedgerEntryType ReferralIncentive =
            new LedgerEntryType("ReferralIncentive", null, 21);
        public static readonly LedgerEntryType ReferredUserFinishedGame =
            new LedgerEntryType("ReferredUserFinishedGame", null, 22);
        public static readonly LedgerEntryType Achievement =
            new LedgerEntryType("Achievement", TitanTransactionTypes.Earn, 23);
        public static readonly LedgerEntryType EndOfGameIncentive =
            new LedgerEntryType("EndOfGameIncentive", TitanTransactionTypes.Earn, 24);
        public static readonly LedgerEntryType IncentivizedGameStart =
            new LedgerEntryType("IncentivizedGameStart", TitanTransactionTypes.Incentive, 25);
        public static readonly LedgerEntryType DailyAchievement =
            new LedgerEntryType("DailyAchievement", TitanTransactionTypes.Earn, 26);
        public static readonly LedgerEntryType SeasonalAchievement =
            new LedgerEntryType("SeasonalAchievement", TitanTransactionTypes.Earn, 27);
        /// <summary>
        /// EventAchievement omits the third argument, so the default parameter leaves LegacyValue
        /// null, even though its neighbours carry 27 and 28.
        /// </summary>
        public static readonly LedgerEntryType EventAchievement =
            new LedgerEntryType("EventAchievement", TitanTransactionTypes.Earn);
        public static readonly LedgerEntryType LevelAchievement =
            new LedgerEntryType("LevelAchievement", TitanTransactionTypes.Earn, 28);
        public static readonly LedgerEntryType TutorialFinishBonus =
            new LedgerEntryType("TutorialFinishBonus", TitanTransactionTypes.Earn, 30);
        /// <summary>
        /// Like EventAchievement, this passes no legacy number, so its LegacyValue is null.
        /// </summary>
        public static readonly LedgerEntryType OnboardingEndGameReward =
            new LedgerEntryType("OnboardingEndGameReward", TitanTransactionTypes.Earn);
        public static readonly LedgerEntryType IncentivizedInviteAppRequest =
            new LedgerEntryType("IncentivizedInviteAppRequest", null, 31);
        public static readonly LedgerEntryType GameOverAward =
            new LedgerEntryType("GameOverAward", TitanTransactionTypes.Earn, 32);
        
        public static readonly LedgerEntryType TutorialFacebookConnectBonus =
            new LedgerEntryType("TutorialFacebookConnectBonus", TitanTransactionTypes.Incentive, 33);
        public static readonly LedgerEntryType FacebookConnectAward =
            new LedgerEntryType("FacebookConnectAward", TitanTransactionTypes.Incentive, 34);

        /// <summary>
        /// Legacy numbers jump from 34 to 40 here and then move in larger steps between groups. The
        /// constructor stores whatever number it is given and does not check it against the other
        /// instances.
        /// </summary>
        public static readonly LedgerEntryType OutageCredit =
            new LedgerEntryType("OutageCredit", null, 40);

        public static readonly LedgerEntryType PromoLaunchTool =
            new LedgerEntryType("PromoLaunchTool", null, 50);

        public static readonly LedgerEntryType IncentivizedVideoWatched =
            new LedgerEntryType("IncentivizedVideoWatched", TitanTransactionTypes.Incentive, 60);
            
        public static readonly LedgerEntryType HotfixSubscriptionBug =
            new LedgerEntryType("HotfixSubscriptionBug", null, 70);
            
        /// <summary>
        /// The two tournament entry fields at 80 and 83 take "consume", the prize fields at 81, 82,
        /// 84 and 85 take "earn", and TournamentSeasonPrize at 86 has no category.
        /// </summary>
        public static readonly LedgerEntryType TournamentEntry =
            new LedgerEntryType("TournamentEntry", TitanTransactionTypes.Consume, 80);

        public static readonly LedgerEntryType TournamentPrize =
            new LedgerEntryType("TournamentPrize", TitanTransactionTypes.Earn, 81);
            
        public static readonly LedgerEntryType TournamentBuddiesListPrize =
            new LedgerEntryType("TournamentBuddiesListPrize", TitanTransactionTypes.Earn, 82);

        public static readonly LedgerEntryType PremiumTournamentEntry =
            new LedgerEntryType("PremiumTournamentEntry", TitanTransactionTypes.Consume, 83);

        public static readonly LedgerEntryType PremiumTournamentPrize =
            new LedgerEntryType("PremiumTournamentPrize", TitanTransactionTypes.Earn, 84);
            
        public static readonly LedgerEntryType PremiumTournamentBuddiesListPrize =
            new LedgerEntryType("PremiumTournamentBuddiesListPrize", TitanTransactionTypes.Earn, 85);
            
        public static readonly LedgerEntryType TournamentSeasonPrize =
            new LedgerEntryType("TournamentSeasonPrize", null, 86);

        public static readonly LedgerEntryType UnlockAchievementWithCoins =
            new LedgerEntryType("UnlockAchievementWithCoins", null, 90);
            
        public static readonly LedgerEntryType IAPCorrection = 
            new LedgerEntryType("IAPCorrection", null, 100);
            
        public static readonly LedgerEntryType SinglePlayerLevelEntryFee =
            new LedgerEntryType("SinglePlayerLevelEntryFee", TitanTransactionTypes.Consume, 110);
            
        public static readonly LedgerEntryType SinglePlayerAward =
            new LedgerEntryType("SinglePlayerAward", TitanTransactionTypes.Earn, 111);

        public static readonly LedgerEntryType InitialCappedInventoryRefil =
            new LedgerEntryType("InitialCappedInventoryRefil", TitanTransactionTypes.Earn, 120);

        /// <summary>
        /// Legacy numbers 131 to 133 all share the category "gift". A rollback and a credit here
        /// can only be told apart by name or legacy number, not by category.
        /// </summary>
        public static readonly LedgerEntryType GiftDebit =
            new LedgerEntryType("GiftDebit", TitanTransactionTypes.Gift, 131);

        public static readonly LedgerEntryType GiftCredit =
            new LedgerEntryType("GiftCredit", TitanTransactionTypes.Gift, 132);

        public static readonly LedgerEntryType GiftDebitRollback =
            new LedgerEntryType("GiftDebitRollback", TitanTransactionTypes.Gift, 133);
            
        public static readonly LedgerEntryType DiceUltimateRandomSkinAward =
            new LedgerEntryType("DiceUltimateRandomSkinAward", null, 140);
            
        public static readonly LedgerEntryType DiceUltimateNoAdsForPaidUsers =
            new LedgerEntryType("DiceUltimateNoAdsForPaidUsers", null, 141);
            
        public static readonly LedgerEntryType IncentivizePhoneNumber =
            new LedgerEntryType("IncentivizePhoneNumber", TitanTransactionTypes.Incentive, 150);
            
        public static readonly LedgerEntryType AcceptAid =
            new LedgerEntryType("AcceptAid", TitanTransactionTypes.Gift, 160);

        public static readonly LedgerEntryType RequestAid =
            new LedgerEntryType("RequestAid", TitanTransactionTypes.Gift, 161);

        public static readonly LedgerEntryType RemoveUnknownScratcher =
            new LedgerEntryType("RemoveUnknownScratcher", null, 170);
            
        /// <summary>
        /// The stored and compared string is exactly "AddKnownScrather". Editing that string would
        /// stop values that were serialized earlier from comparing equal to this field, while
        /// renaming only the C# field would not.
        /// </summary>
        public static readonly LedgerEntryType AddKnownScrather =
            new LedgerEntryType("AddKnownScrather", null, 171);
            
        public static readonly LedgerEntryType ClearAndroidScratchers =
            new LedgerEntryType("ClearAndroidScratchers", null, 172);

        public static readonly LedgerEntryType RetentionBonus =
            new LedgerEntryType("RetentionBonus", TitanTransactionTypes.Earn, 180);

        public static readonly LedgerEntryType CollectibleRewards =
            new LedgerEntryType("CollectibleRewards", null, 190);

        public static readonly LedgerEntryType StatCompetitionPrize =
            new LedgerEntryType("StatCompetitionPrize", TitanTransactionTypes.Earn, 200);

        public static readonly LedgerEntryType Redemption = 
            new LedgerEntryType("Redemption", TitanTransactionTypes.Incentive, 201);
            
        public static readonly LedgerEntryType DiceMasterShowdownPrize =
            new LedgerEntryType("DiceMasterShowdownPrize", TitanTransactionTypes.Earn, 202);
            
        public static readonly LedgerEntryType DiceMasterShowdownSpend =
            new LedgerEntryType("DiceMasterShowdownSpend", TitanTransactionTypes.Consume, 203);
            
        public static readonly LedgerEntryType DiceMasterShowdownInGameUse =
            new LedgerEntryType("DiceMasterShowdownInGameUse", TitanTransactionTypes.Consume, 204);
            
        public static readonly LedgerEntryType DiceMasterShowdownPayAhead =
            new LedgerEntryType("DiceMasterShowdownPayAhead", TitanTransactionTypes.Consume, 205);
            
        public static readonly LedgerEntryType SitAndGoTournamentRetry =
            new LedgerEntryType("SitAndGoTournamentRetry", TitanTransactionTypes.Consume, 209);
            
        public static readonly LedgerEntryType SitAndGoTournamentEntry =
            new LedgerEntryType("SitAndGoTournamentEntry", TitanTransactionTypes.Consume, 210);
            
        public static readonly LedgerEntryType SitAndGoPrize =
            new LedgerEntryType("SitAndGoPrize", TitanTransactionTypes.Earn, 211);
            
        public static readonly LedgerEntryType PhantomGameJoin =
            new LedgerEntryType("PhantomGameJoin", TitanTransactionTypes.Incentive, 212);
            
        public static readonly LedgerEntryType CommunityEventPrize =
            new LedgerEntryType("CommunityEventPrize", TitanTransactionTypes.Earn, 213);
            
        public static readonly LedgerEntryType CommunityEventPvPPrize =
            new LedgerEntryType("CommunityEventPvPPrize", TitanTransactionTypes.Earn, 214);
            
        public static readonly LedgerEntryType RankedPlayAnte =
            new LedgerEntryType("RankedPlayAnte", TitanTransactionTypes.Consume, 220);
            
        public static readonly LedgerEntryType RankedPlayWin =
            new LedgerEntryType("RankedPlayWin", TitanTransactionTypes.Earn, 221);
            
        public static readonly LedgerEntryType RankedPlayLevelPrize =
            new LedgerEntryType("RankedPlayLevelPrize", TitanTransactionTypes.Earn, 222);
            
        public static readonly LedgerEntryType RankedPlayTierPrize =
            new LedgerEntryType("RankedPlayTierPrize", TitanTransactionTypes.Earn, 223);
            
        public static readonly LedgerEntryType RankedPlayGameOverNoSeason =
            new LedgerEntryType("RankedPlayGameOverNoSeason", null, 224);
            
        public static readonly LedgerEntryType DoOver =
            new LedgerEntryType("DoOver", TitanTransactionTypes.Consume, 230);
            
        public static readonly LedgerEntryType IncentivizedDoOverUsage =
            new LedgerEntryType("IncentivizedDoOverUsage", null, 231);
            
        public static readonly LedgerEntryType CreateTeam =
            new LedgerEntryType("CreateTeam", TitanTransactionTypes.Consume, 240);
            
        public static readonly LedgerEntryType TeamPrizeLeaderboardPrize =
            new LedgerEntryType("TeamPrizeLeaderboardPrize", null, 241);
            
        public static readonly LedgerEntryType GachaMechanic =
            new LedgerEntryType("GachaMechanic", TitanTransactionTypes.Earn, 250);
            
        public static readonly LedgerEntryType IncentivizedPlayOnMobile =
            new LedgerEntryType("IncentivizedPlayOnMobile", null, 251);
            
        public static readonly LedgerEntryType DebugMenu =
            new LedgerEntryType("DebugMenu", TitanTransactionTypes.Earn, 260);
            
        public static readonly LedgerEntryType EnergyRecharge =
            new LedgerEntryType("EnergyRecharge", TitanTransactionTypes.Buy, 270);
            
        public static readonly LedgerEntryType GiftBoxPurchase =
            new LedgerEntryType("GiftBoxPurchase", TitanTransactionTypes.Buy, 280);
            
        /// <summary>
        /// Legacy numbering jumps from 280 to 400 here. The last three numbered entries are 400,
        /// 401 and 402.
        /// </summary>
        public static readonly LedgerEntryType BonusRoundAccess =
            new LedgerEntryType("BonusRoundAccess", TitanTransactionTypes.Consume, 400);
            
        public static readonly LedgerEntryType BonusRoundReplay =
            new LedgerEntryType("BonusRoundReplay", TitanTransactionTypes.Consume, 401);
            
        public static readonly LedgerEntryType EndGameReward =
            new LedgerEntryType("EndGameReward", TitanTransactionTypes.Earn, 402);
            
        /// <summary>
        /// From here to the end of the list, every instance passes only two arguments, so
        /// LegacyValue is null for all of them. DmsSeasonPrize also has no category, so only its
        /// name identifies it.
        /// </summary>
        public static readonly LedgerEntryType DmsSeasonPrize =
            new LedgerEntryType("DmsSeasonPrize", null);
            
        public static readonly LedgerEntryType DiceMasterShowdownDynamicPrize = 
            new LedgerEntryType("DiceMasterShowdownDynamicPrize", TitanTransactionTypes.Earn);
            
        public static readonly LedgerEntryType PrizeBoxReward =
            new LedgerEntryType("PrizeBoxReward", TitanTransactionTypes.Earn);

        public static readonly LedgerEntryType ClaimPrizeBox =
            new LedgerEntryType("ClaimPrizeBox", TitanTransactionTypes.Consume);

        public static readonly LedgerEntryType GiftingGameReward =
            new LedgerEntryType("GiftingGameReward", TitanTransactionTypes.Gift);

        public static readonly LedgerEntryType GiftingGameDebit =
            new LedgerEntryType("GiftingGameDebit", TitanTransactionTypes.Gift);
            
        public static readonly LedgerEntryType GiftingGameRefund =
            new LedgerEntryType("GiftingGameRefund", TitanTransactionTypes.Gift);

        public static readonly LedgerEntryType WeeklyChallengeReward =
            new LedgerEntryType("WeeklyChallengeReward", TitanTransactionTypes.Earn);

        public static readonly LedgerEntryType PushNotificationIncentive =
            new LedgerEntryType("PushNotificationIncentive", TitanTransactionTypes.Earn);
        
        /// <summary>
        /// The field is PvPWageringChallenge but its stored name is "WagerPlaced". Equality,
        /// hashing and the serialized form all use the string, so any lookup by name must use
        /// "WagerPlaced".
        /// </summary>
        public static readonly LedgerEntryType PvPWageringChallenge =
            new LedgerEntryType("WagerPlaced", TitanTransactionTypes.Consume);
        
        public static readonly LedgerEntryType PvPWageringAcceptChallenge =
            new LedgerEntryType("WagerAccepted", TitanTransactionTypes.Consume);

        /// <summary>
        /// Stored name "WagerRejected" with the category "earn". The C# field name appears nowhere
        /// in the data.
        /// </summary>
        public static readonly LedgerEntryType PvPWageringRefund =
            new LedgerEntryType("WagerRejected", TitanTransactionTypes.Earn);
        
        /// <summary>
        /// Stored name "WagerWon". As with the other wagering fields, the string and the field name
        /// differ.
        /// </summary>
        public static readonly LedgerEntryType PvPWageringGameEndPayout =
            new LedgerEntryType("WagerWon", TitanTransactionTypes.Earn);
            
        public static readonly LedgerEntryType BossChallengeRetry =
            new LedgerEntryType("BossChallengeRetry", TitanTransactionTypes.Consume);

        public static readonly LedgerEntryType BossChallengeReward =
            new LedgerEntryType("BossChallengeReward", TitanTransactionTypes.Earn);

        public static readonly LedgerEntryType BossChallengeInGameUse =
            new LedgerEntryType("BossChallengeInGameUse", TitanTransactionTypes.Consume);

        public static readonly LedgerEntryType LuckyDiceReward =
            new LedgerEntryType("LuckyDiceReward", TitanTransactionTypes.Earn);
            
        public static readonly LedgerEntryType RemoveLegacyScratcher =
            new LedgerEntryType("RemoveLegacyScratcher", TitanTransactionTypes.Consume);

        public static readonly LedgerEntryType RedeemLegacyScratcher =
            new LedgerEntryType("RedeemLegacyScratcher", TitanTransactionTypes.Earn);

        public static readonly LedgerEntryType RedeemScratcher =
            new LedgerEntryType("RedeemScratcher", TitanTransactionTypes.Consume);

        public static readonly LedgerEntryType TreeClimbFixedReward =
            new LedgerEntryType("TreeClimbFixedReward", TitanTransactionTypes.Earn);

        public static readonly LedgerEntryType TreeClimbTimedReward =
            new LedgerEntryType("TreeClimbTimedReward", TitanTransactionTypes.Earn);

        public static readonly LedgerEntryType TreeClimbPayAhead =
            new LedgerEntryType("TreeClimbPayAhead", TitanTransactionTypes.Consume);

        /// <summary>
        /// TreeClimbPayAheadRefund takes the category "gift", while TreeClimbPayAhead takes
        /// "consume". Grouping entries by category therefore puts these two in different groups.
        /// </summary>
        public static readonly LedgerEntryType TreeClimbPayAheadRefund =
            new LedgerEntryType("TreeClimbPayAheadRefund", TitanTransactionTypes.Gift);

        public static readonly LedgerEntryType TreeClimbCompletion =
            new LedgerEntryType("TreeClimbCompletion", TitanTransactionTypes.Earn);

        public static readonly LedgerEntryType TreeClimbGame =
            new LedgerEntryType("TreeClimbGame", TitanTransactionTypes.Earn);
        
        public static readonly LedgerEntryType Subscription =
            new LedgerEntryType("Subscription", TitanTransactionTypes.Buy);
        
        public static readonly LedgerEntryType ClubCreation =
            new LedgerEntryType("ClubCreation", TitanTransactionTypes.Buy);
            
        public static readonly LedgerEntryType ClubImage =
            new LedgerEntryType("ClubImage", TitanTransactionTypes.Buy);
            
        public static readonly LedgerEntryType ClubPerk = 
            new LedgerEntryType("ClubPerk", TitanTransactionTypes.Gift);
            
        /// <summary>
        /// The field is ClubLeveledUp but the stored and compared name is "ClubLevelUpAward".
        /// </summary>
        public static readonly LedgerEntryType ClubLeveledUp =
            new LedgerEntryType("ClubLevelUpAward", TitanTransactionTypes.Earn);

        public static readonly LedgerEntryType HermesCreditCommodity =
            new LedgerEntryType("HermesCreditCommodity", TitanTransactionTypes.Gift);
        public static readonly LedgerEntryType ProgressionLevelUp =
            new LedgerEntryType("ProgressionLevelUp", TitanTransactionTypes.Earn);

        /// <summary>
        /// Wire tag 1. This string alone drives Equals, GetHashCode and ==. Because the setter is
        /// public, changing it after the instance is stored in a HashSet or Dictionary leaves the
        /// instance under its old hash, where lookups no longer find it.
        /// </summary>
        [ProtoMember(1)] public string InternalValue { get; set; }
        /// <summary>
        /// Wire tag 2. Holds one of the TitanTransactionTypes constants or null, and has no bearing
        /// on equality.
        /// </summary>
        [ProtoMember(2)] public string TitanTransactionType { get; set; }
        /// <summary>
        /// Wire tag 3. It is nullable, so entries declared without a legacy number keep null here
        /// instead of a made-up zero, which stays distinct from Unknown's explicit 0.
        /// </summary>
        [ProtoMember(3)] public int? LegacyValue { get; set; }
        /// <summary>
        /// protobuf-net uses this to create an empty object before it fills in the tagged
        /// properties. The Obsolete flag is false, so using the constructor only gives a warning
        /// that points code to the three-argument constructor. Objects built here start with all
        /// three properties null.
        /// </summary>
        [Obsolete("For serializer use only", false)] public LedgerEntryType() { }

        /// <summary>
        /// Assigns the three values as given, with no checks. A null internalValue is accepted and
        /// produces an instance that equals any other instance with a null name.
        /// </summary>
        public LedgerEntryType(string internalValue, string titanTransactionType, int? legacyValue=null) {
            InternalValue = internalValue;
            TitanTransactionType = titanTransactionType;
            LegacyValue = legacyValue;
        }

        /// <summary>
        /// The as cast turns a null or non-LedgerEntryType argument into a false result instead of
        /// an exception. Casting to Object forces a plain reference null test instead of calling
        /// the overloaded operator. For non-null inputs the result matches operator ==, so
        /// collections and == agree.
        /// </summary>
        public override bool Equals(Object obj) {
            var p = obj as LedgerEntryType;
            if ((Object)p == null) {
                return false;
            }
            return InternalValue == p.InternalValue;
        }

        /// <summary>
        /// Typed overload chosen when the argument's static type is LedgerEntryType. It skips the
        /// as conversion but applies the same null check and name comparison as the Object version.
        /// </summary>
        public bool Equals(LedgerEntryType p) {
            if ((Object)p == null) {
                return false;
            }
            return InternalValue == p.InternalValue;
        }

        /// <summary>
        /// Hashes only the name, which keeps it consistent with Equals. A null name hashes to -1,
        /// so instances with null names are equal and also share a hash. A deserialized
        /// "GiftCredit" and the static GiftCredit hash alike because they hash the same string.
        /// </summary>
        public override int GetHashCode() {
            return InternalValue == null ? -1 : InternalValue.GetHashCode();
        }

        /// <summary>
        /// The reference check comes first. It returns true when both sides are null or both refer
        /// to the same instance. The casts to Object are required, because writing left == right
        /// here would call this operator again and recurse without end.
        /// </summary>
        public static bool operator ==(LedgerEntryType left, LedgerEntryType right) {
            if ((Object)left == (Object)right) {
                return true;
            }

            // If exactly one side is null the result is false. Past this point both sides are
            // non-null, so reading InternalValue cannot throw.
            if ((Object)left == null || (Object)right == null) {
                return false;
            }
            // String equality is ordinal and case-sensitive, so a deserialized name "giftcredit"
            // would not match GiftCredit. Two instances with different categories but the same
            // name compare equal.
            return left.InternalValue == right.InternalValue;
        }

        /// <summary>
        /// Defined as the negation of == so the two operators can never disagree. C# requires ==
        /// and != to be overloaded as a pair.
        /// </summary>
        public static bool operator !=(LedgerEntryType left, LedgerEntryType right) {
            return !(left == right);
        }
    }

}
