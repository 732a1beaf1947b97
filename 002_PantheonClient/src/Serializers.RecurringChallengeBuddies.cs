/*
 * Serializes and deserializes, with protobuf-net, the reward-claim and recurring-challenge message
 * types and their generic Response wrappers, as overloads on the partial TypeModel class. Each
 * Read overload loops over field headers, branches on the field number, creates the target object
 * the first time any field arrives and skips numbers it does not know. Each Write overload rejects
 * derived types and emits fields in ascending field-number order. Nested messages are framed with
 * StartSubItem/EndSubItem and handed to the overload that matches their static type, so the
 * payload, error, user and list-element types recurse through sibling Read and Write methods.
 * Every Response wrapper uses the same layout: Error in field 1, IsSuccess in 2, Trace in 3 and
 * the payload in 101.
 */
namespace Pantheon.Client
{
  public sealed partial class Serializers : global::ProtoBuf.Meta.TypeModel
  {
    /// <summary>
    /// Merges fields into the passed instance, or into a new one if it is null, so repeated fields
    /// append to lists the instance already holds rather than replacing them.
    /// </summary>
    private static global::TorneVik.Common.RewardInbox.BatchClaimRewardsResponse Read(global::TorneVik.Common.RewardInbox.BatchClaimRewardsResponse instance, global::ProtoBuf.ProtoReader source)
    {
      int num;
      // ReadFieldHeader yields 0 once the current message or sub-item is exhausted, which ends the
      // loop; the same loop shape is used by every Read overload below.
      while ((num = source.ReadFieldHeader()) > 0)
      {
        switch (num)
        {
          case 1:
            // The object is created lazily on the first field and registered with the reader
            // through NoteObject before any of its contents are read.
            if (instance == null) global::ProtoBuf.ProtoReader.NoteObject((instance = new global::TorneVik.Common.RewardInbox.BatchClaimRewardsResponse()), source);
            // The original list reference is kept so that, after reading, the code can tell
            // whether a new list had to be created.
            System.Collections.Generic.List<string> list = instance.RewardIds;
            var __pb__TorneVik_Common_RewardInbox_BatchClaimRewardsResponse_RewardIds = list;
            if (list == null) list = new System.Collections.Generic.List<string>();
            // Capturing the field number lets the do/while consume a run of consecutive entries,
            // for example three RewardIds strings in a row, in one pass; TryReadFieldHeader only
            // advances when the next header has this same number.
            int field = source.FieldNumber;
            do
            {
              list.Add(source.ReadString());
            } while (source.TryReadFieldHeader(field));
            // The property is written back only when a new list replaced a null one; a list the
            // property already held was filled in place.
            if (!object.ReferenceEquals(__pb__TorneVik_Common_RewardInbox_BatchClaimRewardsResponse_RewardIds, list)) instance.RewardIds = list;
            continue;
          // If field 2 arrives between two field-1 entries, case 1 simply runs again later and
          // keeps appending to the same list.
          case 2:
            if (instance == null) global::ProtoBuf.ProtoReader.NoteObject((instance = new global::TorneVik.Common.RewardInbox.BatchClaimRewardsResponse()), source);
            System.Collections.Generic.List<global::TorneVik.Common.GrantedRewardDto> list2 = instance.RewardsReceived;
            var __pb__TorneVik_Common_RewardInbox_BatchClaimRewardsResponse_RewardsReceived = list2;
            if (list2 == null) list2 = new System.Collections.Generic.List<global::TorneVik.Common.GrantedRewardDto>();
            int field2 = source.FieldNumber;
            do
            {
              // StartSubItem limits the reader to this element's length-prefixed bytes, and
              // EndSubItem below moves past them; the calls must stay paired around the nested
              // read.
              var tmp = global::ProtoBuf.ProtoReader.StartSubItem(source);
              // Casting null selects the GrantedRewardDto overload and makes it build a fresh
              // object for each element instead of merging into an earlier one.
              list2.Add(global::Pantheon.Client.Serializers.Read((global::TorneVik.Common.GrantedRewardDto)null, source));
              global::ProtoBuf.ProtoReader.EndSubItem(tmp, source);
            } while (source.TryReadFieldHeader(field2));
            if (!object.ReferenceEquals(__pb__TorneVik_Common_RewardInbox_BatchClaimRewardsResponse_RewardsReceived, list2)) instance.RewardsReceived = list2;
            continue;
          default:
            // Unknown field numbers are skipped instead of failing the read, but the instance is
            // still created first.
            if (instance == null) global::ProtoBuf.ProtoReader.NoteObject((instance = new global::TorneVik.Common.RewardInbox.BatchClaimRewardsResponse()), source);
            source.SkipField();
            continue;
        }
      }
      // A message with no fields at all still returns a non-null, default-constructed instance.
      if (instance == null) global::ProtoBuf.ProtoReader.NoteObject((instance = new global::TorneVik.Common.RewardInbox.BatchClaimRewardsResponse()), source);
      return instance;
    }
    private static void Write(global::TorneVik.Common.Response<global::TorneVik.Common.RewardInbox.BatchClaimRewardsResponse> instance, global::ProtoBuf.ProtoWriter dest)
    {
      // Only the exact type is accepted; any derived type throws, because only the fields below
      // would be written.
      if(instance.GetType() != typeof(global::TorneVik.Common.Response<global::TorneVik.Common.RewardInbox.BatchClaimRewardsResponse>)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.Response<global::TorneVik.Common.RewardInbox.BatchClaimRewardsResponse>), instance.GetType());
      {
        global::TorneVik.Common.Error tmp = instance.Error;
        if (tmp != null)
        {
          // The error is nested as a length-delimited sub-message, which is why the wire type is
          // String.
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
          global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(tmp, dest);
          global::Pantheon.Client.Serializers.Write(tmp, dest);
          global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
        }
      }
      {
        // IsSuccess is written even when false, unlike the reference fields, which are omitted
        // when null.
        bool tmp = instance.IsSuccess;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteBoolean(tmp, dest);
      }
      {
        // A null Trace writes nothing, while an empty string still writes the field with zero
        // length.
        string tmp = instance.Trace;
        if (tmp != null)
        {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
          global::ProtoBuf.ProtoWriter.WriteString(tmp, dest);
        }
      }
      {
        global::TorneVik.Common.RewardInbox.BatchClaimRewardsResponse tmp = instance.Data;
        if (tmp != null)
        {
          // The payload is placed at field 101, which is the number the matching Read overload
          // looks for.
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(101, global::ProtoBuf.WireType.String, dest);
          global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(tmp, dest);
          global::Pantheon.Client.Serializers.Write(tmp, dest);
          global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
        }
      }
    }

    /// <summary>
    /// Reads the Response wrapper that carries a BatchClaimRewardsResponse payload, merging into an
    /// existing instance when one is passed.
    /// </summary>
    private static global::TorneVik.Common.Response<global::TorneVik.Common.RewardInbox.BatchClaimRewardsResponse> Read(global::TorneVik.Common.Response<global::TorneVik.Common.RewardInbox.BatchClaimRewardsResponse> instance, global::ProtoBuf.ProtoReader source)
    {
      int num;
      while ((num = source.ReadFieldHeader()) > 0)
      {
        switch (num)
        {
          case 1:
            if (instance == null) global::ProtoBuf.ProtoReader.NoteObject((instance = new global::TorneVik.Common.Response<global::TorneVik.Common.RewardInbox.BatchClaimRewardsResponse>()), source);
            {
              // The current Error is passed into the nested read, so a repeated field 1 merges
              // into the same object rather than replacing it.
              global::TorneVik.Common.Error val = instance.Error;
              var tmp = global::ProtoBuf.ProtoReader.StartSubItem(source);
              val = global::Pantheon.Client.Serializers.Read(val, source);
              global::ProtoBuf.ProtoReader.EndSubItem(tmp, source);
              // The result is assigned only when non-null, so an existing value is never cleared.
              if (val != null) instance.Error = val;
            }
            continue;
          case 2:
            if (instance == null) global::ProtoBuf.ProtoReader.NoteObject((instance = new global::TorneVik.Common.Response<global::TorneVik.Common.RewardInbox.BatchClaimRewardsResponse>()), source);
            // Scalars are overwritten, so if field 2 appears twice the last value wins.
            instance.IsSuccess = source.ReadBoolean();
            continue;
          case 3:
            if (instance == null) global::ProtoBuf.ProtoReader.NoteObject((instance = new global::TorneVik.Common.Response<global::TorneVik.Common.RewardInbox.BatchClaimRewardsResponse>()), source);
            {
              string val = source.ReadString();
              if (val != null) instance.Trace = val;
            }
            continue;
          case 101:
            if (instance == null) global::ProtoBuf.ProtoReader.NoteObject((instance = new global::TorneVik.Common.Response<global::TorneVik.Common.RewardInbox.BatchClaimRewardsResponse>()), source);
            {
              // The payload merges the same way: an existing Data object receives the new fields
              // and keeps its list contents, to which new entries are appended.
              global::TorneVik.Common.RewardInbox.BatchClaimRewardsResponse val = instance.Data;
              var tmp = global::ProtoBuf.ProtoReader.StartSubItem(source);
              val = global::Pantheon.Client.Serializers.Read(val, source);
              global::ProtoBuf.ProtoReader.EndSubItem(tmp, source);
              if (val != null) instance.Data = val;
            }
            continue;
          default:
            if (instance == null) global::ProtoBuf.ProtoReader.NoteObject((instance = new global::TorneVik.Common.Response<global::TorneVik.Common.RewardInbox.BatchClaimRewardsResponse>()), source);
            source.SkipField();
            continue;
        }
      }
      if (instance == null) global::ProtoBuf.ProtoReader.NoteObject((instance = new global::TorneVik.Common.Response<global::TorneVik.Common.RewardInbox.BatchClaimRewardsResponse>()), source);
      return instance;
    }
    /// <summary>
    /// Writes each buddy as its own field-1 sub-message, a non-packed repeated field; a null or
    /// empty list writes no bytes at all.
    /// </summary>
    private static void Write(global::TorneVik.Common.RecurringChallenges.RecurringChallengeBuddiesResponse instance, global::ProtoBuf.ProtoWriter dest)
    {
      if(instance.GetType() != typeof(global::TorneVik.Common.RecurringChallenges.RecurringChallengeBuddiesResponse)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.RecurringChallenges.RecurringChallengeBuddiesResponse), instance.GetType());
      {
        System.Collections.Generic.List<global::TorneVik.Common.RecurringChallenges.RecurringChallengeBuddyDto> tmp = instance.Buddies;
        if (tmp != null)
        {
          var tmpBuddies = tmp;
          // Element order in the list is the order on the wire, and the reader appends in that
          // same order.
          foreach (var tmpItem in tmpBuddies)
          {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(tmpItem, dest);
            global::Pantheon.Client.Serializers.Write(tmpItem, dest);
            global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
          }
        }
      }
    }

    /// <summary>
    /// Reads the buddies response; if the stream has no field 1, Buddies keeps whatever value the
    /// new or passed instance already had.
    /// </summary>
    private static global::TorneVik.Common.RecurringChallenges.RecurringChallengeBuddiesResponse Read(global::TorneVik.Common.RecurringChallenges.RecurringChallengeBuddiesResponse instance, global::ProtoBuf.ProtoReader source)
    {
      int num;
      while ((num = source.ReadFieldHeader()) > 0)
      {
        switch (num)
        {
          case 1:
            if (instance == null) global::ProtoBuf.ProtoReader.NoteObject((instance = new global::TorneVik.Common.RecurringChallenges.RecurringChallengeBuddiesResponse()), source);
            System.Collections.Generic.List<global::TorneVik.Common.RecurringChallenges.RecurringChallengeBuddyDto> list = instance.Buddies;
            var __pb__TorneVik_Common_RecurringChallenges_RecurringChallengeBuddiesResponse_Buddies = list;
            // A list is created only when the property is null; otherwise entries go onto the
            // existing list.
            if (list == null) list = new System.Collections.Generic.List<global::TorneVik.Common.RecurringChallenges.RecurringChallengeBuddyDto>();
            int field = source.FieldNumber;
            do
            {
              var tmp = global::ProtoBuf.ProtoReader.StartSubItem(source);
              // Each buddy is read into a fresh object via the null cast, framed by the sub-item
              // calls around it.
              list.Add(global::Pantheon.Client.Serializers.Read((global::TorneVik.Common.RecurringChallenges.RecurringChallengeBuddyDto)null, source));
              global::ProtoBuf.ProtoReader.EndSubItem(tmp, source);
            } while (source.TryReadFieldHeader(field));
            // Same write-back rule as for RewardIds: only a newly created list is assigned to the
            // property.
            if (!object.ReferenceEquals(__pb__TorneVik_Common_RecurringChallenges_RecurringChallengeBuddiesResponse_Buddies, list)) instance.Buddies = list;
            continue;
          default:
            if (instance == null) global::ProtoBuf.ProtoReader.NoteObject((instance = new global::TorneVik.Common.RecurringChallenges.RecurringChallengeBuddiesResponse()), source);
            source.SkipField();
            continue;
        }
      }
      if (instance == null) global::ProtoBuf.ProtoReader.NoteObject((instance = new global::TorneVik.Common.RecurringChallenges.RecurringChallengeBuddiesResponse()), source);
      return instance;
    }
    /// <summary>
    /// Same wrapper layout as the batch-claim response: Error 1, IsSuccess 2, Trace 3 and the
    /// payload at 101.
    /// </summary>
    private static void Write(global::TorneVik.Common.Response<global::TorneVik.Common.RecurringChallenges.RecurringChallengeBuddiesResponse> instance, global::ProtoBuf.ProtoWriter dest)
    {
      if(instance.GetType() != typeof(global::TorneVik.Common.Response<global::TorneVik.Common.RecurringChallenges.RecurringChallengeBuddiesResponse>)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.Response<global::TorneVik.Common.RecurringChallenges.RecurringChallengeBuddiesResponse>), instance.GetType());
      {
        global::TorneVik.Common.Error tmp = instance.Error;
        if (tmp != null)
        {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
          global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(tmp, dest);
          global::Pantheon.Client.Serializers.Write(tmp, dest);
          global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
        }
      }
      {
        // IsSuccess is always emitted, so readers always receive an explicit value for it.
        bool tmp = instance.IsSuccess;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteBoolean(tmp, dest);
      }
      {
        string tmp = instance.Trace;
        if (tmp != null)
        {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
          global::ProtoBuf.ProtoWriter.WriteString(tmp, dest);
        }
      }
      {
        global::TorneVik.Common.RecurringChallenges.RecurringChallengeBuddiesResponse tmp = instance.Data;
        if (tmp != null)
        {
          // The buddies payload is nested as a length-delimited sub-message and delegated to the
          // buddies Write overload.
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(101, global::ProtoBuf.WireType.String, dest);
          global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(tmp, dest);
          global::Pantheon.Client.Serializers.Write(tmp, dest);
          global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
        }
      }
    }

    /// <summary>
    /// Mirror of the wrapper Write above; unknown fields are skipped and a body with no fields
    /// yields a default instance.
    /// </summary>
    private static global::TorneVik.Common.Response<global::TorneVik.Common.RecurringChallenges.RecurringChallengeBuddiesResponse> Read(global::TorneVik.Common.Response<global::TorneVik.Common.RecurringChallenges.RecurringChallengeBuddiesResponse> instance, global::ProtoBuf.ProtoReader source)
    {
      int num;
      while ((num = source.ReadFieldHeader()) > 0)
      {
        switch (num)
        {
          case 1:
            if (instance == null) global::ProtoBuf.ProtoReader.NoteObject((instance = new global::TorneVik.Common.Response<global::TorneVik.Common.RecurringChallenges.RecurringChallengeBuddiesResponse>()), source);
            {
              global::TorneVik.Common.Error val = instance.Error;
              var tmp = global::ProtoBuf.ProtoReader.StartSubItem(source);
              // The existing Error is handed to the nested read so repeated occurrences merge into
              // one object.
              val = global::Pantheon.Client.Serializers.Read(val, source);
              global::ProtoBuf.ProtoReader.EndSubItem(tmp, source);
              if (val != null) instance.Error = val;
            }
            continue;
          case 2:
            if (instance == null) global::ProtoBuf.ProtoReader.NoteObject((instance = new global::TorneVik.Common.Response<global::TorneVik.Common.RecurringChallenges.RecurringChallengeBuddiesResponse>()), source);
            instance.IsSuccess = source.ReadBoolean();
            continue;
          case 3:
            if (instance == null) global::ProtoBuf.ProtoReader.NoteObject((instance = new global::TorneVik.Common.Response<global::TorneVik.Common.RecurringChallenges.RecurringChallengeBuddiesResponse>()), source);
            {
              string val = source.ReadString();
              if (val != null) instance.Trace = val;
            }
            continue;
          case 101:
            if (instance == null) global::ProtoBuf.ProtoReader.NoteObject((instance = new global::TorneVik.Common.Response<global::TorneVik.Common.RecurringChallenges.RecurringChallengeBuddiesResponse>()), source);
            {
              global::TorneVik.Common.RecurringChallenges.RecurringChallengeBuddiesResponse val = instance.Data;
              var tmp = global::ProtoBuf.ProtoReader.StartSubItem(source);
              // An existing Data object is merged into, so its Buddies list grows instead of being
              // replaced.
              val = global::Pantheon.Client.Serializers.Read(val, source);
              global::ProtoBuf.ProtoReader.EndSubItem(tmp, source);
              if (val != null) instance.Data = val;
            }
            continue;
          default:
            if (instance == null) global::ProtoBuf.ProtoReader.NoteObject((instance = new global::TorneVik.Common.Response<global::TorneVik.Common.RecurringChallenges.RecurringChallengeBuddiesResponse>()), source);
            source.SkipField();
            continue;
        }
      }
      if (instance == null) global::ProtoBuf.ProtoReader.NoteObject((instance = new global::TorneVik.Common.Response<global::TorneVik.Common.RecurringChallenges.RecurringChallengeBuddiesResponse>()), source);
      return instance;
    }
    /// <summary>
    /// Writes one buddy entry: an optional nested user and a progress count.
    /// </summary>
    private static void Write(global::TorneVik.Common.RecurringChallenges.RecurringChallengeBuddyDto instance, global::ProtoBuf.ProtoWriter dest)
    {
      if(instance.GetType() != typeof(global::TorneVik.Common.RecurringChallenges.RecurringChallengeBuddyDto)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.RecurringChallenges.RecurringChallengeBuddyDto), instance.GetType());
      {
        global::TorneVik.Common.UserInfo tmp = instance.User;
        // The user sub-message is omitted when User is null, so reading the bytes back leaves User
        // as constructed.
        if (tmp != null)
        {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
          global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(tmp, dest);
          global::Pantheon.Client.Serializers.Write(tmp, dest);
          global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
        }
      }
      {
        // Progress is always written as a plain varint; under protobuf int32 encoding a negative
        // value such as -1 takes ten bytes, while 5 takes one.
        int tmp = instance.Progress;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
      }
    }

    /// <summary>
    /// Reads one buddy entry, merging into a passed instance or creating one.
    /// </summary>
    private static global::TorneVik.Common.RecurringChallenges.RecurringChallengeBuddyDto Read(global::TorneVik.Common.RecurringChallenges.RecurringChallengeBuddyDto instance, global::ProtoBuf.ProtoReader source)
    {
      int num;
      while ((num = source.ReadFieldHeader()) > 0)
      {
        switch (num)
        {
          case 1:
            if (instance == null) global::ProtoBuf.ProtoReader.NoteObject((instance = new global::TorneVik.Common.RecurringChallenges.RecurringChallengeBuddyDto()), source);
            {
              // The current User is passed in so its fields are merged rather than replaced by a
              // new object.
              global::TorneVik.Common.UserInfo val = instance.User;
              var tmp = global::ProtoBuf.ProtoReader.StartSubItem(source);
              val = global::Pantheon.Client.Serializers.Read(val, source);
              global::ProtoBuf.ProtoReader.EndSubItem(tmp, source);
              if (val != null) instance.User = val;
            }
            continue;
          case 2:
            if (instance == null) global::ProtoBuf.ProtoReader.NoteObject((instance = new global::TorneVik.Common.RecurringChallenges.RecurringChallengeBuddyDto()), source);
            // Reads the varint written by WriteInt32 back into Progress; a repeated field 2
            // overwrites the earlier value.
            instance.Progress = source.ReadInt32();
            continue;
          default:
            if (instance == null) global::ProtoBuf.ProtoReader.NoteObject((instance = new global::TorneVik.Common.RecurringChallenges.RecurringChallengeBuddyDto()), source);
            source.SkipField();
            continue;
        }
      }
      if (instance == null) global::ProtoBuf.ProtoReader.NoteObject((instance = new global::TorneVik.Common.RecurringChallenges.RecurringChallengeBuddyDto()), source);
      return instance;
    }
    /// <summary>
    /// Writes a recurring challenge: id, period bounds, optional warning date, score and goal, an
    /// optional featured item, milestones and two optional texts.
    /// </summary>
    private static void Write(global::TorneVik.Common.RecurringChallenges.RecurringChallengeDto instance, global::ProtoBuf.ProtoWriter dest)
    {
      if(instance.GetType() != typeof(global::TorneVik.Common.RecurringChallenges.RecurringChallengeDto)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.RecurringChallenges.RecurringChallengeDto), instance.GetType());
      {
        // Id is written even when zero, so every serialized challenge carries field 1.
        int tmp = instance.Id;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
      }
      {
        System.DateTime tmp = instance.PeriodStartDate;
        // BclHelpers writes the DateTime as its own nested message, which is why the header uses
        // the String wire type.
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
        global::ProtoBuf.BclHelpers.WriteDateTime(tmp, dest);
      }
      {
        // The period end is always written, even when it holds default(DateTime).
        System.DateTime tmp = instance.PeriodEndDate;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
        global::ProtoBuf.BclHelpers.WriteDateTime(tmp, dest);
      }
      {
        System.DateTime? tmp = instance.WarningDate;
        // A missing WarningDate writes no field at all, so a reader can tell it apart from any
        // real date.
        if (tmp != null)
        {
          // GetValueOrDefault is reached only after the null check, so it always yields the real
          // value here.
          System.DateTime value = tmp.GetValueOrDefault();
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, dest);
          global::ProtoBuf.BclHelpers.WriteDateTime(value, dest);
        }
      }
      {
        // CurrentScore and Goal are both always written, so a reader sees explicit zeros instead
        // of absent fields.
        int tmp = instance.CurrentScore;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
      }
      {
        int tmp = instance.Goal;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
      }
      {
        // The featured item is nested only when present; a null writes nothing for field 7.
        global::TorneVik.Common.RecurringChallenges.RecurringChallengeFeaturedItemDto tmp = instance.FeaturedItem;
        if (tmp != null)
        {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.String, dest);
          global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(tmp, dest);
          global::Pantheon.Client.Serializers.Write(tmp, dest);
          global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
        }
      }
      {
        // Each milestone gets its own field-8 header and sub-message, kept in list order; a null
        // or empty list writes nothing.
        System.Collections.Generic.List<global::TorneVik.Common.RecurringChallenges.RecurringChallengeMilestoneDto> tmp = instance.Milestones;
        if (tmp != null)
        {
          var tmpMilestones = tmp;
          foreach (var tmpItem in tmpMilestones)
          {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(tmpItem, dest);
            global::Pantheon.Client.Serializers.Write(tmpItem, dest);
            global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
          }
        }
      }
      {
        // GoalTitle is written only when non-null; an empty string still produces an empty field
        // 9.
        string tmp = instance.GoalTitle;
        if (tmp != null)
        {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.String, dest);
          global::ProtoBuf.ProtoWriter.WriteString(tmp, dest);
        }
      }
      {
        // GoalMessage follows the same rule as GoalTitle, using field 10.
        string tmp = instance.GoalMessage;
        if (tmp != null)
        {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.String, dest);
          global::ProtoBuf.ProtoWriter.WriteString(tmp, dest);
        }
      }
    }
  }
}
