/*
 * Routes protobuf-net's per-type write calls for the Serializers TypeModel. protobuf-net passes
 * Serialize an integer key standing for the value's type. One switch turns that key back into a
 * concrete type: it casts the boxed value and hands it, with the ProtoWriter, to the Write
 * overload for that type. Keys run without gaps from 0 to 521, and a payload type usually sits
 * directly before its Response<T> wrapper. Collection roots and KeyValuePair entry types come at
 * the end. The method keeps no state of its own, and everything it produces goes through dest, so
 * correct output depends on each case number matching the key the model assigns to that type.
 */
using System;
using System.Collections.Generic;
using System.Net;
using ProtoBuf;
using ProtoBuf.Meta;
using TorneVik.Client.Purchasing;
using TorneVik.Client.Services;
using TorneVik.Common;
using TorneVik.Common.Clubs.PusherEvents;
using TorneVik.Common.Enums;
using TorneVik.Common.Gifting;
using TorneVik.Common.ImageAsset;
using TorneVik.Common.Modules.Buffs;
using TorneVik.Common.Modules.Clubs;
using TorneVik.Common.Modules.ClubChat;
using TorneVik.Common.Modules.ClubChat.PusherEvents;
using TorneVik.Common.Modules.ClubNewsfeed;
using TorneVik.Common.Modules.Device;
using TorneVik.Common.Modules.Inbox;
using TorneVik.Common.Modules.SitAndGo;
using TorneVik.Common.Modules.TreeClimb;
using TorneVik.Common.News;
using TorneVik.Common.Presence;
using TorneVik.Common.PrizeBoxes;
using TorneVik.Common.Progression;
using TorneVik.Common.PushOptIn;
using TorneVik.Common.RecurringChallenges;
using TorneVik.Common.RewardInbox;
using TorneVik.Common.Subscriptions;
using TorneVik.Common.TournamentSeasons;
using TorneVik.Common.TreeClimb;
using TorneVik.Dice.Common;

namespace Pantheon.Client
{
    public sealed partial class Serializers : TypeModel
    {
        /// <summary>
        /// Overrides TypeModel's abstract per-key write hook. It returns nothing, so its only
        /// effect is whatever the chosen Write call puts into dest. The value arrives typed as
        /// object, which is why every branch begins with a cast, and the compile-time type of that
        /// cast picks the Write overload.
        /// </summary>
        protected override void Serialize(int key, object value, ProtoWriter dest)
        {
            // There is no default branch. A key outside 0 to 521 leaves the switch without writing
            // anything and without throwing, so an out-of-range key shows up as missing output
            // rather than an error. Inside the range, each case does exactly one cast and one
            // Write call and then breaks, so no two keys share a path through fall-through.
            switch (key)
            {
                // For a class, the cast accepts the type itself or any subclass. C# then picks the
                // overload from the cast's static type, so a subclass instance sent with key 0 is
                // written by the FacebookError overload. A null reference also passes the cast and
                // reaches Write as null. An instance of an unrelated class throws
                // InvalidCastException here, before dest is touched.
                case 0: Write((FacebookError)value, dest); break;
                case 1: Write((AchievementReadyEvent)value, dest); break;
                // Each key names one type, fixed at compile time by its cast. The key the caller
                // supplies decides the overload, and the runtime type of value plays no part
                // beyond passing or failing the cast.
                case 2: Write((ClientEffect)value, dest); break;
                case 3: Write((ClientVersion)value, dest); break;
                case 4: Write((ClubEvent)value, dest); break;
                // Keys 5 and 6 are separate types with separate overloads. If a value is sent
                // under the other of these two keys, it either fails the cast or, when the types
                // are related by inheritance, is written with the other type's field layout.
                case 5: Write((RawServerEvent)value, dest); break;
                case 6: Write((ServerEvent)value, dest); break;
                case 7: Write((Error)value, dest); break;
                case 8: Write((FeatureManifestResponse)value, dest); break;
                // Key 9 pairs with key 8. The closed generic Response<FeatureManifestResponse> is
                // a different type from its payload, so it has its own key and its own overload. A
                // wrapper instance sent with key 8 fails the cast: the key must describe the
                // outermost type of the object being written.
                case 9: Write((Response<FeatureManifestResponse>)value, dest); break;
                case 10: Write((Achievement)value, dest); break;
                case 11: Write((AchievementCompleteRequest)value, dest); break;
                case 12: Write((AchievementDto)value, dest); break;
                // A collection can be a root type. Key 13 casts to List<AchievementDto>, while the
                // element type AchievementDto keeps its own key, 12. The list and its element are
                // therefore two separate entries that can be renumbered independently.
                case 13: Write((List<AchievementDto>)value, dest); break;
                case 14: Write((AchievementGetResponse)value, dest); break;
                case 15: Write((Response<AchievementGetResponse>)value, dest); break;
                case 16: Write((AchievementIncrementMode)value, dest); break;
                case 17: Write((AchievementManifestResponse)value, dest); break;
                case 18: Write((Response<AchievementManifestResponse>)value, dest); break;
                // Unqualified names here resolve first through the enclosing Pantheon.Client and
                // Pantheon namespaces and only then through the using directives. Spelling out
                // TorneVik.Common ties keys 19 and 20 to the type declared there. If that type
                // moves, both casts must change together.
                case 19: Write((TorneVik.Common.AchievementManifestResponseV2)value, dest); break;
                case 20: Write((Response<TorneVik.Common.AchievementManifestResponseV2>)value, dest); break;
                case 21: Write((AchievementProgressDto)value, dest); break;
                case 22: Write((AchievementProgressResponse)value, dest); break;
                case 23: Write((Response<AchievementProgressResponse>)value, dest); break;
                case 24: Write((AchievementReward)value, dest); break;
                case 25: Write((AchievementRewardType)value, dest); break;
                case 26: Write((AchievementScope)value, dest); break;
                case 27: Write((AchievementsProgressEvent)value, dest); break;
                case 28: Write((AchievementsReadyToCompleteEvent)value, dest); break;
                case 29: Write((AchievementStatus)value, dest); break;
                case 30: Write((AchievementTrackingMethod)value, dest); break;
                case 31: Write((AchievementType)value, dest); break;
                case 32: Write((AchievementUpdateRequest)value, dest); break;
                case 33: Write((AchievementWithProgress)value, dest); break;
                case 34: Write((DailyAchievementReward)value, dest); break;
                case 35: Write((LevelUpEvent)value, dest); break;
                case 36: Write((UserAchievementsV4Dto)value, dest); break;
                case 37: Write((XpChangedEvent)value, dest); break;
                case 38: Write((PusherAuthRequest)value, dest); break;
                case 39: Write((PusherAuthResponse)value, dest); break;
                case 40: Write((Response<PusherAuthResponse>)value, dest); break;
                case 41: Write((TorneVik.Common.AutoLoginMatchedUserDto)value, dest); break;
                case 42: Write((AutoLoginResponse)value, dest); break;
                case 43: Write((Response<AutoLoginResponse>)value, dest); break;
                case 44: Write((GameCenterAuthRequest)value, dest); break;
                case 45: Write((SsoType)value, dest); break;
                case 46: Write((UserCreateRequest)value, dest); break;
                case 47: Write((UserLoginRequest)value, dest); break;
                case 48: Write((UserLoginResponse)value, dest); break;
                case 49: Write((Response<UserLoginResponse>)value, dest); break;
                case 50: Write((BatchedRequest)value, dest); break;
                case 51: Write((BatchedResponse)value, dest); break;
                case 52: Write((HeartbeatResponse)value, dest); break;
                case 53: Write((Response<HeartbeatResponse>)value, dest); break;
                case 54: Write((HttpMethod)value, dest); break;
                // Key 55 is the non-generic Response, a type distinct from every Response<T> in
                // this switch. A wrapped payload has to be sent under its own closed-generic key,
                // for example 60 for Response<GetContentResponse>, rather than under 55.
                case 55: Write((Response)value, dest); break;
                case 56: Write((ContentItem)value, dest); break;
                case 57: Write((FidelityType)value, dest); break;
                case 58: Write((FormFactor)value, dest); break;
                case 59: Write((GetContentResponse)value, dest); break;
                case 60: Write((Response<GetContentResponse>)value, dest); break;
                case 61: Write((ServerTestEvent)value, dest); break;
                case 62: Write((BuildType)value, dest); break;
                case 63: Write((ClientUpdate)value, dest); break;
                case 64: Write((GeoLocation)value, dest); break;
                case 65: Write((OpenRequest)value, dest); break;
                case 66: Write((OpenResponse)value, dest); break;
                case 67: Write((Response<OpenResponse>)value, dest); break;
                case 68: Write((Platform)value, dest); break;
                case 69: Write((PlatformStore)value, dest); break;
                case 70: Write((CommodityDto)value, dest); break;
                // Key 71 closes CommodityManifestResponse over CommodityDto, and key 72 wraps that
                // in Response<>. Each level of nesting is a new closed type with its own key. The
                // same generic definition closed over PantheonCommodityDto shows up again,
                // independently, at keys 483 and 484.
                case 71: Write((CommodityManifestResponse<CommodityDto>)value, dest); break;
                case 72: Write((Response<CommodityManifestResponse<CommodityDto>>)value, dest); break;
                case 73: Write((GrantedRewardDto)value, dest); break;
                case 74: Write((GrantedLineItemAdjustmentDto)value, dest); break;
                case 75: Write((InventoryAdjustmentDto)value, dest); break;
                case 76: Write((InventoryResponse)value, dest); break;
                case 77: Write((Response<InventoryResponse>)value, dest); break;
                case 78: Write((InventoryTransactionResponse)value, dest); break;
                case 79: Write((Response<InventoryTransactionResponse>)value, dest); break;
                case 80: Write((UserInventoryLineItemDto)value, dest); break;
                // Key 81 registers a whole dictionary as a root type. Its entry type,
                // KeyValuePair<string, UserInventoryLineItemDto>, has its own key, 496, and the
                // value type UserInventoryLineItemDto keeps key 80. The three keys name three
                // different types.
                case 81: Write((Dictionary<string, UserInventoryLineItemDto>)value, dest); break;
                case 82: Write((LineItemAdjustmentDto)value, dest); break;
                case 83: Write((RedemptionTokenRequest)value, dest); break;
                case 84: Write((ProductIdsResponseDto)value, dest); break;
                case 85: Write((Response<ProductIdsResponseDto>)value, dest); break;
                case 86: Write((PurchaseCountsDto)value, dest); break;
                case 87: Write((PurchaseRequest)value, dest); break;
                case 88: Write((PurchaseResponse)value, dest); break;
                case 89: Write((Response<PurchaseResponse>)value, dest); break;
                case 90: Write((RestoreRequest)value, dest); break;
                case 91: Write((RestoreResponse)value, dest); break;
                case 92: Write((StoreDto)value, dest); break;
                case 93: Write((StoreFrontDto)value, dest); break;
                case 94: Write((StoreFrontMappingDto)value, dest); break;
                case 95: Write((StoreFrontStoreListingDto)value, dest); break;
                case 96: Write((StoreListingSkuDto)value, dest); break;
                case 97: Write((StoreResponseDto)value, dest); break;
                case 98: Write((Response<StoreResponseDto>)value, dest); break;
                case 99: Write((SubscriptionPurchaseRequest)value, dest); break;
                case 100: Write((SubscriptionPurchaseDetails)value, dest); break;
                case 101: Write((SubscriptionPurchaseResponse)value, dest); break;
                case 102: Write((Response<SubscriptionPurchaseResponse>)value, dest); break;
                // Key 103 casts to BasePurchaseCreateRequest. Under the subclass rule above, any
                // derived request sent with this key is written through this overload rather than
                // one of its own.
                case 103: Write((BasePurchaseCreateRequest)value, dest); break;
                case 104: Write((BasicCommodityInfo)value, dest); break;
                case 105: Write((TorneVik.Common.CommoditiesResponse)value, dest); break;
                case 106: Write((Response<TorneVik.Common.CommoditiesResponse>)value, dest); break;
                case 107: Write((Commodity)value, dest); break;
                case 108: Write((CommodityCategory)value, dest); break;
                case 109: Write((CommodityCredit)value, dest); break;
                case 110: Write((CommodityCreditRequest)value, dest); break;
                case 111: Write((CommodityInfoDto)value, dest); break;
                case 112: Write((CommodityItemType)value, dest); break;
                case 113: Write((CommodityListAllResponse)value, dest); break;
                case 114: Write((Response<CommodityListAllResponse>)value, dest); break;
                case 115: Write((CommodityListResponse)value, dest); break;
                case 116: Write((CommodityMetadata)value, dest); break;
                case 117: Write((IAPGetResponse)value, dest); break;
                case 118: Write((IncentiveModel)value, dest); break;
                case 119: Write((InventoryGetResponse)value, dest); break;
                case 120: Write((Response<InventoryGetResponse>)value, dest); break;
                case 121: Write((InventoryInfo)value, dest); break;
                case 122: Write((InventoryItemType)value, dest); break;
                case 123: Write((LedgerEntryType)value, dest); break;
                case 124: Write((LedgerEntryTypeDto)value, dest); break;
                case 125: Write((ProductInfo)value, dest); break;
                case 126: Write((RankRewardModel)value, dest); break;
                case 127: Write((ReferenceAction)value, dest); break;
                case 128: Write((TorneVik.Common.ReferenceType)value, dest); break;
                case 129: Write((RewardModel)value, dest); break;
                case 130: Write((StorefrontVariablesRequest)value, dest); break;
                case 131: Write((TorneVik.Common.TimeLimitedSaleModel)value, dest); break;
                case 132: Write((UserSaleAssignment)value, dest); break;
                case 133: Write((V3PurchaseCreateResponse)value, dest); break;
                case 134: Write((ClaimRewardResponse)value, dest); break;
                case 135: Write((Response<ClaimRewardResponse>)value, dest); break;
                case 136: Write((CommunityEventModel)value, dest); break;
                case 137: Write((CommunityEventRewardInfoModel)value, dest); break;
                case 138: Write((CommunityEventsListModel)value, dest); break;
                case 139: Write((Response<CommunityEventsListModel>)value, dest); break;
                case 140: Write((CommunityGoalModel)value, dest); break;
                case 141: Write((CommunityTierModel)value, dest); break;
                case 142: Write((EventCategory)value, dest); break;
                case 143: Write((EventDto)value, dest); break;
                case 144: Write((EventModel)value, dest); break;
                case 145: Write((EventsResponse)value, dest); break;
                case 146: Write((Response<EventsResponse>)value, dest); break;
                case 147: Write((GameElementModel)value, dest); break;
                case 148: Write((GetEventsResponse)value, dest); break;
                case 149: Write((Response<GetEventsResponse>)value, dest); break;
                case 150: Write((MarqueeDto)value, dest); break;
                case 151: Write((MarqueeModel)value, dest); break;
                case 152: Write((PersonalGoalModel)value, dest); break;
                case 153: Write((PropertyGroupApiModel)value, dest); break;
                case 154: Write((TorneVik.Common.RewardInboxEntryModel)value, dest); break;
                case 155: Write((Response<TorneVik.Common.RewardInboxEntryModel>)value, dest); break;
                case 156: Write((RewardInboxItemType)value, dest); break;
                case 157: Write((SectionContentModel)value, dest); break;
                case 158: Write((SectionModel)value, dest); break;
                case 159: Write((SimpleLeaderboardRequest)value, dest); break;
                case 160: Write((TaggedScoreUpdateRequest)value, dest); break;
                case 161: Write((UnclaimedRewardsResponse)value, dest); break;
                case 162: Write((Response<UnclaimedRewardsResponse>)value, dest); break;
                case 163: Write((TorneVikEventCategory)value, dest); break;
                case 164: Write((TorneVik.Common.FtueLessonModel)value, dest); break;
                case 165: Write((TorneVik.Common.FtueLessonSlideModel)value, dest); break;
                case 166: Write((TorneVik.Common.FtueLessonsResponse)value, dest); break;
                case 167: Write((Response<TorneVik.Common.FtueLessonsResponse>)value, dest); break;
                case 168: Write((ScreenTrigger)value, dest); break;
                case 169: Write((EndGameRewardContext)value, dest); break;
                case 170: Write((GameListRequest)value, dest); break;
                case 171: Write((GameMode)value, dest); break;
                case 172: Write((GameOutcome)value, dest); break;
                case 173: Write((GameStatus)value, dest); break;
                case 174: Write((GameVersionDto)value, dest); break;
                // A value whose runtime type derives from PlayerStateBase still passes this cast
                // when sent with key 175, and it is written through the PlayerStateBase overload.
                // Only a separate key for the derived type would route it anywhere else.
                case 175: Write((PlayerStateBase)value, dest); break;
                case 176: Write((CustomStatistic)value, dest); break;
                case 177: Write((Condition)value, dest); break;
                case 178: Write((AggregationMethod)value, dest); break;
                case 179: Write((ScoreRange)value, dest); break;
                case 180: Write((StartContext)value, dest); break;
                case 181: Write((TutorialType)value, dest); break;
                case 182: Write((UserInfo)value, dest); break;
                // Key 183 is SimpleLeaderboardResponse closed over UserInfo (key 182), and key 184
                // wraps it again in Response<>. LeaderboardEntry<UserInfo>, which uses the same
                // type argument, is registered much later at key 502, so related generic types
                // need not have neighbouring keys.
                case 183: Write((SimpleLeaderboardResponse<UserInfo>)value, dest); break;
                case 184: Write((Response<SimpleLeaderboardResponse<UserInfo>>)value, dest); break;
                case 185: Write((GooglePlayGamesRequest)value, dest); break;
                case 186: Write((Attachment)value, dest); break;
                case 187: Write((AttachmentCreateRequest)value, dest); break;
                case 188: Write((Message)value, dest); break;
                // Key 189 wraps a list, not a single object. Response<List<Message>> and
                // Response<Message> at key 190 are two different closed types, so a list response
                // and a single-message response must go out under 189 and 190 respectively.
                // Swapping them throws at the cast.
                case 189: Write((Response<List<Message>>)value, dest); break;
                case 190: Write((Response<Message>)value, dest); break;
                case 191: Write((MessageCreateRequest)value, dest); break;
                case 192: Write((MessageStatus)value, dest); break;
                case 193: Write((MessageType)value, dest); break;
                case 194: Write((PhantomUserType)value, dest); break;
                case 195: Write((TorneVik.Common.RewardInboxEntryDto)value, dest); break;
                case 196: Write((Response<TorneVik.Common.RewardInboxEntryDto>)value, dest); break;
                case 197: Write((RewardInboxItemTypeV2)value, dest); break;
                case 198: Write((TorneVik.Common.RewardInboxResponse)value, dest); break;
                case 199: Write((Response<TorneVik.Common.RewardInboxResponse>)value, dest); break;
                case 200: Write((RedeemScratcherResponse)value, dest); break;
                case 201: Write((Response<RedeemScratcherResponse>)value, dest); break;
                case 202: Write((ScratcherManifestResponse)value, dest); break;
                case 203: Write((Response<ScratcherManifestResponse>)value, dest); break;
                // Keys 204 to 214 name each SitAndGo type with the TorneVik.Common prefix. Keys
                // 384 and 385 instead take the prefix TorneVik.Common.Modules.SitAndGo. The
                // namespace prefix, not the SitAndGo word in the simple name, decides which
                // declaration a cast targets.
                case 204: Write((TorneVik.Common.SitAndGoListModel)value, dest); break;
                case 205: Write((Response<TorneVik.Common.SitAndGoListModel>)value, dest); break;
                case 206: Write((TorneVik.Common.SitAndGoPlayerEntriesModel)value, dest); break;
                case 207: Write((Response<TorneVik.Common.SitAndGoPlayerEntriesModel>)value, dest); break;
                case 208: Write((TorneVik.Common.SitAndGoPlayerModel)value, dest); break;
                case 209: Write((TorneVik.Common.SitAndGoRankReward)value, dest); break;
                case 210: Write((TorneVik.Common.SitAndGoReward)value, dest); break;
                case 211: Write((TorneVik.Common.SitAndGoRoom)value, dest); break;
                case 212: Write((TorneVik.Common.SitAndGoStatus)value, dest); break;
                case 213: Write((TorneVik.Common.SitAndGoTierMetadataModel)value, dest); break;
                case 214: Write((TorneVik.Common.SitAndGoTierModel)value, dest); break;
                case 215: Write((ActiveTournamentPlayerDto)value, dest); break;
                case 216: Write((ActiveTournamentsResponse)value, dest); break;
                case 217: Write((Response<ActiveTournamentsResponse>)value, dest); break;
                case 218: Write((BuddiesLeaderboardUserInfoResponse)value, dest); break;
                case 219: Write((Response<BuddiesLeaderboardUserInfoResponse>)value, dest); break;
                case 220: Write((FinishedTournamentPlayerDto)value, dest); break;
                case 221: Write((LeaderboardLoadBehavior)value, dest); break;
                case 222: Write((TorneVik.Common.LeaderboardRankMethod)value, dest); break;
                case 223: Write((LeaderboardUserInfoEntry)value, dest); break;
                case 224: Write((LeaderboardUserInfoResponse)value, dest); break;
                case 225: Write((Response<LeaderboardUserInfoResponse>)value, dest); break;
                case 226: Write((PlayerEntry)value, dest); break;
                case 227: Write((TournamentCommodity)value, dest); break;
                case 228: Write((TournamentDto)value, dest); break;
                case 229: Write((Response<TournamentDto>)value, dest); break;
                case 230: Write((TournamentEntryRequest)value, dest); break;
                case 231: Write((TournamentHeaderDto)value, dest); break;
                case 232: Write((TournamentHistoryDto)value, dest); break;
                case 233: Write((TournamentHistoryResponse)value, dest); break;
                case 234: Write((Response<TournamentHistoryResponse>)value, dest); break;
                case 235: Write((TournamentInviteRequest)value, dest); break;
                case 236: Write((TournamentRankStandingDto)value, dest); break;
                case 237: Write((TournamentsFilter)value, dest); break;
                case 238: Write((TournamentStatus)value, dest); break;
                case 239: Write((TournamentType)value, dest); break;
                case 240: Write((UserBehaviorDto)value, dest); break;
                case 241: Write((BiggestBlowoutStatDto)value, dest); break;
                case 242: Write((CloseGamesStatDto)value, dest); break;
                case 243: Write((ClosestGameStatDto)value, dest); break;
                case 244: Write((PvPCustomStatDto)value, dest); break;
                case 245: Write((PlayerSingleGameStats)value, dest); break;
                case 246: Write((StatsResponse)value, dest); break;
                case 247: Write((UserDailyStats)value, dest); break;
                case 248: Write((UsersStatsResponse)value, dest); break;
                case 249: Write((Response<UsersStatsResponse>)value, dest); break;
                case 250: Write((UserStats)value, dest); break;
                case 251: Write((XpResponse)value, dest); break;
                case 252: Write((Response<XpResponse>)value, dest); break;
                case 253: Write((BlockListItem)value, dest); break;
                // BlockListItem appears in four forms across keys 253 to 256: bare, inside a
                // Response of a list, inside a Response of one item, and in
                // BlockListItemsResponse, whose own wrapper is key 257. Each form is a separate
                // type and needs its own case.
                case 254: Write((Response<List<BlockListItem>>)value, dest); break;
                case 255: Write((Response<BlockListItem>)value, dest); break;
                case 256: Write((BlockListItemsResponse)value, dest); break;
                case 257: Write((Response<BlockListItemsResponse>)value, dest); break;
                case 258: Write((BlockListRequest)value, dest); break;
                case 259: Write((BuddyListItem)value, dest); break;
                case 260: Write((BuddyListItemsResponse)value, dest); break;
                case 261: Write((Response<BuddyListItemsResponse>)value, dest); break;
                case 262: Write((DeviceUserDto)value, dest); break;
                case 263: Write((FriendDto)value, dest); break;
                case 264: Write((FriendListRequest)value, dest); break;
                case 265: Write((FriendListResponse)value, dest); break;
                case 266: Write((Response<FriendListResponse>)value, dest); break;
                case 267: Write((GameCenterUpdateRequest)value, dest); break;
                case 268: Write((HelpShiftUserMetadata)value, dest); break;
                case 269: Write((ImageUpload)value, dest); break;
                case 270: Write((InvitableFriendDto)value, dest); break;
                case 271: Write((PlayerType)value, dest); break;
                case 272: Write((SettingGetResponse)value, dest); break;
                case 273: Write((Response<SettingGetResponse>)value, dest); break;
                case 274: Write((UserDto)value, dest); break;
                case 275: Write((DemographicInfo)value, dest); break;
                case 276: Write((UserGetResponse)value, dest); break;
                case 277: Write((Response<UserGetResponse>)value, dest); break;
                case 278: Write((V3UserGetResponse)value, dest); break;
                case 279: Write((UserPicture)value, dest); break;
                case 280: Write((Response<UserPicture>)value, dest); break;
                case 281: Write((UserPictureUpdatedEvent)value, dest); break;
                case 282: Write((UserUpdateRequest)value, dest); break;
                case 283: Write((UserUpdateResponse)value, dest); break;
                case 284: Write((Response<UserUpdateResponse>)value, dest); break;
                case 285: Write((EquippedVanityItems)value, dest); break;
                case 286: Write((Response<EquippedVanityItems>)value, dest); break;
                case 287: Write((EquipVanityItemRequest)value, dest); break;
                // Key 288 wraps a request type, EquipVanityItemRequest, in Response<>. The switch
                // makes no distinction between requests and responses. All that matters is that
                // the key and the cast agree.
                case 288: Write((Response<EquipVanityItemRequest>)value, dest); break;
                case 289: Write((TreeClimbDto)value, dest); break;
                case 290: Write((TreeClimbFixedRewardDto)value, dest); break;
                case 291: Write((TreeClimbRewardResponse)value, dest); break;
                case 292: Write((Response<TreeClimbRewardResponse>)value, dest); break;
                case 293: Write((TreeClimbTimedRewardDto)value, dest); break;
                case 294: Write((TournamentSeasonCommunityDto)value, dest); break;
                case 295: Write((TournamentSeasonDto)value, dest); break;
                case 296: Write((TournamentSeasonInfoDto)value, dest); break;
                case 297: Write((TournamentSeasonPlayerDto)value, dest); break;
                case 298: Write((TournamentSeasonsResponse)value, dest); break;
                case 299: Write((Response<TournamentSeasonsResponse>)value, dest); break;
                case 300: Write((GrantSubscriptionResultDto)value, dest); break;
                case 301: Write((Response<GrantSubscriptionResultDto>)value, dest); break;
                case 302: Write((SubscriptionDto)value, dest); break;
                case 303: Write((SubscriptionGrantDto)value, dest); break;
                case 304: Write((SubscriptionReceiptInfoDto)value, dest); break;
                case 305: Write((SubscriptionsManifest)value, dest); break;
                case 306: Write((Response<SubscriptionsManifest>)value, dest); break;
                case 307: Write((TrialSubscriptionEligibilityResponse)value, dest); break;
                case 308: Write((Response<TrialSubscriptionEligibilityResponse>)value, dest); break;
                case 309: Write((UserSubscriptionDto)value, dest); break;
                case 310: Write((Response<List<UserSubscriptionDto>>)value, dest); break;
                case 311: Write((UserSubscriptionsDto)value, dest); break;
                case 312: Write((Response<UserSubscriptionsDto>)value, dest); break;
                case 313: Write((BatchClaimRewardsRequest)value, dest); break;
                case 314: Write((BatchClaimRewardsResponse)value, dest); break;
                case 315: Write((Response<BatchClaimRewardsResponse>)value, dest); break;
                case 316: Write((RecurringChallengeBuddiesResponse)value, dest); break;
                case 317: Write((Response<RecurringChallengeBuddiesResponse>)value, dest); break;
                case 318: Write((RecurringChallengeBuddyDto)value, dest); break;
                case 319: Write((RecurringChallengeDto)value, dest); break;
                case 320: Write((RecurringChallengeFeaturedItemDto)value, dest); break;
                case 321: Write((RecurringChallengeMilestoneDto)value, dest); break;
                case 322: Write((RecurringChallengeProgressEvent)value, dest); break;
                case 323: Write((RecurringChallengeResponse)value, dest); break;
                case 324: Write((Response<RecurringChallengeResponse>)value, dest); break;
                case 325: Write((RecurringChallengeRewardClaimed)value, dest); break;
                case 326: Write((RecurringChallengesResponse)value, dest); break;
                case 327: Write((Response<TorneVik.Common.RecurringChallenges.RecurringChallengesResponse>)value, dest); break;
                case 328: Write((PushOptInCacheModel)value, dest); break;
                case 329: Write((PushOptInMazeRecord)value, dest); break;
                case 330: Write((ClaimLevelRequest)value, dest); break;
                // Key 331 is the response to ClaimLevelRequest at key 330, and key 332 is its
                // wrapper. As with most pairs here, the request itself has no Response<> key.
                case 331: Write((ClaimLevelResponse)value, dest); break;
                case 332: Write((Response<ClaimLevelResponse>)value, dest); break;
                case 333: Write((LeagueProgressionDto)value, dest); break;
                case 334: Write((Response<LeagueProgressionDto>)value, dest); break;
                case 335: Write((ProgressionDto)value, dest); break;
                case 336: Write((Response<ProgressionDto>)value, dest); break;
                case 337: Write((ProgressionLevelDto)value, dest); break;
                // Keys 338 and 339 qualify ProgressionManifestDto with
                // TorneVik.Common.Progression. The KeyValuePair cast at key 512 uses the same
                // qualified name, so all three target one declaration.
                case 338: Write((TorneVik.Common.Progression.ProgressionManifestDto)value, dest); break;
                case 339: Write((Response<TorneVik.Common.Progression.ProgressionManifestDto>)value, dest); break;
                case 340: Write((ProgressionManifestResponse)value, dest); break;
                case 341: Write((Response<ProgressionManifestResponse>)value, dest); break;
                case 342: Write((ProgressionResponse)value, dest); break;
                case 343: Write((Response<ProgressionResponse>)value, dest); break;
                case 344: Write((PrizeBoxContentDto)value, dest); break;
                case 345: Write((PrizeBoxDto)value, dest); break;
                case 346: Write((Response<List<PrizeBoxDto>>)value, dest); break;
                case 347: Write((Response<PrizeBoxDto>)value, dest); break;
                case 348: Write((PrizeBoxesResponse)value, dest); break;
                case 349: Write((Response<PrizeBoxesResponse>)value, dest); break;
                case 350: Write((PrizeBoxLootDto)value, dest); break;
                case 351: Write((PrizeBoxTypeDto)value, dest); break;
                case 352: Write((Response<PrizeBoxTypeDto>)value, dest); break;
                case 353: Write((PrizeBoxTypeResponse)value, dest); break;
                case 354: Write((Response<PrizeBoxTypeResponse>)value, dest); break;
                case 355: Write((PrizeBoxTypesResponse)value, dest); break;
                case 356: Write((Response<PrizeBoxTypesResponse>)value, dest); break;
                case 357: Write((PresenceDto)value, dest); break;
                case 358: Write((PresenceStatus)value, dest); break;
                case 359: Write((NewsItemCategoryDto)value, dest); break;
                case 360: Write((NewsItemContentBlockDto)value, dest); break;
                case 361: Write((TorneVik.Common.News.NewsItemContentDto)value, dest); break;
                case 362: Write((NewsItemCountdownDto)value, dest); break;
                case 363: Write((NewsItemCtaDto)value, dest); break;
                case 364: Write((TorneVik.Common.News.NewsItemCtaType)value, dest); break;
                case 365: Write((NewsItemDto)value, dest); break;
                case 366: Write((TorneVik.Common.News.NewsItemStatus)value, dest); break;
                case 367: Write((NewsItemType)value, dest); break;
                case 368: Write((NewsResponse)value, dest); break;
                case 369: Write((Response<NewsResponse>)value, dest); break;
                case 370: Write((UserNewsItemDto)value, dest); break;
                case 371: Write((ImageAssetDto)value, dest); break;
                case 372: Write((ImageAssetResponse)value, dest); break;
                case 373: Write((Response<ImageAssetResponse>)value, dest); break;
                case 374: Write((FacebookGiftingClaimRequest)value, dest); break;
                case 375: Write((FacebookGiftingCooldownResponse)value, dest); break;
                case 376: Write((Response<FacebookGiftingCooldownResponse>)value, dest); break;
                case 377: Write((FacebookGiftingSendRequest)value, dest); break;
                case 378: Write((ReceivedGiftDto)value, dest); break;
                case 379: Write((ClubInfoUpdated)value, dest); break;
                case 380: Write((ClubLeveledUp)value, dest); break;
                case 381: Write((ClubMembershipUpdated)value, dest); break;
                case 382: Write((UserJoinRequestStatus)value, dest); break;
                case 383: Write((LossConsequenceType)value, dest); break;
                case 384: Write((TorneVik.Common.Modules.SitAndGo.RepeatInterval)value, dest); break;
                case 385: Write((TorneVik.Common.Modules.SitAndGo.SitAndGoFinalizeStrategy)value, dest); break;
                case 386: Write((SitAndGoTierScheduleDto)value, dest); break;
                case 387: Write((CallToActionDto)value, dest); break;
                case 388: Write((DeeplinkMessageDto)value, dest); break;
                case 389: Write((InboxResponse)value, dest); break;
                case 390: Write((Response<InboxResponse>)value, dest); break;
                case 391: Write((InboxResponseV2)value, dest); break;
                case 392: Write((Response<InboxResponseV2>)value, dest); break;
                case 393: Write((MailMessageDto)value, dest); break;
                case 394: Write((RewardMessageDto)value, dest); break;
                case 395: Write((RewardMessageDtoV2)value, dest); break;
                // Key 396, TargetDto, is followed without a gap by key 397. Inserting a type
                // between existing keys would shift every later case by one, and the model's key
                // for each of those types would have to shift with it.
                case 396: Write((TargetDto)value, dest); break;
                // From this key on, most types come from the Pantheon.Common namespaces and are
                // written with fully qualified names. The TorneVik imports don't cover them.
                case 397: Write((ClubConfigsDto)value, dest); break;
                // Key 398 wraps ClubConfigsDto, whose bare form is key 397. Keys 397 through 442
                // all name their types without a namespace prefix. Fully qualified Pantheon.Common
                // names begin at key 443.
                case 398: Write((Response<ClubConfigsDto>)value, dest); break;
                case 399: Write((ClubDto)value, dest); break;
                // Key 400 holds a list of clubs and key 401 a single club inside Response<>. The
                // member types use the same arrangement at keys 405 and 406.
                case 400: Write((Response<List<ClubDto>>)value, dest); break;
                case 401: Write((Response<ClubDto>)value, dest); break;
                case 402: Write((ClubInventoryDto)value, dest); break;
                case 403: Write((ClubLevelDto)value, dest); break;
                case 404: Write((ClubMemberDto)value, dest); break;
                case 405: Write((Response<List<ClubMemberDto>>)value, dest); break;
                case 406: Write((Response<ClubMemberDto>)value, dest); break;
                case 407: Write((ClubPerkDto)value, dest); break;
                case 408: Write((ClubProfileDto)value, dest); break;
                case 409: Write((ClubsPerksDto)value, dest); break;
                case 410: Write((Response<ClubsPerksDto>)value, dest); break;
                case 411: Write((CreateClubRequest)value, dest); break;
                case 412: Write((SearchClubsRequest)value, dest); break;
                case 413: Write((UpdateClubMembershipRequest)value, dest); break;
                case 414: Write((UpdateClubRequest)value, dest); break;
                case 415: Write((ClubNewsfeedItemDto)value, dest); break;
                case 416: Write((ClubChatDto)value, dest); break;
                case 417: Write((Response<ClubChatDto>)value, dest); break;
                case 418: Write((ClubChatEvent)value, dest); break;
                case 419: Write((BuffDto)value, dest); break;
                case 420: Write((Response<BuffDto>)value, dest); break;
                case 421: Write((BuffsManifest)value, dest); break;
                case 422: Write((Response<BuffsManifest>)value, dest); break;
                case 423: Write((UserBuffDto)value, dest); break;
                case 424: Write((Response<List<UserBuffDto>>)value, dest); break;
                case 425: Write((Response<UserBuffDto>)value, dest); break;
                case 426: Write((UserBuffResponse)value, dest); break;
                case 427: Write((Response<UserBuffResponse>)value, dest); break;
                case 428: Write((ClubMembershipRoles)value, dest); break;
                case 429: Write((ClubMembershipUpdates)value, dest); break;
                case 430: Write((ClubPerkFlags)value, dest); break;
                case 431: Write((ClubRequestStatuses)value, dest); break;
                case 432: Write((ClubTypes)value, dest); break;
                case 433: Write((PushOptInPromptType)value, dest); break;
                case 434: Write((SubscriptionFlags)value, dest); break;
                case 435: Write((SubscriptionGrantFlags)value, dest); break;
                case 436: Write((ResponseVersion)value, dest); break;
                case 437: Write((Inventory)value, dest); break;
                case 438: Write((InventoryItem)value, dest); break;
                case 439: Write((AppDataId)value, dest); break;
                case 440: Write((PurchaseState)value, dest); break;
                case 441: Write((DiskLRUCacheCollection)value, dest); break;
                // The collection type at key 441 and the entry type at key 442 have a third
                // related key, 517, for KeyValuePair<string, DiskLRUCacheEntry>. Renaming or
                // moving the entry type means editing both the cast here and the one at 517.
                case 442: Write((DiskLRUCacheEntry)value, dest); break;
                // Key 443 names PantheonDto at the root of Pantheon.Common, not inside one of the
                // Modules namespaces that the casts after it use.
                case 443: Write((Pantheon.Common.PantheonDto)value, dest); break;
                // Keys 444 to 446 follow the usual grouping for the Tutorials module:
                // TutorialCompleteDto, its Response<> wrapper at 445, then
                // TutorialCompleteRequest, which has no wrapper key.
                case 444: Write((Pantheon.Common.Modules.Tutorials.TutorialCompleteDto)value, dest); break;
                case 445: Write((Response<Pantheon.Common.Modules.Tutorials.TutorialCompleteDto>)value, dest); break;
                case 446: Write((Pantheon.Common.Modules.Tutorials.TutorialCompleteRequest)value, dest); break;
                case 447: Write((Pantheon.Common.Modules.Puzzles.LocationDto)value, dest); break;
                case 448: Write((Response<Pantheon.Common.Modules.Puzzles.LocationDto>)value, dest); break;
                case 449: Write((Pantheon.Common.Modules.Puzzles.LocationMetaDto)value, dest); break;
                case 450: Write((Response<Pantheon.Common.Modules.Puzzles.LocationMetaDto>)value, dest); break;
                case 451: Write((Pantheon.Common.Modules.Puzzles.PuzzleConfigResponse)value, dest); break;
                case 452: Write((Response<Pantheon.Common.Modules.Puzzles.PuzzleConfigResponse>)value, dest); break;
                case 453: Write((Pantheon.Common.Modules.Puzzles.PuzzleDto)value, dest); break;
                case 454: Write((Response<Pantheon.Common.Modules.Puzzles.PuzzleDto>)value, dest); break;
                // Keys 455 to 461 come from Puzzles.TempleOfChampions, split into Response and
                // Request sub-namespaces. Each response type is followed by its Response<>
                // wrapper. The one request, StartPuzzleRequest at 461, has none.
                case 455: Write((Pantheon.Common.Modules.Puzzles.TempleOfChampions.Response.ConfigResponse)value, dest); break;
                case 456: Write((Response<Pantheon.Common.Modules.Puzzles.TempleOfChampions.Response.ConfigResponse>)value, dest); break;
                // Key 457's EndLevelResponse shares its simple name with key 465's
                // EndLevelResponse under Puzzles.Game. The full namespace path is the only thing
                // that separates them, and the two are different types with different keys and
                // overloads.
                case 457: Write((Pantheon.Common.Modules.Puzzles.TempleOfChampions.Response.EndLevelResponse)value, dest); break;
                case 458: Write((Response<Pantheon.Common.Modules.Puzzles.TempleOfChampions.Response.EndLevelResponse>)value, dest); break;
                case 459: Write((Pantheon.Common.Modules.Puzzles.TempleOfChampions.Response.PuzzleProgressResponse)value, dest); break;
                case 460: Write((Response<Pantheon.Common.Modules.Puzzles.TempleOfChampions.Response.PuzzleProgressResponse>)value, dest); break;
                case 461: Write((Pantheon.Common.Modules.Puzzles.TempleOfChampions.Request.StartPuzzleRequest)value, dest); break;
                case 462: Write((Pantheon.Common.Modules.Puzzles.Game.ContinueLevelRequest)value, dest); break;
                case 463: Write((Pantheon.Common.Modules.Puzzles.Game.DebugLevelRequest)value, dest); break;
                case 464: Write((Pantheon.Common.Modules.Puzzles.Game.EndLevelRequest)value, dest); break;
                // Key 465 and its wrapper at 466 mirror the TempleOfChampions pair at 457 and 458.
                // When matching a value to its key, check the namespace and not just the simple
                // name, or the cast throws.
                case 465: Write((Pantheon.Common.Modules.Puzzles.Game.EndLevelResponse)value, dest); break;
                case 466: Write((Response<Pantheon.Common.Modules.Puzzles.Game.EndLevelResponse>)value, dest); break;
                case 467: Write((Pantheon.Common.Modules.Puzzles.Game.PuzzleProgressDto)value, dest); break;
                case 468: Write((Response<Pantheon.Common.Modules.Puzzles.Game.PuzzleProgressDto>)value, dest); break;
                case 469: Write((Pantheon.Common.Modules.Puzzles.Game.StartLevelRequest)value, dest); break;
                // Keys 470 to 481 are Idle module types. Only the three responses, at 473, 477 and
                // 480, get Response<> wrapper keys, each placed directly after its payload. The
                // config, request and runner types have no wrapper.
                case 470: Write((Pantheon.Common.Modules.Idle.IdleChestConfigDto)value, dest); break;
                case 471: Write((Pantheon.Common.Modules.Idle.IdleCoinRequest)value, dest); break;
                case 472: Write((Pantheon.Common.Modules.Idle.IdleCollectRandomRequest)value, dest); break;
                case 473: Write((Pantheon.Common.Modules.Idle.IdleConfigResponse)value, dest); break;
                case 474: Write((Response<Pantheon.Common.Modules.Idle.IdleConfigResponse>)value, dest); break;
                case 475: Write((Pantheon.Common.Modules.Idle.IdleRunnerConfigDto)value, dest); break;
                case 476: Write((Pantheon.Common.Modules.Idle.IdleRunnerLevelConfig)value, dest); break;
                case 477: Write((Pantheon.Common.Modules.Idle.IdleStatusAndTransactionResponse)value, dest); break;
                case 478: Write((Response<Pantheon.Common.Modules.Idle.IdleStatusAndTransactionResponse>)value, dest); break;
                case 479: Write((Pantheon.Common.Modules.Idle.IdleUserRunner)value, dest); break;
                case 480: Write((Pantheon.Common.Modules.Idle.IdleUserStatusResponse)value, dest); break;
                case 481: Write((Response<Pantheon.Common.Modules.Idle.IdleUserStatusResponse>)value, dest); break;
                case 482: Write((Pantheon.Common.Modules.Economy.PantheonCommodityDto)value, dest); break;
                // Key 483 closes the TorneVik.Common CommodityManifestResponse generic over
                // PantheonCommodityDto from Pantheon.Common.Modules.Economy. One generic
                // definition therefore produces independent keys here and at 71. Key 484 wraps
                // this closed type once more in Response<>.
                case 483: Write((TorneVik.Common.CommodityManifestResponse<Pantheon.Common.Modules.Economy.PantheonCommodityDto>)value, dest); break;
                case 484: Write((Response<TorneVik.Common.CommodityManifestResponse<Pantheon.Common.Modules.Economy.PantheonCommodityDto>>)value, dest); break;
                // Key 485 is System.Net.HttpStatusCode, an enum and so a value type. The cast
                // unboxes: a null value throws NullReferenceException instead of reaching Write.
                case 485: Write((HttpStatusCode)value, dest); break;
                // Keys 486 to 521 are closed KeyValuePair structs, except key 502. Key 486 is the
                // outer entry of a two-level map from AchievementScope to a dictionary keyed by
                // AchievementType. Its inner entry, KeyValuePair<AchievementType,
                // List<AchievementWithProgress>>, is the last key, 521.
                case 486: Write((KeyValuePair<AchievementScope, Dictionary<AchievementType, List<AchievementWithProgress>>>)value, dest); break;
                // Because KeyValuePair is a struct, these casts unbox. A null value throws
                // NullReferenceException. A pair with the right key type but another value type
                // also fails: a boxed KeyValuePair<int, int> sent with key 487 throws
                // InvalidCastException, since unboxing needs the exact closed type.
                case 487: Write((KeyValuePair<int, AchievementProgressDto>)value, dest); break;
                case 488: Write((KeyValuePair<int, int>)value, dest); break;
                case 489: Write((KeyValuePair<AchievementType, int>)value, dest); break;
                case 490: Write((KeyValuePair<int, DateTime>)value, dest); break;
                // Keys 491 and 492 share SsoType as the pair key but differ in value type,
                // DateTime versus string, so they are two types and two cases. SsoType itself is
                // key 45.
                case 491: Write((KeyValuePair<SsoType, DateTime>)value, dest); break;
                case 492: Write((KeyValuePair<SsoType, string>)value, dest); break;
                case 493: Write((KeyValuePair<string, string>)value, dest); break;
                // Key 494 pairs string with CommodityDto, the type at key 70. The pair's key and
                // the element's key are unrelated numbers, so renumbering key 70 leaves this case
                // where it is.
                case 494: Write((KeyValuePair<string, CommodityDto>)value, dest); break;
                case 495: Write((KeyValuePair<string, List<string>>)value, dest); break;
                case 496: Write((KeyValuePair<string, UserInventoryLineItemDto>)value, dest); break;
                case 497: Write((KeyValuePair<string, int>)value, dest); break;
                case 498: Write((KeyValuePair<string, StoreFrontMappingDto>)value, dest); break;
                case 499: Write((KeyValuePair<string, InventoryAdjustmentDto>)value, dest); break;
                // Keys 493 to 500 all have string as the pair key, and only the value type changes
                // from one case to the next. Here the value is SubscriptionPurchaseDetails, which
                // is key 100 on its own.
                case 500: Write((KeyValuePair<string, SubscriptionPurchaseDetails>)value, dest); break;
                case 501: Write((KeyValuePair<int, List<CommodityInfoDto>>)value, dest); break;
                // Key 502 is the one entry in this tail that is not a KeyValuePair. It is
                // LeaderboardEntry closed over UserInfo, the same type argument used by keys 183
                // and 184.
                case 502: Write((LeaderboardEntry<UserInfo>)value, dest); break;
                case 503: Write((KeyValuePair<string, List<int>>)value, dest); break;
                case 504: Write((KeyValuePair<string, long>)value, dest); break;
                // Key 505 maps an int to StatsResponse, key 246. Int-keyed pairs appear at 487,
                // 488, 490, 501, 505, 511 and 515, and each is a separate closed type with its own
                // case.
                case 505: Write((KeyValuePair<int, StatsResponse>)value, dest); break;
                case 506: Write((KeyValuePair<string, SubscriptionDto>)value, dest); break;
                case 507: Write((KeyValuePair<string, bool>)value, dest); break;
                case 508: Write((KeyValuePair<string, PushOptInMazeRecord>)value, dest); break;
                // Keys 509 and 510 both key on PushOptInPromptType, which is key 433, with int and
                // DateTime values. They unbox like every other pair here.
                case 509: Write((KeyValuePair<PushOptInPromptType, int>)value, dest); break;
                case 510: Write((KeyValuePair<PushOptInPromptType, DateTime>)value, dest); break;
                case 511: Write((KeyValuePair<int, ProgressionLevelDto>)value, dest); break;
                case 512: Write((KeyValuePair<string, TorneVik.Common.Progression.ProgressionManifestDto>)value, dest); break;
                case 513: Write((KeyValuePair<string, ProgressionDto>)value, dest); break;
                case 514: Write((KeyValuePair<string, DateTime>)value, dest); break;
                case 515: Write((KeyValuePair<int, ClubLevelDto>)value, dest); break;
                case 516: Write((KeyValuePair<string, BuffDto>)value, dest); break;
                case 517: Write((KeyValuePair<string, DiskLRUCacheEntry>)value, dest); break;
                // Keys 518 and 519 are string-keyed entries for the Puzzles LocationMetaDto and
                // LocationDto, whose bare forms are keys 449 and 447. Moving either type affects
                // its bare case, its wrapper and its pair case together.
                case 518: Write((KeyValuePair<string, Pantheon.Common.Modules.Puzzles.LocationMetaDto>)value, dest); break;
                case 519: Write((KeyValuePair<string, Pantheon.Common.Modules.Puzzles.LocationDto>)value, dest); break;
                case 520: Write((KeyValuePair<string, Pantheon.Common.Modules.Economy.PantheonCommodityDto>)value, dest); break;
                // Key 521 is the highest key handled. A type added after it would take key 522 and
                // leave keys 0 to 521 untouched. Adding one anywhere earlier would shift every
                // later case and its key together.
                case 521: Write((KeyValuePair<AchievementType, List<AchievementWithProgress>>)value, dest); break;
            }
        }
    }
}
