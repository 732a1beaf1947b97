/*
 * Fills the table that the Serializers protobuf-net TypeModel uses to turn a System.Type into an
 * integer key. The static constructor makes 522 Add calls that map each listed type to the numbers
 * 0 through 521 in order. GetKeyImpl, in the other part of the partial class, reads the table with
 * TryGetValue and returns -1 for any type that was not added. Lookups match the exact Type, so a
 * closed generic such as Response<X>, List<X> or KeyValuePair<K,V> is an entry separate from X.
 * The table is written only while the static constructor runs and is only read afterwards.
 */
using System.Collections.Generic;
using System.Net;
using ProtoBuf;
using ProtoBuf.Meta;
using TorneVik.Common;
namespace Pantheon.Client
{
    public sealed partial class Serializers : TypeModel
    {
        /// <summary>
        /// The runtime runs this once, before the first Serializers instance is created or any
        /// static member is used, so GetKeyImpl never sees a partly filled table. If an Add throws,
        /// for example on a Type listed twice, the exception surfaces as a
        /// TypeInitializationException. Every later use of the class then fails the same way
        /// instead of running with missing keys.
        /// </summary>
        static Serializers()
        {
            // The capacity 522 matches the Add calls below, whose keys run from 0 to 521 (521 + 1
            // = 522), so the dictionary takes every entry without resizing. System.Type is written
            // in full because this file has no using System directive. An entry added without
            // raising the capacity still works; the dictionary simply grows once.
            knownTypes = new Dictionary<System.Type, int>(522);
            // Key 0 is an ordinary key: only -1 means unknown in GetKeyImpl, so every key here
            // must be zero or above. A new type goes at the end with the next number, which is 522
            // after this list, because moving an existing type to another number changes what
            // GetKeyImpl returns for it.
            knownTypes.Add(typeof(FacebookError), 0);
            // This is the only entry from the TorneVik.Dice.Common namespace. Its full name is
            // written out so it does not clash with a same-named type among the usings.
            knownTypes.Add(typeof(TorneVik.Dice.Common.AchievementReadyEvent), 1);
            // Dictionary.Add refuses a Type that is already present but accepts a number that is
            // already in use, so nothing here checks that the keys differ. If two Add calls shared
            // a number, GetKeyImpl would return it for both types. Distinct keys depend on each
            // number being written once, as the unbroken run from 0 to 521 does now.
            knownTypes.Add(typeof(ClientEffect), 2);
            knownTypes.Add(typeof(ClientVersion), 3);
            knownTypes.Add(typeof(ClubEvent), 4);
            knownTypes.Add(typeof(RawServerEvent), 5);
            knownTypes.Add(typeof(ServerEvent), 6);
            knownTypes.Add(typeof(Error), 7);
            knownTypes.Add(typeof(FeatureManifestResponse), 8);
            // From here on, a payload type is often followed at once by its Response<T> wrapper:
            // FeatureManifestResponse gets 8 and Response<FeatureManifestResponse> gets 9. The
            // wrapper is its own closed generic Type, so registering the payload alone would leave
            // GetKeyImpl returning -1 for the wrapper.
            knownTypes.Add(typeof(Response<FeatureManifestResponse>), 9);
            knownTypes.Add(typeof(Achievement), 10);
            knownTypes.Add(typeof(AchievementCompleteRequest), 11);
            knownTypes.Add(typeof(AchievementDto), 12);
            // A bare List<T> has a key only where it is listed.
            // GetKeyImpl(typeof(List<AchievementDto>)) returns 13, but a list of any element type
            // not listed on its own gets -1.
            knownTypes.Add(typeof(List<AchievementDto>), 13);
            knownTypes.Add(typeof(AchievementGetResponse), 14);
            knownTypes.Add(typeof(Response<AchievementGetResponse>), 15);
            knownTypes.Add(typeof(AchievementIncrementMode), 16);
            knownTypes.Add(typeof(AchievementManifestResponse), 17);
            knownTypes.Add(typeof(Response<AchievementManifestResponse>), 18);
            // The V2 manifest and its wrapper take 19 and 20, apart from the 17 and 18 of the
            // unsuffixed manifest; the four are distinct Types and none of them shares a key.
            knownTypes.Add(typeof(AchievementManifestResponseV2), 19);
            knownTypes.Add(typeof(Response<AchievementManifestResponseV2>), 20);
            knownTypes.Add(typeof(AchievementProgressDto), 21);
            knownTypes.Add(typeof(AchievementProgressResponse), 22);
            knownTypes.Add(typeof(Response<AchievementProgressResponse>), 23);
            knownTypes.Add(typeof(AchievementReward), 24);
            knownTypes.Add(typeof(AchievementRewardType), 25);
            knownTypes.Add(typeof(AchievementScope), 26);
            knownTypes.Add(typeof(AchievementsProgressEvent), 27);
            knownTypes.Add(typeof(AchievementsReadyToCompleteEvent), 28);
            knownTypes.Add(typeof(AchievementStatus), 29);
            knownTypes.Add(typeof(AchievementTrackingMethod), 30);
            knownTypes.Add(typeof(AchievementType), 31);
            knownTypes.Add(typeof(AchievementUpdateRequest), 32);
            knownTypes.Add(typeof(AchievementWithProgress), 33);
            knownTypes.Add(typeof(DailyAchievementReward), 34);
            knownTypes.Add(typeof(LevelUpEvent), 35);
            knownTypes.Add(typeof(UserAchievementsV4Dto), 36);
            knownTypes.Add(typeof(XpChangedEvent), 37);
            knownTypes.Add(typeof(PusherAuthRequest), 38);
            knownTypes.Add(typeof(PusherAuthResponse), 39);
            knownTypes.Add(typeof(Response<PusherAuthResponse>), 40);
            knownTypes.Add(typeof(AutoLoginMatchedUserDto), 41);
            knownTypes.Add(typeof(AutoLoginResponse), 42);
            knownTypes.Add(typeof(Response<AutoLoginResponse>), 43);
            knownTypes.Add(typeof(GameCenterAuthRequest), 44);
            // SsoType has key 45 on its own and also appears as the key type of two pair types, at
            // 491 and 492. Registering it does not register those pairs, which are listed
            // separately further down.
            knownTypes.Add(typeof(SsoType), 45);
            knownTypes.Add(typeof(UserCreateRequest), 46);
            knownTypes.Add(typeof(UserLoginRequest), 47);
            knownTypes.Add(typeof(UserLoginResponse), 48);
            knownTypes.Add(typeof(Response<UserLoginResponse>), 49);
            knownTypes.Add(typeof(BatchedRequest), 50);
            knownTypes.Add(typeof(BatchedResponse), 51);
            knownTypes.Add(typeof(HeartbeatResponse), 52);
            knownTypes.Add(typeof(Response<HeartbeatResponse>), 53);
            knownTypes.Add(typeof(HttpMethod), 54);
            // The non-generic Response is a different Type from every Response<T>, so it needs
            // this entry of its own. GetKeyImpl returns 55 only for exactly typeof(Response), and
            // no closed Response<T> falls back to it.
            knownTypes.Add(typeof(Response), 55);
            knownTypes.Add(typeof(ContentItem), 56);
            knownTypes.Add(typeof(FidelityType), 57);
            knownTypes.Add(typeof(FormFactor), 58);
            knownTypes.Add(typeof(GetContentResponse), 59);
            knownTypes.Add(typeof(Response<GetContentResponse>), 60);
            knownTypes.Add(typeof(ServerTestEvent), 61);
            knownTypes.Add(typeof(BuildType), 62);
            knownTypes.Add(typeof(ClientUpdate), 63);
            knownTypes.Add(typeof(GeoLocation), 64);
            knownTypes.Add(typeof(OpenRequest), 65);
            knownTypes.Add(typeof(OpenResponse), 66);
            knownTypes.Add(typeof(Response<OpenResponse>), 67);
            knownTypes.Add(typeof(Platform), 68);
            knownTypes.Add(typeof(PlatformStore), 69);
            knownTypes.Add(typeof(CommodityDto), 70);
            // CommodityManifestResponse is registered here closed over CommodityDto, taking 71
            // with its wrapper at 72, and near the end closed over PantheonCommodityDto, taking
            // 483 and 484. A closure over any other type argument is a Type absent from the table
            // and gets -1.
            knownTypes.Add(typeof(CommodityManifestResponse<CommodityDto>), 71);
            knownTypes.Add(typeof(Response<CommodityManifestResponse<CommodityDto>>), 72);
            knownTypes.Add(typeof(GrantedRewardDto), 73);
            knownTypes.Add(typeof(GrantedLineItemAdjustmentDto), 74);
            knownTypes.Add(typeof(InventoryAdjustmentDto), 75);
            knownTypes.Add(typeof(InventoryResponse), 76);
            knownTypes.Add(typeof(Response<InventoryResponse>), 77);
            knownTypes.Add(typeof(InventoryTransactionResponse), 78);
            knownTypes.Add(typeof(Response<InventoryTransactionResponse>), 79);
            knownTypes.Add(typeof(UserInventoryLineItemDto), 80);
            // The dictionary type takes 81. The pair type KeyValuePair<string,
            // UserInventoryLineItemDto>, which enumerating that dictionary yields, is added
            // separately at 496, and a lookup of one never returns the other's key.
            knownTypes.Add(typeof(Dictionary<string, UserInventoryLineItemDto>), 81);
            knownTypes.Add(typeof(LineItemAdjustmentDto), 82);
            knownTypes.Add(typeof(RedemptionTokenRequest), 83);
            knownTypes.Add(typeof(ProductIdsResponseDto), 84);
            knownTypes.Add(typeof(Response<ProductIdsResponseDto>), 85);
            knownTypes.Add(typeof(PurchaseCountsDto), 86);
            knownTypes.Add(typeof(PurchaseRequest), 87);
            knownTypes.Add(typeof(PurchaseResponse), 88);
            knownTypes.Add(typeof(Response<PurchaseResponse>), 89);
            knownTypes.Add(typeof(RestoreRequest), 90);
            knownTypes.Add(typeof(RestoreResponse), 91);
            knownTypes.Add(typeof(StoreDto), 92);
            knownTypes.Add(typeof(StoreFrontDto), 93);
            knownTypes.Add(typeof(StoreFrontMappingDto), 94);
            knownTypes.Add(typeof(StoreFrontStoreListingDto), 95);
            knownTypes.Add(typeof(StoreListingSkuDto), 96);
            knownTypes.Add(typeof(StoreResponseDto), 97);
            knownTypes.Add(typeof(Response<StoreResponseDto>), 98);
            knownTypes.Add(typeof(SubscriptionPurchaseRequest), 99);
            knownTypes.Add(typeof(SubscriptionPurchaseDetails), 100);
            knownTypes.Add(typeof(SubscriptionPurchaseResponse), 101);
            knownTypes.Add(typeof(Response<SubscriptionPurchaseResponse>), 102);
            // Lookups use the dictionary's default Type equality, which matches one exact type.
            // Registering this type does not cover classes derived from it, and an unlisted
            // derived class gets -1 from GetKeyImpl.
            knownTypes.Add(typeof(BasePurchaseCreateRequest), 103);
            knownTypes.Add(typeof(BasicCommodityInfo), 104);
            knownTypes.Add(typeof(CommoditiesResponse), 105);
            knownTypes.Add(typeof(Response<CommoditiesResponse>), 106);
            knownTypes.Add(typeof(Commodity), 107);
            knownTypes.Add(typeof(CommodityCategory), 108);
            knownTypes.Add(typeof(CommodityCredit), 109);
            knownTypes.Add(typeof(CommodityCreditRequest), 110);
            knownTypes.Add(typeof(CommodityInfoDto), 111);
            knownTypes.Add(typeof(CommodityItemType), 112);
            knownTypes.Add(typeof(CommodityListAllResponse), 113);
            knownTypes.Add(typeof(Response<CommodityListAllResponse>), 114);
            knownTypes.Add(typeof(CommodityListResponse), 115);
            knownTypes.Add(typeof(CommodityMetadata), 116);
            knownTypes.Add(typeof(IAPGetResponse), 117);
            knownTypes.Add(typeof(IncentiveModel), 118);
            knownTypes.Add(typeof(InventoryGetResponse), 119);
            knownTypes.Add(typeof(Response<InventoryGetResponse>), 120);
            knownTypes.Add(typeof(InventoryInfo), 121);
            knownTypes.Add(typeof(InventoryItemType), 122);
            knownTypes.Add(typeof(LedgerEntryType), 123);
            knownTypes.Add(typeof(LedgerEntryTypeDto), 124);
            knownTypes.Add(typeof(ProductInfo), 125);
            knownTypes.Add(typeof(RankRewardModel), 126);
            knownTypes.Add(typeof(ReferenceAction), 127);
            knownTypes.Add(typeof(ReferenceType), 128);
            knownTypes.Add(typeof(RewardModel), 129);
            knownTypes.Add(typeof(StorefrontVariablesRequest), 130);
            knownTypes.Add(typeof(TimeLimitedSaleModel), 131);
            knownTypes.Add(typeof(UserSaleAssignment), 132);
            knownTypes.Add(typeof(V3PurchaseCreateResponse), 133);
            knownTypes.Add(typeof(ClaimRewardResponse), 134);
            knownTypes.Add(typeof(Response<ClaimRewardResponse>), 135);
            knownTypes.Add(typeof(CommunityEventModel), 136);
            knownTypes.Add(typeof(CommunityEventRewardInfoModel), 137);
            knownTypes.Add(typeof(CommunityEventsListModel), 138);
            knownTypes.Add(typeof(Response<CommunityEventsListModel>), 139);
            knownTypes.Add(typeof(CommunityGoalModel), 140);
            knownTypes.Add(typeof(CommunityTierModel), 141);
            knownTypes.Add(typeof(EventCategory), 142);
            knownTypes.Add(typeof(EventDto), 143);
            knownTypes.Add(typeof(EventModel), 144);
            knownTypes.Add(typeof(EventsResponse), 145);
            knownTypes.Add(typeof(Response<EventsResponse>), 146);
            knownTypes.Add(typeof(GameElementModel), 147);
            knownTypes.Add(typeof(GetEventsResponse), 148);
            knownTypes.Add(typeof(Response<GetEventsResponse>), 149);
            // The number belongs to the Add call, not to the type's name, so renaming a type
            // together with its typeof here keeps its key as long as the number on this line stays
            // the same. MarqueeDto and MarqueeModel remain two Types, with keys 150 and 151.
            knownTypes.Add(typeof(MarqueeDto), 150);
            knownTypes.Add(typeof(MarqueeModel), 151);
            knownTypes.Add(typeof(PersonalGoalModel), 152);
            knownTypes.Add(typeof(PropertyGroupApiModel), 153);
            knownTypes.Add(typeof(RewardInboxEntryModel), 154);
            knownTypes.Add(typeof(Response<RewardInboxEntryModel>), 155);
            knownTypes.Add(typeof(RewardInboxItemType), 156);
            knownTypes.Add(typeof(SectionContentModel), 157);
            knownTypes.Add(typeof(SectionModel), 158);
            knownTypes.Add(typeof(SimpleLeaderboardRequest), 159);
            knownTypes.Add(typeof(TaggedScoreUpdateRequest), 160);
            knownTypes.Add(typeof(UnclaimedRewardsResponse), 161);
            knownTypes.Add(typeof(Response<UnclaimedRewardsResponse>), 162);
            knownTypes.Add(typeof(TorneVikEventCategory), 163);
            knownTypes.Add(typeof(FtueLessonModel), 164);
            knownTypes.Add(typeof(FtueLessonSlideModel), 165);
            knownTypes.Add(typeof(FtueLessonsResponse), 166);
            knownTypes.Add(typeof(Response<FtueLessonsResponse>), 167);
            knownTypes.Add(typeof(ScreenTrigger), 168);
            knownTypes.Add(typeof(EndGameRewardContext), 169);
            knownTypes.Add(typeof(GameListRequest), 170);
            knownTypes.Add(typeof(GameMode), 171);
            knownTypes.Add(typeof(GameOutcome), 172);
            knownTypes.Add(typeof(GameStatus), 173);
            knownTypes.Add(typeof(GameVersionDto), 174);
            knownTypes.Add(typeof(PlayerStateBase), 175);
            knownTypes.Add(typeof(CustomStatistic), 176);
            knownTypes.Add(typeof(Condition), 177);
            knownTypes.Add(typeof(AggregationMethod), 178);
            knownTypes.Add(typeof(ScoreRange), 179);
            knownTypes.Add(typeof(StartContext), 180);
            knownTypes.Add(typeof(TutorialType), 181);
            knownTypes.Add(typeof(UserInfo), 182);
            // Each level of nesting is its own Type. SimpleLeaderboardResponse<UserInfo> takes
            // 183, Response<SimpleLeaderboardResponse<UserInfo>> takes 184, and
            // LeaderboardEntry<UserInfo> is added much later at 502. Registering UserInfo at 182
            // gives none of these a key.
            knownTypes.Add(typeof(SimpleLeaderboardResponse<UserInfo>), 183);
            knownTypes.Add(typeof(Response<SimpleLeaderboardResponse<UserInfo>>), 184);
            knownTypes.Add(typeof(GooglePlayGamesRequest), 185);
            knownTypes.Add(typeof(Attachment), 186);
            knownTypes.Add(typeof(AttachmentCreateRequest), 187);
            knownTypes.Add(typeof(Message), 188);
            // Response<List<Message>> (189) and Response<Message> (190) differ in their type
            // argument, so a list reply and a single-message reply get different keys. The
            // List<Message> inside the first has no entry of its own and would get -1 if looked up
            // alone.
            knownTypes.Add(typeof(Response<List<Message>>), 189);
            knownTypes.Add(typeof(Response<Message>), 190);
            knownTypes.Add(typeof(MessageCreateRequest), 191);
            knownTypes.Add(typeof(MessageStatus), 192);
            knownTypes.Add(typeof(MessageType), 193);
            knownTypes.Add(typeof(PhantomUserType), 194);
            knownTypes.Add(typeof(RewardInboxEntryDto), 195);
            knownTypes.Add(typeof(Response<RewardInboxEntryDto>), 196);
            knownTypes.Add(typeof(RewardInboxItemTypeV2), 197);
            knownTypes.Add(typeof(RewardInboxResponse), 198);
            knownTypes.Add(typeof(Response<RewardInboxResponse>), 199);
            knownTypes.Add(typeof(RedeemScratcherResponse), 200);
            knownTypes.Add(typeof(Response<RedeemScratcherResponse>), 201);
            knownTypes.Add(typeof(ScratcherManifestResponse), 202);
            knownTypes.Add(typeof(Response<ScratcherManifestResponse>), 203);
            knownTypes.Add(typeof(SitAndGoListModel), 204);
            knownTypes.Add(typeof(Response<SitAndGoListModel>), 205);
            knownTypes.Add(typeof(SitAndGoPlayerEntriesModel), 206);
            knownTypes.Add(typeof(Response<SitAndGoPlayerEntriesModel>), 207);
            knownTypes.Add(typeof(SitAndGoPlayerModel), 208);
            knownTypes.Add(typeof(SitAndGoRankReward), 209);
            knownTypes.Add(typeof(SitAndGoReward), 210);
            knownTypes.Add(typeof(SitAndGoRoom), 211);
            knownTypes.Add(typeof(SitAndGoStatus), 212);
            knownTypes.Add(typeof(SitAndGoTierMetadataModel), 213);
            knownTypes.Add(typeof(SitAndGoTierModel), 214);
            knownTypes.Add(typeof(ActiveTournamentPlayerDto), 215);
            knownTypes.Add(typeof(ActiveTournamentsResponse), 216);
            knownTypes.Add(typeof(Response<ActiveTournamentsResponse>), 217);
            knownTypes.Add(typeof(BuddiesLeaderboardUserInfoResponse), 218);
            knownTypes.Add(typeof(Response<BuddiesLeaderboardUserInfoResponse>), 219);
            knownTypes.Add(typeof(FinishedTournamentPlayerDto), 220);
            knownTypes.Add(typeof(LeaderboardLoadBehavior), 221);
            knownTypes.Add(typeof(LeaderboardRankMethod), 222);
            knownTypes.Add(typeof(LeaderboardUserInfoEntry), 223);
            knownTypes.Add(typeof(LeaderboardUserInfoResponse), 224);
            knownTypes.Add(typeof(Response<LeaderboardUserInfoResponse>), 225);
            knownTypes.Add(typeof(PlayerEntry), 226);
            knownTypes.Add(typeof(TournamentCommodity), 227);
            knownTypes.Add(typeof(TournamentDto), 228);
            knownTypes.Add(typeof(Response<TournamentDto>), 229);
            knownTypes.Add(typeof(TournamentEntryRequest), 230);
            knownTypes.Add(typeof(TournamentHeaderDto), 231);
            knownTypes.Add(typeof(TournamentHistoryDto), 232);
            knownTypes.Add(typeof(TournamentHistoryResponse), 233);
            knownTypes.Add(typeof(Response<TournamentHistoryResponse>), 234);
            knownTypes.Add(typeof(TournamentInviteRequest), 235);
            knownTypes.Add(typeof(TournamentRankStandingDto), 236);
            knownTypes.Add(typeof(TournamentsFilter), 237);
            knownTypes.Add(typeof(TournamentStatus), 238);
            knownTypes.Add(typeof(TournamentType), 239);
            // Removing an Add line would leave a gap in the numbering; TryGetValue does not depend
            // on the keys being contiguous, so the other keys would still work. Handing the freed
            // number to a different type would make that type report the removed type's key.
            knownTypes.Add(typeof(UserBehaviorDto), 240);
            knownTypes.Add(typeof(BiggestBlowoutStatDto), 241);
            knownTypes.Add(typeof(CloseGamesStatDto), 242);
            knownTypes.Add(typeof(ClosestGameStatDto), 243);
            knownTypes.Add(typeof(PvPCustomStatDto), 244);
            knownTypes.Add(typeof(PlayerSingleGameStats), 245);
            knownTypes.Add(typeof(StatsResponse), 246);
            knownTypes.Add(typeof(UserDailyStats), 247);
            knownTypes.Add(typeof(UsersStatsResponse), 248);
            knownTypes.Add(typeof(Response<UsersStatsResponse>), 249);
            knownTypes.Add(typeof(UserStats), 250);
            knownTypes.Add(typeof(XpResponse), 251);
            knownTypes.Add(typeof(Response<XpResponse>), 252);
            knownTypes.Add(typeof(BlockListItem), 253);
            knownTypes.Add(typeof(Response<List<BlockListItem>>), 254);
            knownTypes.Add(typeof(Response<BlockListItem>), 255);
            knownTypes.Add(typeof(BlockListItemsResponse), 256);
            knownTypes.Add(typeof(Response<BlockListItemsResponse>), 257);
            knownTypes.Add(typeof(BlockListRequest), 258);
            knownTypes.Add(typeof(BuddyListItem), 259);
            knownTypes.Add(typeof(BuddyListItemsResponse), 260);
            knownTypes.Add(typeof(Response<BuddyListItemsResponse>), 261);
            knownTypes.Add(typeof(DeviceUserDto), 262);
            knownTypes.Add(typeof(FriendDto), 263);
            knownTypes.Add(typeof(FriendListRequest), 264);
            knownTypes.Add(typeof(FriendListResponse), 265);
            knownTypes.Add(typeof(Response<FriendListResponse>), 266);
            knownTypes.Add(typeof(GameCenterUpdateRequest), 267);
            knownTypes.Add(typeof(HelpShiftUserMetadata), 268);
            knownTypes.Add(typeof(ImageUpload), 269);
            knownTypes.Add(typeof(InvitableFriendDto), 270);
            knownTypes.Add(typeof(PlayerType), 271);
            knownTypes.Add(typeof(SettingGetResponse), 272);
            knownTypes.Add(typeof(Response<SettingGetResponse>), 273);
            knownTypes.Add(typeof(UserDto), 274);
            knownTypes.Add(typeof(DemographicInfo), 275);
            knownTypes.Add(typeof(UserGetResponse), 276);
            knownTypes.Add(typeof(Response<UserGetResponse>), 277);
            knownTypes.Add(typeof(V3UserGetResponse), 278);
            knownTypes.Add(typeof(UserPicture), 279);
            knownTypes.Add(typeof(Response<UserPicture>), 280);
            knownTypes.Add(typeof(UserPictureUpdatedEvent), 281);
            knownTypes.Add(typeof(UserUpdateRequest), 282);
            knownTypes.Add(typeof(UserUpdateResponse), 283);
            knownTypes.Add(typeof(Response<UserUpdateResponse>), 284);
            knownTypes.Add(typeof(EquippedVanityItems), 285);
            knownTypes.Add(typeof(Response<EquippedVanityItems>), 286);
            knownTypes.Add(typeof(EquipVanityItemRequest), 287);
            // Response<T> is applied to a request-named type here. The table puts no limit on what
            // goes inside Response<T>, and each wrapped type needs its own entry whatever its
            // name.
            knownTypes.Add(typeof(Response<EquipVanityItemRequest>), 288);
            // Types from outside the imported namespaces are written with their full namespace.
            // Without the full name, two types sharing a short name in different
            // TorneVik.Common subnamespaces would not compile here.
            knownTypes.Add(typeof(TorneVik.Common.TreeClimb.TreeClimbDto), 289);
            knownTypes.Add(typeof(TorneVik.Common.TreeClimb.TreeClimbFixedRewardDto), 290);
            knownTypes.Add(typeof(TorneVik.Common.TreeClimb.TreeClimbRewardResponse), 291);
            knownTypes.Add(typeof(Response<TorneVik.Common.TreeClimb.TreeClimbRewardResponse>), 292);
            knownTypes.Add(typeof(TorneVik.Common.TreeClimb.TreeClimbTimedRewardDto), 293);
            // These TournamentSeasons types take 294 to 298, with the wrapper of the last one at
            // 299. The numbering simply continues from the block before, and no block reserves a
            // range, so inserting a line mid-block and renumbering the rest would change every
            // later key.
            knownTypes.Add(typeof(TorneVik.Common.TournamentSeasons.TournamentSeasonCommunityDto), 294);
            knownTypes.Add(typeof(TorneVik.Common.TournamentSeasons.TournamentSeasonDto), 295);
            knownTypes.Add(typeof(TorneVik.Common.TournamentSeasons.TournamentSeasonInfoDto), 296);
            knownTypes.Add(typeof(TorneVik.Common.TournamentSeasons.TournamentSeasonPlayerDto), 297);
            knownTypes.Add(typeof(TorneVik.Common.TournamentSeasons.TournamentSeasonsResponse), 298);
            knownTypes.Add(typeof(Response<TorneVik.Common.TournamentSeasons.TournamentSeasonsResponse>), 299);
            knownTypes.Add(typeof(TorneVik.Common.Subscriptions.GrantSubscriptionResultDto), 300);
            knownTypes.Add(typeof(Response<TorneVik.Common.Subscriptions.GrantSubscriptionResultDto>), 301);
            knownTypes.Add(typeof(TorneVik.Common.Subscriptions.SubscriptionDto), 302);
            knownTypes.Add(typeof(TorneVik.Common.Subscriptions.SubscriptionGrantDto), 303);
            knownTypes.Add(typeof(TorneVik.Common.Subscriptions.SubscriptionReceiptInfoDto), 304);
            knownTypes.Add(typeof(TorneVik.Common.Subscriptions.SubscriptionsManifest), 305);
            knownTypes.Add(typeof(Response<TorneVik.Common.Subscriptions.SubscriptionsManifest>), 306);
            knownTypes.Add(typeof(TorneVik.Common.Subscriptions.TrialSubscriptionEligibilityResponse), 307);
            knownTypes.Add(typeof(Response<TorneVik.Common.Subscriptions.TrialSubscriptionEligibilityResponse>), 308);
            knownTypes.Add(typeof(TorneVik.Common.Subscriptions.UserSubscriptionDto), 309);
            // Response<List<UserSubscriptionDto>> takes 310 and Response<UserSubscriptionsDto>
            // takes 312. The element DTO and the collection DTO differ in name by one letter, and
            // only the exact type argument selects the right key.
            knownTypes.Add(typeof(Response<List<TorneVik.Common.Subscriptions.UserSubscriptionDto>>), 310);
            knownTypes.Add(typeof(TorneVik.Common.Subscriptions.UserSubscriptionsDto), 311);
            knownTypes.Add(typeof(Response<TorneVik.Common.Subscriptions.UserSubscriptionsDto>), 312);
            knownTypes.Add(typeof(TorneVik.Common.RewardInbox.BatchClaimRewardsRequest), 313);
            knownTypes.Add(typeof(TorneVik.Common.RewardInbox.BatchClaimRewardsResponse), 314);
            knownTypes.Add(typeof(Response<TorneVik.Common.RewardInbox.BatchClaimRewardsResponse>), 315);
            knownTypes.Add(typeof(TorneVik.Common.RecurringChallenges.RecurringChallengeBuddiesResponse), 316);
            knownTypes.Add(typeof(Response<TorneVik.Common.RecurringChallenges.RecurringChallengeBuddiesResponse>), 317);
            knownTypes.Add(typeof(TorneVik.Common.RecurringChallenges.RecurringChallengeBuddyDto), 318);
            knownTypes.Add(typeof(TorneVik.Common.RecurringChallenges.RecurringChallengeDto), 319);
            knownTypes.Add(typeof(TorneVik.Common.RecurringChallenges.RecurringChallengeFeaturedItemDto), 320);
            knownTypes.Add(typeof(TorneVik.Common.RecurringChallenges.RecurringChallengeMilestoneDto), 321);
            knownTypes.Add(typeof(TorneVik.Common.RecurringChallenges.RecurringChallengeProgressEvent), 322);
            knownTypes.Add(typeof(TorneVik.Common.RecurringChallenges.RecurringChallengeResponse), 323);
            knownTypes.Add(typeof(Response<TorneVik.Common.RecurringChallenges.RecurringChallengeResponse>), 324);
            knownTypes.Add(typeof(TorneVik.Common.RecurringChallenges.RecurringChallengeRewardClaimed), 325);
            knownTypes.Add(typeof(TorneVik.Common.RecurringChallenges.RecurringChallengesResponse), 326);
            knownTypes.Add(typeof(Response<TorneVik.Common.RecurringChallenges.RecurringChallengesResponse>), 327);
            knownTypes.Add(typeof(TorneVik.Common.PushOptIn.PushOptInCacheModel), 328);
            knownTypes.Add(typeof(TorneVik.Common.PushOptIn.PushOptInMazeRecord), 329);
            knownTypes.Add(typeof(TorneVik.Common.Progression.ClaimLevelRequest), 330);
            knownTypes.Add(typeof(TorneVik.Common.Progression.ClaimLevelResponse), 331);
            knownTypes.Add(typeof(Response<TorneVik.Common.Progression.ClaimLevelResponse>), 332);
            knownTypes.Add(typeof(TorneVik.Common.Progression.LeagueProgressionDto), 333);
            knownTypes.Add(typeof(Response<TorneVik.Common.Progression.LeagueProgressionDto>), 334);
            knownTypes.Add(typeof(TorneVik.Common.Progression.ProgressionDto), 335);
            knownTypes.Add(typeof(Response<TorneVik.Common.Progression.ProgressionDto>), 336);
            knownTypes.Add(typeof(TorneVik.Common.Progression.ProgressionLevelDto), 337);
            knownTypes.Add(typeof(TorneVik.Common.Progression.ProgressionManifestDto), 338);
            knownTypes.Add(typeof(Response<TorneVik.Common.Progression.ProgressionManifestDto>), 339);
            knownTypes.Add(typeof(TorneVik.Common.Progression.ProgressionManifestResponse), 340);
            knownTypes.Add(typeof(Response<TorneVik.Common.Progression.ProgressionManifestResponse>), 341);
            knownTypes.Add(typeof(TorneVik.Common.Progression.ProgressionResponse), 342);
            knownTypes.Add(typeof(Response<TorneVik.Common.Progression.ProgressionResponse>), 343);
            knownTypes.Add(typeof(TorneVik.Common.PrizeBoxes.PrizeBoxContentDto), 344);
            knownTypes.Add(typeof(TorneVik.Common.PrizeBoxes.PrizeBoxDto), 345);
            // PrizeBoxDto follows the list-and-single layout: its list wrapper takes 346 and its
            // single wrapper 347, and neither shares a key with PrizeBoxDto itself at 345.
            knownTypes.Add(typeof(Response<List<TorneVik.Common.PrizeBoxes.PrizeBoxDto>>), 346);
            knownTypes.Add(typeof(Response<TorneVik.Common.PrizeBoxes.PrizeBoxDto>), 347);
            knownTypes.Add(typeof(TorneVik.Common.PrizeBoxes.PrizeBoxesResponse), 348);
            knownTypes.Add(typeof(Response<TorneVik.Common.PrizeBoxes.PrizeBoxesResponse>), 349);
            knownTypes.Add(typeof(TorneVik.Common.PrizeBoxes.PrizeBoxLootDto), 350);
            knownTypes.Add(typeof(TorneVik.Common.PrizeBoxes.PrizeBoxTypeDto), 351);
            knownTypes.Add(typeof(Response<TorneVik.Common.PrizeBoxes.PrizeBoxTypeDto>), 352);
            knownTypes.Add(typeof(TorneVik.Common.PrizeBoxes.PrizeBoxTypeResponse), 353);
            knownTypes.Add(typeof(Response<TorneVik.Common.PrizeBoxes.PrizeBoxTypeResponse>), 354);
            knownTypes.Add(typeof(TorneVik.Common.PrizeBoxes.PrizeBoxTypesResponse), 355);
            knownTypes.Add(typeof(Response<TorneVik.Common.PrizeBoxes.PrizeBoxTypesResponse>), 356);
            knownTypes.Add(typeof(TorneVik.Common.Presence.PresenceDto), 357);
            knownTypes.Add(typeof(TorneVik.Common.Presence.PresenceStatus), 358);
            knownTypes.Add(typeof(TorneVik.Common.News.NewsItemCategoryDto), 359);
            knownTypes.Add(typeof(TorneVik.Common.News.NewsItemContentBlockDto), 360);
            knownTypes.Add(typeof(TorneVik.Common.News.NewsItemContentDto), 361);
            knownTypes.Add(typeof(TorneVik.Common.News.NewsItemCountdownDto), 362);
            knownTypes.Add(typeof(TorneVik.Common.News.NewsItemCtaDto), 363);
            knownTypes.Add(typeof(TorneVik.Common.News.NewsItemCtaType), 364);
            knownTypes.Add(typeof(TorneVik.Common.News.NewsItemDto), 365);
            knownTypes.Add(typeof(TorneVik.Common.News.NewsItemStatus), 366);
            knownTypes.Add(typeof(TorneVik.Common.News.NewsItemType), 367);
            knownTypes.Add(typeof(TorneVik.Common.News.NewsResponse), 368);
            knownTypes.Add(typeof(Response<TorneVik.Common.News.NewsResponse>), 369);
            knownTypes.Add(typeof(TorneVik.Common.News.UserNewsItemDto), 370);
            knownTypes.Add(typeof(TorneVik.Common.ImageAsset.ImageAssetDto), 371);
            knownTypes.Add(typeof(TorneVik.Common.ImageAsset.ImageAssetResponse), 372);
            knownTypes.Add(typeof(Response<TorneVik.Common.ImageAsset.ImageAssetResponse>), 373);
            knownTypes.Add(typeof(TorneVik.Common.Gifting.FacebookGiftingClaimRequest), 374);
            knownTypes.Add(typeof(TorneVik.Common.Gifting.FacebookGiftingCooldownResponse), 375);
            knownTypes.Add(typeof(Response<TorneVik.Common.Gifting.FacebookGiftingCooldownResponse>), 376);
            knownTypes.Add(typeof(TorneVik.Common.Gifting.FacebookGiftingSendRequest), 377);
            knownTypes.Add(typeof(TorneVik.Common.Gifting.ReceivedGiftDto), 378);
            knownTypes.Add(typeof(TorneVik.Common.Clubs.PusherEvents.ClubInfoUpdated), 379);
            knownTypes.Add(typeof(TorneVik.Common.Clubs.PusherEvents.ClubLeveledUp), 380);
            knownTypes.Add(typeof(TorneVik.Common.Clubs.PusherEvents.ClubMembershipUpdated), 381);
            knownTypes.Add(typeof(TorneVik.Common.Clubs.PusherEvents.UserJoinRequestStatus), 382);
            // This TreeClimb namespace sits under Modules and is not the TorneVik.Common.TreeClimb
            // namespace used for keys 289 to 293, so LossConsequenceType gets its own key, 383.
            knownTypes.Add(typeof(TorneVik.Common.Modules.TreeClimb.LossConsequenceType), 383);
            knownTypes.Add(typeof(TorneVik.Common.Modules.SitAndGo.RepeatInterval), 384);
            knownTypes.Add(typeof(TorneVik.Common.Modules.SitAndGo.SitAndGoFinalizeStrategy), 385);
            knownTypes.Add(typeof(TorneVik.Common.Modules.SitAndGo.SitAndGoTierScheduleDto), 386);
            knownTypes.Add(typeof(TorneVik.Common.Modules.Inbox.CallToActionDto), 387);
            knownTypes.Add(typeof(TorneVik.Common.Modules.Inbox.DeeplinkMessageDto), 388);
            knownTypes.Add(typeof(TorneVik.Common.Modules.Inbox.InboxResponse), 389);
            knownTypes.Add(typeof(Response<TorneVik.Common.Modules.Inbox.InboxResponse>), 390);
            knownTypes.Add(typeof(TorneVik.Common.Modules.Inbox.InboxResponseV2), 391);
            knownTypes.Add(typeof(Response<TorneVik.Common.Modules.Inbox.InboxResponseV2>), 392);
            knownTypes.Add(typeof(TorneVik.Common.Modules.Inbox.MailMessageDto), 393);
            knownTypes.Add(typeof(TorneVik.Common.Modules.Inbox.RewardMessageDto), 394);
            knownTypes.Add(typeof(TorneVik.Common.Modules.Inbox.RewardMessageDtoV2), 395);
            knownTypes.Add(typeof(TorneVik.Common.Modules.Device.TargetDto), 396);
            knownTypes.Add(typeof(TorneVik.Common.Modules.Clubs.ClubConfigsDto), 397);
            knownTypes.Add(typeof(Response<TorneVik.Common.Modules.Clubs.ClubConfigsDto>), 398);
            knownTypes.Add(typeof(TorneVik.Common.Modules.Clubs.ClubDto), 399);
            // ClubDto again has a list wrapper and a single wrapper, 400 and 401, next to the
            // plain ClubDto at 399. ClubMemberDto below follows the same layout with 404, 405 and
            // 406.
            knownTypes.Add(typeof(Response<List<TorneVik.Common.Modules.Clubs.ClubDto>>), 400);
            knownTypes.Add(typeof(Response<TorneVik.Common.Modules.Clubs.ClubDto>), 401);
            knownTypes.Add(typeof(TorneVik.Common.Modules.Clubs.ClubInventoryDto), 402);
            knownTypes.Add(typeof(TorneVik.Common.Modules.Clubs.ClubLevelDto), 403);
            knownTypes.Add(typeof(TorneVik.Common.Modules.Clubs.ClubMemberDto), 404);
            knownTypes.Add(typeof(Response<List<TorneVik.Common.Modules.Clubs.ClubMemberDto>>), 405);
            knownTypes.Add(typeof(Response<TorneVik.Common.Modules.Clubs.ClubMemberDto>), 406);
            knownTypes.Add(typeof(TorneVik.Common.Modules.Clubs.ClubPerkDto), 407);
            knownTypes.Add(typeof(TorneVik.Common.Modules.Clubs.ClubProfileDto), 408);
            knownTypes.Add(typeof(TorneVik.Common.Modules.Clubs.ClubsPerksDto), 409);
            knownTypes.Add(typeof(Response<TorneVik.Common.Modules.Clubs.ClubsPerksDto>), 410);
            knownTypes.Add(typeof(TorneVik.Common.Modules.Clubs.CreateClubRequest), 411);
            knownTypes.Add(typeof(TorneVik.Common.Modules.Clubs.SearchClubsRequest), 412);
            knownTypes.Add(typeof(TorneVik.Common.Modules.Clubs.UpdateClubMembershipRequest), 413);
            knownTypes.Add(typeof(TorneVik.Common.Modules.Clubs.UpdateClubRequest), 414);
            knownTypes.Add(typeof(TorneVik.Common.Modules.ClubNewsfeed.ClubNewsfeedItemDto), 415);
            knownTypes.Add(typeof(TorneVik.Common.Modules.ClubChat.ClubChatDto), 416);
            knownTypes.Add(typeof(Response<TorneVik.Common.Modules.ClubChat.ClubChatDto>), 417);
            knownTypes.Add(typeof(TorneVik.Common.Modules.ClubChat.PusherEvents.ClubChatEvent), 418);
            knownTypes.Add(typeof(TorneVik.Common.Modules.Buffs.BuffDto), 419);
            knownTypes.Add(typeof(Response<TorneVik.Common.Modules.Buffs.BuffDto>), 420);
            knownTypes.Add(typeof(TorneVik.Common.Modules.Buffs.BuffsManifest), 421);
            knownTypes.Add(typeof(Response<TorneVik.Common.Modules.Buffs.BuffsManifest>), 422);
            knownTypes.Add(typeof(TorneVik.Common.Modules.Buffs.UserBuffDto), 423);
            knownTypes.Add(typeof(Response<List<TorneVik.Common.Modules.Buffs.UserBuffDto>>), 424);
            knownTypes.Add(typeof(Response<TorneVik.Common.Modules.Buffs.UserBuffDto>), 425);
            knownTypes.Add(typeof(TorneVik.Common.Modules.Buffs.UserBuffResponse), 426);
            knownTypes.Add(typeof(Response<TorneVik.Common.Modules.Buffs.UserBuffResponse>), 427);
            knownTypes.Add(typeof(TorneVik.Common.Enums.ClubMembershipRoles), 428);
            knownTypes.Add(typeof(TorneVik.Common.Enums.ClubMembershipUpdates), 429);
            knownTypes.Add(typeof(TorneVik.Common.Enums.ClubPerkFlags), 430);
            knownTypes.Add(typeof(TorneVik.Common.Enums.ClubRequestStatuses), 431);
            knownTypes.Add(typeof(TorneVik.Common.Enums.ClubTypes), 432);
            knownTypes.Add(typeof(TorneVik.Common.Enums.PushOptInPromptType), 433);
            knownTypes.Add(typeof(TorneVik.Common.Enums.SubscriptionFlags), 434);
            knownTypes.Add(typeof(TorneVik.Common.Enums.SubscriptionGrantFlags), 435);
            knownTypes.Add(typeof(TorneVik.Client.Services.ResponseVersion), 436);
            knownTypes.Add(typeof(TorneVik.Client.Services.Inventory), 437);
            knownTypes.Add(typeof(TorneVik.Client.Services.InventoryItem), 438);
            knownTypes.Add(typeof(TorneVik.Client.Services.AppDataId), 439);
            knownTypes.Add(typeof(TorneVik.Client.Purchasing.PurchaseState), 440);
            knownTypes.Add(typeof(DiskLRUCacheCollection), 441);
            knownTypes.Add(typeof(DiskLRUCacheEntry), 442);
            // Using directives apply only to the file that holds them, so the Pantheon.Common
            // import in the other part of this class does not reach here. Even PantheonDto, which
            // sits directly under Pantheon.Common, is written in full.
            knownTypes.Add(typeof(Pantheon.Common.PantheonDto), 443);
            knownTypes.Add(typeof(Pantheon.Common.Modules.Tutorials.TutorialCompleteDto), 444);
            knownTypes.Add(typeof(Response<Pantheon.Common.Modules.Tutorials.TutorialCompleteDto>), 445);
            knownTypes.Add(typeof(Pantheon.Common.Modules.Tutorials.TutorialCompleteRequest), 446);
            knownTypes.Add(typeof(Pantheon.Common.Modules.Puzzles.LocationDto), 447);
            knownTypes.Add(typeof(Response<Pantheon.Common.Modules.Puzzles.LocationDto>), 448);
            knownTypes.Add(typeof(Pantheon.Common.Modules.Puzzles.LocationMetaDto), 449);
            knownTypes.Add(typeof(Response<Pantheon.Common.Modules.Puzzles.LocationMetaDto>), 450);
            knownTypes.Add(typeof(Pantheon.Common.Modules.Puzzles.PuzzleConfigResponse), 451);
            knownTypes.Add(typeof(Response<Pantheon.Common.Modules.Puzzles.PuzzleConfigResponse>), 452);
            knownTypes.Add(typeof(Pantheon.Common.Modules.Puzzles.PuzzleDto), 453);
            knownTypes.Add(typeof(Response<Pantheon.Common.Modules.Puzzles.PuzzleDto>), 454);
            // Here Response is a namespace segment inside the full name
            // TempleOfChampions.Response, not the generic wrapper. On the next line, the outer
            // Response<...> is the generic and its argument is this ConfigResponse.
            knownTypes.Add(typeof(Pantheon.Common.Modules.Puzzles.TempleOfChampions.Response.ConfigResponse), 455);
            knownTypes.Add(typeof(Response<Pantheon.Common.Modules.Puzzles.TempleOfChampions.Response.ConfigResponse>), 456);
            knownTypes.Add(typeof(Pantheon.Common.Modules.Puzzles.TempleOfChampions.Response.EndLevelResponse), 457);
            knownTypes.Add(typeof(Response<Pantheon.Common.Modules.Puzzles.TempleOfChampions.Response.EndLevelResponse>), 458);
            knownTypes.Add(typeof(Pantheon.Common.Modules.Puzzles.TempleOfChampions.Response.PuzzleProgressResponse), 459);
            knownTypes.Add(typeof(Response<Pantheon.Common.Modules.Puzzles.TempleOfChampions.Response.PuzzleProgressResponse>), 460);
            knownTypes.Add(typeof(Pantheon.Common.Modules.Puzzles.TempleOfChampions.Request.StartPuzzleRequest), 461);
            knownTypes.Add(typeof(Pantheon.Common.Modules.Puzzles.Game.ContinueLevelRequest), 462);
            knownTypes.Add(typeof(Pantheon.Common.Modules.Puzzles.Game.DebugLevelRequest), 463);
            knownTypes.Add(typeof(Pantheon.Common.Modules.Puzzles.Game.EndLevelRequest), 464);
            // This Game EndLevelResponse shares its short name with the TempleOfChampions
            // EndLevelResponse at 457 but is a different Type, so it takes 465 and its wrapper
            // takes 466. A lookup with one never returns the other's key.
            knownTypes.Add(typeof(Pantheon.Common.Modules.Puzzles.Game.EndLevelResponse), 465);
            knownTypes.Add(typeof(Response<Pantheon.Common.Modules.Puzzles.Game.EndLevelResponse>), 466);
            knownTypes.Add(typeof(Pantheon.Common.Modules.Puzzles.Game.PuzzleProgressDto), 467);
            knownTypes.Add(typeof(Response<Pantheon.Common.Modules.Puzzles.Game.PuzzleProgressDto>), 468);
            knownTypes.Add(typeof(Pantheon.Common.Modules.Puzzles.Game.StartLevelRequest), 469);
            knownTypes.Add(typeof(Pantheon.Common.Modules.Idle.IdleChestConfigDto), 470);
            knownTypes.Add(typeof(Pantheon.Common.Modules.Idle.IdleCoinRequest), 471);
            knownTypes.Add(typeof(Pantheon.Common.Modules.Idle.IdleCollectRandomRequest), 472);
            knownTypes.Add(typeof(Pantheon.Common.Modules.Idle.IdleConfigResponse), 473);
            knownTypes.Add(typeof(Response<Pantheon.Common.Modules.Idle.IdleConfigResponse>), 474);
            knownTypes.Add(typeof(Pantheon.Common.Modules.Idle.IdleRunnerConfigDto), 475);
            knownTypes.Add(typeof(Pantheon.Common.Modules.Idle.IdleRunnerLevelConfig), 476);
            knownTypes.Add(typeof(Pantheon.Common.Modules.Idle.IdleStatusAndTransactionResponse), 477);
            knownTypes.Add(typeof(Response<Pantheon.Common.Modules.Idle.IdleStatusAndTransactionResponse>), 478);
            knownTypes.Add(typeof(Pantheon.Common.Modules.Idle.IdleUserRunner), 479);
            knownTypes.Add(typeof(Pantheon.Common.Modules.Idle.IdleUserStatusResponse), 480);
            knownTypes.Add(typeof(Response<Pantheon.Common.Modules.Idle.IdleUserStatusResponse>), 481);
            knownTypes.Add(typeof(Pantheon.Common.Modules.Economy.PantheonCommodityDto), 482);
            knownTypes.Add(typeof(CommodityManifestResponse<Pantheon.Common.Modules.Economy.PantheonCommodityDto>), 483);
            knownTypes.Add(typeof(Response<CommodityManifestResponse<Pantheon.Common.Modules.Economy.PantheonCommodityDto>>), 484);
            // A framework type is registered the same way as the program's own types:
            // GetKeyImpl(typeof(System.Net.HttpStatusCode)) returns 485.
            knownTypes.Add(typeof(System.Net.HttpStatusCode), 485);
            // From here to the end, nearly every entry is a closed KeyValuePair<K,V>. Enumerating
            // a Dictionary<K,V> yields KeyValuePair<K,V> items, and each combination of K and V is
            // a separate Type, so each pair shape gets its own key. KeyValuePair<string, int> at
            // 497 and KeyValuePair<string, long> at 504 share nothing.
            knownTypes.Add(typeof(KeyValuePair<AchievementScope, Dictionary<AchievementType, List<AchievementWithProgress>>>), 486);
            knownTypes.Add(typeof(KeyValuePair<int, AchievementProgressDto>), 487);
            knownTypes.Add(typeof(KeyValuePair<int, int>), 488);
            knownTypes.Add(typeof(KeyValuePair<AchievementType, int>), 489);
            // DateTime is written as System.DateTime for the same reason as System.Type at the
            // top: this file imports System.Collections.Generic and System.Net but not System.
            knownTypes.Add(typeof(KeyValuePair<int, System.DateTime>), 490);
            knownTypes.Add(typeof(KeyValuePair<SsoType, System.DateTime>), 491);
            knownTypes.Add(typeof(KeyValuePair<SsoType, string>), 492);
            knownTypes.Add(typeof(KeyValuePair<string, string>), 493);
            knownTypes.Add(typeof(KeyValuePair<string, CommodityDto>), 494);
            knownTypes.Add(typeof(KeyValuePair<string, List<string>>), 495);
            knownTypes.Add(typeof(KeyValuePair<string, UserInventoryLineItemDto>), 496);
            knownTypes.Add(typeof(KeyValuePair<string, int>), 497);
            knownTypes.Add(typeof(KeyValuePair<string, StoreFrontMappingDto>), 498);
            knownTypes.Add(typeof(KeyValuePair<string, InventoryAdjustmentDto>), 499);
            knownTypes.Add(typeof(KeyValuePair<string, SubscriptionPurchaseDetails>), 500);
            knownTypes.Add(typeof(KeyValuePair<int, List<CommodityInfoDto>>), 501);
            // LeaderboardEntry<UserInfo> is not a pair type, although it sits among them. Its
            // place in this list only decides its number, 502, because lookup goes by Type alone
            // and not by insertion order.
            knownTypes.Add(typeof(LeaderboardEntry<UserInfo>), 502);
            knownTypes.Add(typeof(KeyValuePair<string, List<int>>), 503);
            knownTypes.Add(typeof(KeyValuePair<string, long>), 504);
            knownTypes.Add(typeof(KeyValuePair<int, StatsResponse>), 505);
            knownTypes.Add(typeof(KeyValuePair<string, TorneVik.Common.Subscriptions.SubscriptionDto>), 506);
            knownTypes.Add(typeof(KeyValuePair<string, bool>), 507);
            knownTypes.Add(typeof(KeyValuePair<string, TorneVik.Common.PushOptIn.PushOptInMazeRecord>), 508);
            // PushOptInPromptType appears as the key type with two value types: int here (509) and
            // DateTime on the next line (510). These are two different pair Types, and each needs
            // its own entry.
            knownTypes.Add(typeof(KeyValuePair<TorneVik.Common.Enums.PushOptInPromptType, int>), 509);
            knownTypes.Add(typeof(KeyValuePair<TorneVik.Common.Enums.PushOptInPromptType, System.DateTime>), 510);
            knownTypes.Add(typeof(KeyValuePair<int, TorneVik.Common.Progression.ProgressionLevelDto>), 511);
            knownTypes.Add(typeof(KeyValuePair<string, TorneVik.Common.Progression.ProgressionManifestDto>), 512);
            knownTypes.Add(typeof(KeyValuePair<string, TorneVik.Common.Progression.ProgressionDto>), 513);
            knownTypes.Add(typeof(KeyValuePair<string, System.DateTime>), 514);
            knownTypes.Add(typeof(KeyValuePair<int, TorneVik.Common.Modules.Clubs.ClubLevelDto>), 515);
            knownTypes.Add(typeof(KeyValuePair<string, TorneVik.Common.Modules.Buffs.BuffDto>), 516);
            // DiskLRUCacheEntry has its own key at 442. This pair type with a string key is a
            // separate entry, so both the entry type and the pair that holds it resolve to a key.
            knownTypes.Add(typeof(KeyValuePair<string, DiskLRUCacheEntry>), 517);
            knownTypes.Add(typeof(KeyValuePair<string, Pantheon.Common.Modules.Puzzles.LocationMetaDto>), 518);
            knownTypes.Add(typeof(KeyValuePair<string, Pantheon.Common.Modules.Puzzles.LocationDto>), 519);
            knownTypes.Add(typeof(KeyValuePair<string, Pantheon.Common.Modules.Economy.PantheonCommodityDto>), 520);
            // The last entry is the pair type of the inner dictionary whose value is
            // List<AchievementWithProgress>, nested inside the pair registered at 486. The outer
            // and inner pair types are separate Types, each with its own key. After this Add the
            // count is 522, matching the capacity given at the top.
            knownTypes.Add(typeof(KeyValuePair<AchievementType, List<AchievementWithProgress>>), 521);
        }
    }
}
#pragma warning restore 1591, 0612, 3021
