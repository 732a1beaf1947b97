/*
 * Declares the protobuf-net contracts used in this namespace: user summaries, chat messages and
 * attachments, reward inbox entries, and scratcher and sit-and-go responses.
 * StartContextExtensions sorts StartContext values into families with switch statements. UserInfo
 * can be built empty, copied from another UserInfo, or filled from a UserDto.
 * RewardInboxItemTypeV2 works like an open enum keyed by a string: equality and hashing look only
 * at InternalValue, and a fixed set of static instances can carry an optional legacy enum value.
 */
using System;
using System.Collections.Generic;
using TorneVik.Common.Presence;
using ProtoBuf;

namespace TorneVik.Common
{
  /// <summary>
  /// Each method lists its member contexts as fall-through case labels and returns false for any
  /// value not named, so a StartContext that is left out of a list is treated as outside that
  /// family.
  /// </summary>
  public static class StartContextExtensions {
    /// <summary>
    /// True for five contexts. For example, MatchOfTheDay falls through to return true, while
    /// Random reaches the final return false.
    /// </summary>
    public static bool IsPromoted(this StartContext context) {
      switch (context) {
        case StartContext.PromotedBuddy:
        case StartContext.MatchOfTheDay:
        case StartContext.MainLobbyStartGamesMotd:
        case StartContext.MainLobbyStartGamesPromotedBuddy:
        case StartContext.EotoMotd:
          return true;
      }
      return false;
    }

    /// <summary>
    /// True for seven contexts, all phantom variants started from different screens.
    /// </summary>
    public static bool IsPhantom(this StartContext context) {
      switch (context) {
        case StartContext.PhantomFacebookFriend:
        case StartContext.PhantomNUXGame:
        case StartContext.EotoNewGamePhantomFacebook:
        case StartContext.OverflowMenuNewGamePhantomFacebook:
        case StartContext.MainLobbyNewGamePhantomFacebook:
        case StartContext.MainLobbyStartGamesPhantomFacebook:
        case StartContext.FriendsNewGamePhantomFacebook:
          return true;
      }
      return false;
    }

    /// <summary>
    /// True for four contexts: plain Random plus the three MatchMe entry points.
    /// </summary>
    public static bool IsRandom(this StartContext context) {
      switch (context) {
        case StartContext.Random:
        case StartContext.EotoNewGameMatchMe:
        case StartContext.OverflowMenuNewGameMatchMe:
        case StartContext.MainLobbyNewGameMatchMe:
          return true;
      }
      return false;
    }

    /// <summary>
    /// True for fifteen tournament entry points. A new tournament screen only counts here if it is
    /// added to this list.
    /// </summary>
    public static bool IsTournament(this StartContext context) {
      switch (context) {
        case StartContext.TournamentStandings:
        case StartContext.TournamentLeaderboards:
        case StartContext.TournamentNewGameMenu:
        case StartContext.TournamentTakeover:
        case StartContext.TournamentTakeoverMoreInfo:
        case StartContext.TournamentPostGame:
        case StartContext.TournamentDeepLink:
        case StartContext.TournamentMainMenu:
        case StartContext.TournamentAfterTurn:
        case StartContext.TournamentPromo:
        case StartContext.TournamentIncentivizedEntry:
        case StartContext.TournamentReentry:
        case StartContext.TournamentConcurrentList:
        case StartContext.TournamentEventLobby:
        case StartContext.TournamentEventLobbyDetails:
          return true;
      }
      return false;
    }

    /// <summary>
    /// Matches exactly one value, so this is the same as comparing context with
    /// BotChallengeRequested.
    /// </summary>
    public static bool IsBotChallengeRequested(this StartContext context) {
      if (context == StartContext.BotChallengeRequested)
        return true;
      return false;
    }

    /// <summary>
    /// True for only two contexts, SitAndGoPhantom and SitAndGoPreferRealUsers.
    /// </summary>
    public static bool IsSitAndGo(this StartContext context)
    {
      switch (context)
      {
        case StartContext.SitAndGoPhantom:
        case StartContext.SitAndGoPreferRealUsers:

          return true;
      }

      return false;
    }
  }

  [ProtoContract]
  [ProtobufGenericType(typeof(SimpleLeaderboardResponse<>))]
  public class UserInfo
  {
    /// <summary>
    /// Starts Behaviors as an empty list so callers can add to it without a null check. The other
    /// constructor and PopulateFromUser do not do this.
    /// </summary>
    public UserInfo()
    {
      Behaviors = new List<UserBehaviorDto>();
    }

    /// <summary>
    /// Shallow copy. Reference members such as Behaviors, UserPicture, EquippedVanityItems and
    /// Presence end up shared, so adding to one object's Behaviors list also changes the other's.
    /// The obsolete Level is not copied and stays 0. A null argument throws NullReferenceException.
    /// </summary>
    public UserInfo(UserInfo otherUserInfo)
    {
      UserId = otherUserInfo.UserId;
      Name = otherUserInfo.Name;
      DisplayName = otherUserInfo.DisplayName;
      UserPicture = otherUserInfo.UserPicture;
      TotalStarsEarned = otherUserInfo.TotalStarsEarned;
      PlayerType = otherUserInfo.PlayerType;
      StarLevel = otherUserInfo.StarLevel;
      EquippedVanityItems = otherUserInfo.EquippedVanityItems;
      Behaviors = otherUserInfo.Behaviors;
      Presence = otherUserInfo.Presence;
      Created = otherUserInfo.Created;
    }

    /// <summary>
    /// ProtoMember numbers are the field tags on the wire. Renumbering or reusing a tag breaks
    /// reading data that was already serialized.
    /// </summary>
    [ProtoMember(1)]
    public int UserId { get; set; }
    [ProtoMember(2)]
    public string Name { get; set; }
    [ProtoMember(3)]
    public string DisplayName { get; set; }
    [ProtoMember(4)]
    public UserPicture UserPicture { get; set; }
    [ProtoMember(5)]
    public int TotalStarsEarned { get; set; }
    /// <summary>
    /// Keeps tag 6 even though it is obsolete, so the tag is not reused by another member.
    /// </summary>
    [ProtoMember(6)]
    [Obsolete("Use StarLevel")]
    public int Level { get; set; }
    [ProtoMember(7)]
    public Common.PlayerType PlayerType { get; set; }
    [ProtoMember(8)]
    public int StarLevel { get; set; }
    [ProtoMember(9)]
    public EquippedVanityItems EquippedVanityItems { get; set; }
    [ProtoMember(10)]
    public List<UserBehaviorDto> Behaviors { get; set; }
    [ProtoMember(11)]
    public PresenceDto Presence { get; set; }
    [ProtoMember(12)]
    public DateTime? Created { get; set; }

    /// <summary>
    /// Overwrites only the id, name, picture, player type, display name and creation date. Stars,
    /// StarLevel, vanity items, Behaviors and Presence keep whatever values they already had.
    /// </summary>
    public void PopulateFromUser(UserDto userDto, bool includeDisplayName = false)
    {
      UserId = userDto.Id;
      Name = userDto.Name;
      UserPicture = userDto.UserPicture;
      PlayerType = userDto.PlayerType;

      // With the flag false, DisplayName becomes the plain Name. For example, Name "anna" and
      // DisplayName "Anna" give DisplayName "anna" unless includeDisplayName is true.
      if (includeDisplayName)
      {
        DisplayName = userDto.DisplayName;
      }
      else
      {
        DisplayName = userDto.Name;
      }
      Created = userDto.Created;
    }

    /// <summary>
    /// Obsolete with error set to true, so any code that references these getters fails to compile.
    /// The null-conditional operator makes each getter return null when UserPicture is null.
    /// </summary>
    [Obsolete("remove after dice unity is out", true)]
    public string PictureUrlSmall { get { return UserPicture?.Small; } }
    [Obsolete("remove after dice unity is out", true)]
    public string PictureUrlMedium { get { return UserPicture?.Medium; } }
    [Obsolete("remove after dice unity is out", true)]
    public string PictureUrlLarge { get { return UserPicture?.Large; } }
  }
  
  [ProtoContract]
  public class GooglePlayGamesRequest : Request
  {
    [ProtoMember(1)]
    public string AuthCode { get; set; }
  }

  /// <summary>
  /// Url and MimeType describe an attachment that is already stored. AttachmentCreateRequest below
  /// carries the raw content as a Base64 string instead.
  /// </summary>
  [ProtoContract]
  public class Attachment {
    [ProtoMember(1)]
    public string Url { get; set; }
    [ProtoMember(2)]
    public string MimeType { get; set; }
  }

  [ProtoContract]
  public class AttachmentCreateRequest {
    [ProtoMember(1)]
    public string Base64Payload { get; set; }
    [ProtoMember(2)]
    public string MimeType { get; set; }
  }

  [ProtoContract]
  [ProtobufGenericType(typeof(Response<>))]
  [ProtobufGenericType(typeof(Response<List<Message>>))]
  public class Message {
    [ProtoMember(1)]
    public long Id { get; set; }
    [ProtoMember(2)]
    public string ConversationId { get; set; }
    [ProtoMember(3)]
    public int SenderUserId { get; set; }
    [ProtoMember(4)]
    public string Text { get; set; }
    [ProtoMember(5)]
    public MessageType MessageType { get; set; }
    [ProtoMember(6)]
    public DateTime SentDate { get; set; }
    [ProtoMember(7)]
    public Attachment Attachment { get; set; }
  }

  /// <summary>
  /// The misspelled property name ConverationId is not written to the wire; only tag 1 is, so
  /// renaming the property would not change the serialized form.
  /// </summary>
  [ProtoContract]
  public class MessageCreateRequest : Request {
    [Obsolete("in legacy dice, conversationId is the gameId, wheel and dice unity don't need to set it.")]
    [ProtoMember(1)]
    public string ConverationId { get; set; }
    [ProtoMember(2)]
    public int RecipientUserId { get; set; }
    [ProtoMember(3)]
    public string Message { get; set; }
    [ProtoMember(4)]
    public AttachmentCreateRequest Attachment { get; set; }
  }

  [ProtoContract]
  [ProtobufGenericType(typeof(Response<RewardInboxEntryDto>))]
  public class RewardInboxEntryDto
  {
    [ProtoMember(1)]
    public string RewardId { get; set; }
    [ProtoMember(2)]
    public string Title { get; set; }
    [ProtoMember(3)]
    public string Metadata { get; set; }
    [ProtoMember(4)]
    public RewardInboxItemTypeV2 ItemType { get; set; }
    [ProtoMember(5)]
    public List<LineItemAdjustmentDto> Rewards { get; set; }
    [ProtoMember(6)]
    public DateTime Created { get; set; }
  }

  /// <summary>
  /// Equality compares the InternalValue string, so a deserialized instance equals the matching
  /// static field even though it is a different object.
  /// </summary>
  [ProtoContract]
  public class RewardInboxItemTypeV2
  {
    /// <summary>
    /// For serializer use only
    /// </summary>
    [Obsolete("For serializer use only", false)]
    public RewardInboxItemTypeV2() { }
    
    /// <summary>
    /// Public construction never sets a legacy value. Only the protected constructor can attach
    /// one.
    /// </summary>
    public RewardInboxItemTypeV2(string internalValue)
      : this(internalValue, null)
    { }

    protected RewardInboxItemTypeV2(string internalValue, RewardInboxItemType? legacyValue)
    {
      InternalValue = internalValue;
      LegacyValue = legacyValue;
    }

    [ProtoMember(1)]
    public string InternalValue { get; set; }

    /// <summary>
    /// Has no ProtoMember, so it is never serialized. After a round trip LegacyValue is null, even
    /// on an instance that compares equal to a static field that has one.
    /// </summary>
    [Obsolete("Should only be used to return value to legacy clients.")]
    public RewardInboxItemType? LegacyValue { get; set; }

    /// <summary>
    /// The "as" cast yields null for objects of other types, and the cast to object makes the null
    /// check use reference comparison rather than the overloaded operator. Two instances whose
    /// InternalValue is null compare equal.
    /// </summary>
    public override bool Equals(object obj)
    {
      var val = obj as RewardInboxItemTypeV2;
      if ((object)val == null)
      {
        return false;
      }
      return InternalValue == val.InternalValue;
    }

    public bool Equals(RewardInboxItemTypeV2 p)
    {
      if ((object)p == null)
      {
        return false;
      }

      return InternalValue == p.InternalValue;
    }

    /// <summary>
    /// Returns -1 for a null InternalValue. Otherwise it uses the string hash, so values that
    /// Equals treats as equal always hash the same.
    /// </summary>
    public override int GetHashCode()
    {
      return InternalValue == null ? -1 : InternalValue.GetHashCode();
    }

    /// <summary>
    /// The first twenty-three static values pair their string with the RewardInboxItemType member
    /// of the same name.
    /// </summary>
    public static readonly RewardInboxItemTypeV2 Unknown = new RewardInboxItemTypeV2("Unknown", RewardInboxItemType.Unknown);
    public static readonly RewardInboxItemTypeV2 RegularTournament = new RewardInboxItemTypeV2("RegularTournament", RewardInboxItemType.RegularTournament);
    public static readonly RewardInboxItemTypeV2 PremiumTournament = new RewardInboxItemTypeV2("PremiumTournament", RewardInboxItemType.PremiumTournament);
    public static readonly RewardInboxItemTypeV2 StatCompetition = new RewardInboxItemTypeV2("StatCompetition", RewardInboxItemType.StatCompetition);
    public static readonly RewardInboxItemTypeV2 CustomerService = new RewardInboxItemTypeV2("CustomerService", RewardInboxItemType.CustomerService);
    public static readonly RewardInboxItemTypeV2 SpecialEvent = new RewardInboxItemTypeV2("SpecialEvent", RewardInboxItemType.SpecialEvent);
    public static readonly RewardInboxItemTypeV2 SitAndGo = new RewardInboxItemTypeV2("SitAndGo", RewardInboxItemType.SitAndGo);
    public static readonly RewardInboxItemTypeV2 CommunityEvent = new RewardInboxItemTypeV2("CommunityEvent", RewardInboxItemType.CommunityEvent);
    public static readonly RewardInboxItemTypeV2 RankedPlay = new RewardInboxItemTypeV2("RankedPlay", RewardInboxItemType.RankedPlay);
    public static readonly RewardInboxItemTypeV2 DoOver = new RewardInboxItemTypeV2("DoOver", RewardInboxItemType.DoOver);
    public static readonly RewardInboxItemTypeV2 TeamPrizeLeaderboard = new RewardInboxItemTypeV2("TeamPrizeLeaderboard", RewardInboxItemType.TeamPrizeLeaderboard);
    public static readonly RewardInboxItemTypeV2 TournamentSeason = new RewardInboxItemTypeV2("TournamentSeason", RewardInboxItemType.TournamentSeason);
    public static readonly RewardInboxItemTypeV2 EndGameReward = new RewardInboxItemTypeV2("EndGameReward", RewardInboxItemType.EndGameReward);
    public static readonly RewardInboxItemTypeV2 Offerwall = new RewardInboxItemTypeV2("Offerwall", RewardInboxItemType.Offerwall);
    public static readonly RewardInboxItemTypeV2 DmsSeason = new RewardInboxItemTypeV2("DmsSeason", RewardInboxItemType.DmsSeason);
    public static readonly RewardInboxItemTypeV2 PvPWageringGameEndPayout =
      new RewardInboxItemTypeV2("PvPWageringGameEndPayout", RewardInboxItemType.PvPWageringGameEndPayout);
    public static readonly RewardInboxItemTypeV2 PvPWageringRefund =
      new RewardInboxItemTypeV2("PvPWageringRefund", RewardInboxItemType.PvPWageringRefund);
    public static readonly RewardInboxItemTypeV2 ClubLeveledUp = new RewardInboxItemTypeV2("ClubLeveledUp", RewardInboxItemType.ClubLeveledUp);
    public static readonly RewardInboxItemTypeV2 StorePurchaseTeamBonus = new RewardInboxItemTypeV2("StorePurchaseTeamBonus", RewardInboxItemType.StorePurchaseTeamBonus);
    public static readonly RewardInboxItemTypeV2 ClubTierCompleted = new RewardInboxItemTypeV2("ClubTierCompleted", RewardInboxItemType.ClubTierCompleted);
    public static readonly RewardInboxItemTypeV2 JoinRequestStatusChanged = new RewardInboxItemTypeV2("JoinRequestStatusChanged", RewardInboxItemType.JoinRequestStatusChanged);
    public static readonly RewardInboxItemTypeV2 UserRemovedFromClub = new RewardInboxItemTypeV2("UserRemovedFromClub", RewardInboxItemType.UserRemovedFromClub);
    public static readonly RewardInboxItemTypeV2 EndGameRewardV2 = new RewardInboxItemTypeV2("EndGameRewardV2", RewardInboxItemType.EndGameRewardV2);
    /// <summary>
    /// From here on, the eight remaining values use the public constructor and have no legacy
    /// counterpart, so their LegacyValue is null.
    /// </summary>
    public static readonly RewardInboxItemTypeV2 DtgChallengeCompleted = new RewardInboxItemTypeV2("DtgChallengeCompleted");
    public static readonly RewardInboxItemTypeV2 DtgCompleted = new RewardInboxItemTypeV2("DtgCompleted");
    public static readonly RewardInboxItemTypeV2 DtgContributorKickback = new RewardInboxItemTypeV2("DtgContributorKickback");
    public static readonly RewardInboxItemTypeV2 HermesCreditCommodity = new RewardInboxItemTypeV2("HermesCreditCommodity");

    public static readonly RewardInboxItemTypeV2 WelcomePack = new RewardInboxItemTypeV2("WelcomePack");
    public static readonly RewardInboxItemTypeV2 MatchOfTheDayIncentive = new RewardInboxItemTypeV2("MatchOfTheDayIncentive");
    public static readonly RewardInboxItemTypeV2 FacebookConnectIncentive = new RewardInboxItemTypeV2("FacebookConnectIncentive");
    public static readonly RewardInboxItemTypeV2 PhantomGameIncentive = new RewardInboxItemTypeV2("PhantomGameIncentive");

    /// <summary>
    /// The first check returns true for the same instance and for two nulls. After that, a single
    /// null gives false. Casting to object keeps these checks from calling this operator again and
    /// recursing.
    /// </summary>
    public static bool operator ==(RewardInboxItemTypeV2 left, RewardInboxItemTypeV2 right)
    {
      if ((object)left == (object)right)
      {
        return true;
      }

      if (((object)left == null) || ((object)right == null))
      {
        return false;
      }

      return left.InternalValue == right.InternalValue;
    }

    /// <summary>
    /// Defined as the negation of ==, so the two operators can never disagree.
    /// </summary>
    public static bool operator !=(RewardInboxItemTypeV2 left, RewardInboxItemTypeV2 right)
    {
      return !(left == right);
    }
  }

  /// <summary>
  /// Wraps the list of unclaimed entries together with a Version string that is passed through as
  /// is.
  /// </summary>
  [ProtoContract]
  [ProtobufGenericType(typeof(Response<>))]
  public class RewardInboxResponse
  {
    [ProtoMember(1)]
    public List<RewardInboxEntryDto> UnclaimedRewards { get; set; }
    [ProtoMember(2)]
    public string Version { get; set; }
  }

  [ProtoContract]
  [ProtobufGenericType(typeof(Response<>))]
  public class RedeemScratcherResponse
  {
    [ProtoMember(1)]
    public InventoryAdjustmentDto Adjustments { get; set; }
  }

  /// <summary>
  /// Maps string keys to the inventory adjustment for each scratcher. A protobuf map has no
  /// duplicate keys.
  /// </summary>
  [ProtoContract]
  [ProtobufGenericType(typeof(Response<>))]
  public class ScratcherManifestResponse
  {
    [ProtoMember(1)]
    public Dictionary<string,InventoryAdjustmentDto> ScratcherInventoryAdjustments { get; set; }
  }

  [ProtoContract]
  [ProtobufGenericType(typeof(Response<>))]
  public class SitAndGoListModel
  {
    [ProtoMember(1)]
    public List<SitAndGoTierModel> ActiveTiers { get; set; }
  }

  /// <summary>
  /// Like RewardInboxResponse, pairs a list with a Version string.
  /// </summary>
  [ProtoContract]
  [ProtobufGenericType(typeof(Response<>))]
  public class SitAndGoPlayerEntriesModel
  {
    [ProtoMember(1)]
    public List<SitAndGoPlayerModel> Entries { get; set; }
    [ProtoMember(2)]
    public string Version { get; set; }
  }
}
