/*
 * Converts club event, tier-climb and sit-and-go enum, tier schedule and inbox objects to and from
 * protobuf wire fields as static Read/Write overloads on the Serializers TypeModel. Each message
 * Read loops over field headers until ReadFieldHeader returns 0. It creates its target only once a
 * field arrives and registers it with NoteObject, then switches on the field number and skips
 * numbers it does not know. Each message Write first rejects any runtime subtype, then emits its
 * fields in ascending number order and leaves out null references and empty nullables. Nested
 * objects are framed between StartSubItem and EndSubItem and handed to the matching overload, so
 * the Inbox writers recurse into the other overloads here.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using TorneVik.Common.Enums;
using TorneVik.Common.Clubs.PusherEvents;
using TorneVik.Common.Modules.SitAndGo;
using TorneVik.Common.Modules.TreeClimb;
using TorneVik.Common.Modules.Inbox;

namespace Pantheon.Client
{
  public sealed partial class Serializers : TypeModel
  {
    /// <summary>
    /// Builds or fills a ClubMembershipUpdated from field 1 (UserId), field 2 (Update) and field 3
    /// (Role); a non-null value passed in is filled in place rather than replaced.
    /// </summary>
    private static TorneVik.Common.Clubs.PusherEvents.ClubMembershipUpdated Read(TorneVik.Common.Clubs.PusherEvents.ClubMembershipUpdated value, ProtoBuf.ProtoReader source)
    {
      // Declared outside the loop so each enum case can assign them before copying them to the
      // property; if a field repeats, the last occurrence wins.
      ClubMembershipUpdates val1 = default(ClubMembershipUpdates);
      ClubMembershipRoles val2 = default(ClubMembershipRoles);
      int fieldNumber;
      // A return of 0 marks the end of the current message or sub-item and ends the loop.
      while ((fieldNumber = source.ReadFieldHeader()) > 0)
      {
        // The instance is created lazily inside the loop, so a caller-supplied object is kept and
        // a new one exists only once a field has actually been read.
        if (value == null)
        {
          TorneVik.Common.Clubs.PusherEvents.ClubMembershipUpdated instance = new TorneVik.Common.Clubs.PusherEvents.ClubMembershipUpdated();
          ProtoBuf.ProtoReader.NoteObject(instance, source);
          value = instance;
        }
        int num;
        switch (fieldNumber)
        {
          case 1:
            num = source.ReadInt32();
            value.UserId = num;
            break;
          case 2:
            num = source.ReadInt32();
            // Wire numbers map to members by explicit case, not by cast, so the enum's own numeric
            // values need not match the wire: wire 2 becomes Unenrolled, and 6 reaches
            // ThrowEnumException, which raises an exception.
            switch (num)
            {
              case 0: val1 = ClubMembershipUpdates.Blocked; break;
              case 1: val1 = ClubMembershipUpdates.Enrolled; break;
              case 2: val1 = ClubMembershipUpdates.Unenrolled; break;
              case 3: val1 = ClubMembershipUpdates.Confirmed; break;
              case 4: val1 = ClubMembershipUpdates.Revoked; break;
              case 5: val1 = ClubMembershipUpdates.Left; break;
              default: source.ThrowEnumException(typeof(ClubMembershipUpdates), num); break;
            }
            value.Update = val1;
            break;
          case 3:
            num = source.ReadInt32();
            // Same explicit mapping for roles: wire 3 becomes Leader, and any value outside 0 to 3
            // is rejected through ThrowEnumException.
            switch (num)
            {
              case 0: val2 = ClubMembershipRoles.Advisor; break;
              case 1: val2 = ClubMembershipRoles.Member; break;
              case 2: val2 = ClubMembershipRoles.Agent; break;
              case 3: val2 = ClubMembershipRoles.Leader; break;
              default: source.ThrowEnumException(typeof(ClubMembershipRoles), num); break;
            }
            value.Role = val2;
            break;
          // Skipping unknown field numbers lets messages that carry extra fields still parse, with
          // the extra data dropped.
          default:
            source.SkipField();
            break;
        }
      }
      // A message with no fields at all still yields a fresh, registered instance rather than
      // null.
      if (value == null)
      {
        TorneVik.Common.Clubs.PusherEvents.ClubMembershipUpdated instance = new TorneVik.Common.Clubs.PusherEvents.ClubMembershipUpdated();
        ProtoBuf.ProtoReader.NoteObject(instance, source);
        value = instance;
      }
      return value;
    }
    private static void Write(TorneVik.Common.Clubs.PusherEvents.UserJoinRequestStatus value, ProtoBuf.ProtoWriter source)
    {
      // Only the exact type is accepted; an instance of a derived class goes to
      // ThrowUnexpectedSubtype instead of being written as the base type.
      if ((object) ((object) value).GetType() != (object) typeof (TorneVik.Common.Clubs.PusherEvents.UserJoinRequestStatus))
        TypeModel.ThrowUnexpectedSubtype(typeof (TorneVik.Common.Clubs.PusherEvents.UserJoinRequestStatus), ((object) value).GetType());
      string clubId = value.ClubId;
      // A null ClubId writes nothing for field 1, so the reader never calls the setter and the
      // property keeps its default.
      if (clubId != null)
      {
        ProtoWriter.WriteFieldHeader(1, WireType.String, source);
        ProtoWriter.WriteString(clubId, source);
      }
      ClubRequestStatuses clubRequestStatuses = value.Status;
      // The header for field 2 is written before the switch, so an unmapped status fails after the
      // header is already in the output.
      ProtoWriter.WriteFieldHeader(2, WireType.Variant, source);
      // Statuses map explicitly to wire numbers: Pending to 0, Approved to 1, Rejected to 2. These
      // are the same numbers the Read below maps back.
      switch (clubRequestStatuses)
      {
        case ClubRequestStatuses.Pending:
          ProtoWriter.WriteInt32(0, source);
          break;
        case ClubRequestStatuses.Approved:
          ProtoWriter.WriteInt32(1, source);
          break;
        case ClubRequestStatuses.Rejected:
          ProtoWriter.WriteInt32(2, source);
          break;
        default:
          ProtoWriter.ThrowEnumException(source, (object) clubRequestStatuses);
          break;
      }
      // UserId is always written, including 0, because int fields have no null case here.
      int userId = value.UserId;
      ProtoWriter.WriteFieldHeader(3, WireType.Variant, source);
      ProtoWriter.WriteInt32(userId, source);
    }
    /// <summary>
    /// Mirrors the writer's field numbers: 1 is ClubId, 2 is Status and 3 is UserId. An
    /// out-of-range status number is rejected rather than cast.
    /// </summary>
    private static TorneVik.Common.Clubs.PusherEvents.UserJoinRequestStatus Read(TorneVik.Common.Clubs.PusherEvents.UserJoinRequestStatus value, ProtoBuf.ProtoReader source)
    {
      ClubRequestStatuses val = default(ClubRequestStatuses);
      int fieldNumber;
      while ((fieldNumber = source.ReadFieldHeader()) > 0)
      {
        if (value == null)
        {
          TorneVik.Common.Clubs.PusherEvents.UserJoinRequestStatus instance = new TorneVik.Common.Clubs.PusherEvents.UserJoinRequestStatus();
          ProtoBuf.ProtoReader.NoteObject(instance, source);
          value = instance;
        }
        string str;
        int num;
        switch (fieldNumber)
        {
          case 1:
            str = source.ReadString();
            // The setter runs only for a non-null string, so an existing ClubId is not overwritten
            // with null.
            if (str != null)
              value.ClubId = str;
            break;
          case 2:
            num = source.ReadInt32();
            switch (num)
            {
              case 0: val = ClubRequestStatuses.Pending; break;
              case 1: val = ClubRequestStatuses.Approved; break;
              case 2: val = ClubRequestStatuses.Rejected; break;
              default: source.ThrowEnumException(typeof(ClubRequestStatuses), num); break;
            }
            value.Status = val;
            break;
          case 3:
            num = source.ReadInt32();
            value.UserId = num;
            break;
          default:
            source.SkipField();
            break;
        }
      }
      if (value == null)
      {
        TorneVik.Common.Clubs.PusherEvents.UserJoinRequestStatus instance = new TorneVik.Common.Clubs.PusherEvents.UserJoinRequestStatus();
        ProtoBuf.ProtoReader.NoteObject(instance, source);
        value = instance;
      }
      return value;
    }
    /// <summary>
    /// Plain enums are written as field 1 holding the raw cast to int, with no mapping table and no
    /// range check.
    /// </summary>
    private static void Write(TorneVik.Common.Modules.TreeClimb.LossConsequenceType value, ProtoBuf.ProtoWriter source)
    {
      ProtoWriter.WriteFieldHeader(1, WireType.Variant, source);
      ProtoWriter.WriteInt32((int) value, source);
    }
    /// <summary>
    /// Returns the int32 at the reader's current position cast straight to the enum, so a number
    /// with no named member comes back as an unnamed enum value instead of an error; the value
    /// argument is not used.
    /// </summary>
    private static TorneVik.Common.Modules.TreeClimb.LossConsequenceType Read(TorneVik.Common.Modules.TreeClimb.LossConsequenceType value, ProtoBuf.ProtoReader source)
    {
      return (TorneVik.Common.Modules.TreeClimb.LossConsequenceType) source.ReadInt32();
    }
    /// <summary>
    /// Same raw-int pattern as LossConsequenceType: field 1 carrying (int)value.
    /// </summary>
    private static void Write(TorneVik.Common.Modules.SitAndGo.RepeatInterval value, ProtoBuf.ProtoWriter source)
    {
      ProtoWriter.WriteFieldHeader(1, WireType.Variant, source);
      ProtoWriter.WriteInt32((int) value, source);
    }
    private static TorneVik.Common.Modules.SitAndGo.RepeatInterval Read(TorneVik.Common.Modules.SitAndGo.RepeatInterval value, ProtoBuf.ProtoReader source)
    {
      return (TorneVik.Common.Modules.SitAndGo.RepeatInterval) source.ReadInt32();
    }
    /// <summary>
    /// Same raw-int pattern: field 1 carrying (int)value, read back by a direct cast.
    /// </summary>
    private static void Write(TorneVik.Common.Modules.SitAndGo.SitAndGoFinalizeStrategy value, ProtoBuf.ProtoWriter source)
    {
      ProtoWriter.WriteFieldHeader(1, WireType.Variant, source);
      ProtoWriter.WriteInt32((int) value, source);
    }
    private static TorneVik.Common.Modules.SitAndGo.SitAndGoFinalizeStrategy Read(TorneVik.Common.Modules.SitAndGo.SitAndGoFinalizeStrategy value, ProtoBuf.ProtoReader source)
    {
      return (TorneVik.Common.Modules.SitAndGo.SitAndGoFinalizeStrategy) source.ReadInt32();
    }
    /// <summary>
    /// Writes Id, TierId, StartDate, IsRepeatable and RepeatInterval on every call; EndDate (field
    /// 4) is written only when it has a value.
    /// </summary>
    private static void Write(TorneVik.Common.Modules.SitAndGo.SitAndGoTierScheduleDto value, ProtoBuf.ProtoWriter source)
    {
      if ((object) ((object) value).GetType() != (object) typeof (TorneVik.Common.Modules.SitAndGo.SitAndGoTierScheduleDto))
        TypeModel.ThrowUnexpectedSubtype(typeof (TorneVik.Common.Modules.SitAndGo.SitAndGoTierScheduleDto), ((object) value).GetType());
      int id = value.Id;
      ProtoWriter.WriteFieldHeader(1, WireType.Variant, source);
      ProtoWriter.WriteInt32(id, source);
      int tierId = value.TierId;
      ProtoWriter.WriteFieldHeader(2, WireType.Variant, source);
      ProtoWriter.WriteInt32(tierId, source);
      // DateTime fields are encoded by BclHelpers as a nested value, which is why the header uses
      // WireType.String instead of a fixed-width type.
      DateTime startDate = value.StartDate;
      ProtoWriter.WriteFieldHeader(3, WireType.String, source);
      BclHelpers.WriteDateTime(startDate, source);
      DateTime? endDate = value.EndDate;
      // A null EndDate leaves field 4 out entirely; on read, the missing field means the EndDate
      // setter is never called.
      if (endDate.HasValue)
      {
        DateTime local = endDate.GetValueOrDefault();
        ProtoWriter.WriteFieldHeader(4, WireType.String, source);
        BclHelpers.WriteDateTime(local, source);
      }
      bool isRepeatable = value.IsRepeatable;
      ProtoWriter.WriteFieldHeader(5, WireType.Variant, source);
      ProtoWriter.WriteBoolean(isRepeatable, source);
      // Unlike the club enums, RepeatInterval goes out as a raw int cast; the Read below casts it
      // back the same way, so the round trip needs no mapping.
      RepeatInterval repeatInterval = value.RepeatInterval;
      ProtoWriter.WriteFieldHeader(6, WireType.Variant, source);
      ProtoWriter.WriteInt32((int) repeatInterval, source);
    }
    private static TorneVik.Common.Modules.SitAndGo.SitAndGoTierScheduleDto Read(TorneVik.Common.Modules.SitAndGo.SitAndGoTierScheduleDto value, ProtoBuf.ProtoReader source)
    {
      int fieldNumber;
      while ((fieldNumber = source.ReadFieldHeader()) > 0)
      {
        if (value == null)
        {
          TorneVik.Common.Modules.SitAndGo.SitAndGoTierScheduleDto instance = new TorneVik.Common.Modules.SitAndGo.SitAndGoTierScheduleDto();
          ProtoBuf.ProtoReader.NoteObject(instance, source);
          value = instance;
        }
        DateTime dateTime;
        int num;
        switch (fieldNumber)
        {
          case 1:
            num = source.ReadInt32();
            value.Id = num;
            break;
          case 2:
            num = source.ReadInt32();
            value.TierId = num;
            break;
          case 3:
            dateTime = ProtoBuf.BclHelpers.ReadDateTime(source);
            value.StartDate = dateTime;
            break;
          case 4:
            dateTime = ProtoBuf.BclHelpers.ReadDateTime(source);
            // The presence of field 4 is the only way EndDate becomes non-null during a read; the
            // decoded DateTime is wrapped into DateTime?.
            DateTime? nullable = new DateTime?(dateTime);
            value.EndDate = nullable;
            break;
          case 5:
            bool flag = source.ReadBoolean();
            value.IsRepeatable = flag;
            break;
          case 6:
            // No range check here: an unknown number is stored as an unnamed RepeatInterval value.
            RepeatInterval repeatInterval = (RepeatInterval) source.ReadInt32();
            value.RepeatInterval = repeatInterval;
            break;
          default:
            source.SkipField();
            break;
        }
      }
      if (value == null)
      {
        TorneVik.Common.Modules.SitAndGo.SitAndGoTierScheduleDto instance = new TorneVik.Common.Modules.SitAndGo.SitAndGoTierScheduleDto();
        ProtoBuf.ProtoReader.NoteObject(instance, source);
        value = instance;
      }
      return value;
    }
    /// <summary>
    /// Both fields are optional strings; returning early on a null Link has the same effect as
    /// skipping field 2, because it is the last field.
    /// </summary>
    private static void Write(TorneVik.Common.Modules.Inbox.CallToActionDto value, ProtoBuf.ProtoWriter source)
    {
      if ((object) ((object) value).GetType() != (object) typeof (TorneVik.Common.Modules.Inbox.CallToActionDto))
        TypeModel.ThrowUnexpectedSubtype(typeof (TorneVik.Common.Modules.Inbox.CallToActionDto), ((object) value).GetType());
      string title = value.Title;
      if (title != null)
      {
        ProtoWriter.WriteFieldHeader(1, WireType.String, source);
        ProtoWriter.WriteString(title, source);
      }
      string link = value.Link;
      if (link == null)
        return;
      ProtoWriter.WriteFieldHeader(2, WireType.String, source);
      ProtoWriter.WriteString(link, source);
    }
    /// <summary>
    /// Fields 1 and 2 fill Title and Link; null strings from the reader leave the existing
    /// properties untouched.
    /// </summary>
    private static TorneVik.Common.Modules.Inbox.CallToActionDto Read(TorneVik.Common.Modules.Inbox.CallToActionDto value, ProtoBuf.ProtoReader source)
    {
      int fieldNumber;
      while ((fieldNumber = source.ReadFieldHeader()) > 0)
      {
        if (value == null)
        {
          TorneVik.Common.Modules.Inbox.CallToActionDto instance = new TorneVik.Common.Modules.Inbox.CallToActionDto();
          ProtoBuf.ProtoReader.NoteObject(instance, source);
          value = instance;
        }
        string str;
        switch (fieldNumber)
        {
          case 1:
            str = source.ReadString();
            if (str != null)
              value.Title = str;
            break;
          case 2:
            str = source.ReadString();
            if (str != null)
              value.Link = str;
            break;
          default:
            source.SkipField();
            break;
        }
      }
      if (value == null)
      {
        TorneVik.Common.Modules.Inbox.CallToActionDto instance = new TorneVik.Common.Modules.Inbox.CallToActionDto();
        ProtoBuf.ProtoReader.NoteObject(instance, source);
        value = instance;
      }
      return value;
    }
    /// <summary>
    /// Fields 2 (Timestamp), 6 (IsRead) and 8 (ExpirationDate) are always written; the string
    /// fields and the nested Deeplink are written only when non-null.
    /// </summary>
    private static void Write(TorneVik.Common.Modules.Inbox.DeeplinkMessageDto value, ProtoBuf.ProtoWriter source)
    {
      if ((object) ((object) value).GetType() != (object) typeof (TorneVik.Common.Modules.Inbox.DeeplinkMessageDto))
        TypeModel.ThrowUnexpectedSubtype(typeof (TorneVik.Common.Modules.Inbox.DeeplinkMessageDto), ((object) value).GetType());
      string id = value.Id;
      if (id != null)
      {
        ProtoWriter.WriteFieldHeader(1, WireType.String, source);
        ProtoWriter.WriteString(id, source);
      }
      DateTime timestamp = value.Timestamp;
      ProtoWriter.WriteFieldHeader(2, WireType.String, source);
      BclHelpers.WriteDateTime(timestamp, source);
      string title = value.Title;
      if (title != null)
      {
        ProtoWriter.WriteFieldHeader(3, WireType.String, source);
        ProtoWriter.WriteString(title, source);
      }
      string description = value.Description;
      if (description != null)
      {
        ProtoWriter.WriteFieldHeader(4, WireType.String, source);
        ProtoWriter.WriteString(description, source);
      }
      string thumbnailUrl = value.ThumbnailUrl;
      if (thumbnailUrl != null)
      {
        ProtoWriter.WriteFieldHeader(5, WireType.String, source);
        ProtoWriter.WriteString(thumbnailUrl, source);
      }
      bool isRead = value.IsRead;
      ProtoWriter.WriteFieldHeader(6, WireType.Variant, source);
      ProtoWriter.WriteBoolean(isRead, source);
      CallToActionDto deeplink = value.Deeplink;
      // The nested CallToActionDto goes out as length-delimited field 7. The StartSubItem token
      // must be passed to EndSubItem after the inner Write, so the framing closes around exactly
      // the bytes that Write produced.
      if (deeplink != null)
      {
        ProtoWriter.WriteFieldHeader(7, WireType.String, source);
        SubItemToken token = ProtoWriter.StartSubItem((object) deeplink, source);
        Write(deeplink, source);
        ProtoWriter.EndSubItem(token, source);
      }
      DateTime expirationDate = value.ExpirationDate;
      ProtoWriter.WriteFieldHeader(8, WireType.String, source);
      BclHelpers.WriteDateTime(expirationDate, source);
    }
    /// <summary>
    /// Reads the eight fields the writer emits; field 7 is decoded as a nested sub-item through the
    /// CallToActionDto Read overload.
    /// </summary>
    private static TorneVik.Common.Modules.Inbox.DeeplinkMessageDto Read(TorneVik.Common.Modules.Inbox.DeeplinkMessageDto value, ProtoBuf.ProtoReader source)
    {
      int fieldNumber;
      while ((fieldNumber = source.ReadFieldHeader()) > 0)
      {
        if (value == null)
        {
          TorneVik.Common.Modules.Inbox.DeeplinkMessageDto instance = new TorneVik.Common.Modules.Inbox.DeeplinkMessageDto();
          ProtoBuf.ProtoReader.NoteObject(instance, source);
          value = instance;
        }
        string str;
        DateTime dateTime;
        switch (fieldNumber)
        {
          case 1:
            str = source.ReadString();
            if (str != null)
              value.Id = str;
            break;
          case 2:
            dateTime = ProtoBuf.BclHelpers.ReadDateTime(source);
            value.Timestamp = dateTime;
            break;
          case 3:
            str = source.ReadString();
            if (str != null)
              value.Title = str;
            break;
          case 4:
            str = source.ReadString();
            if (str != null)
              value.Description = str;
            break;
          case 5:
            str = source.ReadString();
            if (str != null)
              value.ThumbnailUrl = str;
            break;
          case 6:
            bool flag = source.ReadBoolean();
            value.IsRead = flag;
            break;
          case 7:
            // The current Deeplink is passed to the inner Read so that a repeated field 7 or an
            // already-populated instance is filled in rather than replaced.
            CallToActionDto deeplink = value.Deeplink;
            // StartSubItem limits the inner Read to this field's bytes, so the inner loop's
            // ReadFieldHeader returns 0 at the sub-item's end instead of consuming the outer
            // message.
            SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
            CallToActionDto callToActionDto = Read(deeplink, source);
            ProtoBuf.ProtoReader.EndSubItem(token, source);
            CallToActionDto local = callToActionDto;
            // The result is assigned only when non-null; the inner Read returns a new instance
            // even for an empty sub-item, so an empty field 7 still sets a Deeplink.
            if (local != null)
              value.Deeplink = local;
            break;
          case 8:
            dateTime = ProtoBuf.BclHelpers.ReadDateTime(source);
            value.ExpirationDate = dateTime;
            break;
          default:
            source.SkipField();
            break;
        }
      }
      if (value == null)
      {
        TorneVik.Common.Modules.Inbox.DeeplinkMessageDto instance = new TorneVik.Common.Modules.Inbox.DeeplinkMessageDto();
        ProtoBuf.ProtoReader.NoteObject(instance, source);
        value = instance;
      }
      return value;
    }
    /// <summary>
    /// Each list element is written as its own occurrence of the list's field: 1 for rewards, 2 for
    /// mail, 3 for deeplinks. Items keep their list order, for example two rewards produce two
    /// consecutive field-1 entries.
    /// </summary>
    private static void Write(TorneVik.Common.Modules.Inbox.InboxResponse value, ProtoBuf.ProtoWriter source)
    {
      if ((object) ((object) value).GetType() != (object) typeof (TorneVik.Common.Modules.Inbox.InboxResponse))
        TypeModel.ThrowUnexpectedSubtype(typeof (TorneVik.Common.Modules.Inbox.InboxResponse), ((object) value).GetType());
      List<RewardMessageDto> rewards = value.Rewards;
      List<RewardMessageDto> rewardMessageDtoList;
      // A null list and an empty list both write nothing for that field.
      if (rewards != null)
      {
        rewardMessageDtoList = rewards;
        foreach (RewardMessageDto instance in rewardMessageDtoList)
        {
          ProtoWriter.WriteFieldHeader(1, WireType.String, source);
          // Each element gets its own sub-item frame, and the overload chosen by its static type
          // writes the body inside the frame.
          SubItemToken token = ProtoWriter.StartSubItem((object) instance, source);
          Write(instance, source);
          ProtoWriter.EndSubItem(token, source);
        }
      }
      List<MailMessageDto> mail = value.Mail;
      if (mail != null)
      {
        List<MailMessageDto> mailMessageDtoList = mail;
        foreach (MailMessageDto instance in mailMessageDtoList)
        {
          ProtoWriter.WriteFieldHeader(2, WireType.String, source);
          SubItemToken token = ProtoWriter.StartSubItem((object) instance, source);
          Write(instance, source);
          ProtoWriter.EndSubItem(token, source);
        }
      }
      List<DeeplinkMessageDto> deeplinks = value.Deeplinks;
      // The null check returns early because deeplinks are the final section, so nothing after
      // them would be skipped.
      if (deeplinks == null)
        return;
      List<DeeplinkMessageDto> deeplinkMessageDtoList = deeplinks;
      foreach (DeeplinkMessageDto instance in deeplinkMessageDtoList)
      {
        ProtoWriter.WriteFieldHeader(3, WireType.String, source);
        SubItemToken token = ProtoWriter.StartSubItem((object) instance, source);
        Write(instance, source);
        ProtoWriter.EndSubItem(token, source);
      }
    }
  }
}
