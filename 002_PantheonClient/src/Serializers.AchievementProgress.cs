/*
 * Reads and writes achievement-related messages in protobuf wire format, using protobuf-net's
 * ProtoReader and ProtoWriter, as overloads on the partial Serializers type model. Writers emit
 * each field's number and wire type and then its value, wrapping nested messages and map entries
 * in StartSubItem/EndSubItem. Readers loop over field headers, act on each field by its number and
 * skip unknown ones. They create the target instance lazily and register it with NoteObject.
 * Nested messages and map entries go to other Read/Write overloads of the same class, so
 * Response<AchievementProgressResponse> reaches AchievementProgressResponse through field 101 and
 * maps go through the KeyValuePair overloads. Enum overloads either check the value against a
 * fixed set or cast the integer straight through.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using TorneVik.Common;

namespace Pantheon.Client
{
  public sealed partial class Serializers : ProtoBuf.Meta.TypeModel
  {

    /// <summary>
    /// Reads an AchievementProgressResponse from the current message, merging into obj when one is
    /// passed and creating one otherwise; the loop ends when ReadFieldHeader returns 0 at the end
    /// of the message or sub-item.
    /// </summary>
    private static TorneVik.Common.AchievementProgressResponse Read(TorneVik.Common.AchievementProgressResponse obj, ProtoBuf.ProtoReader reader) {
      for (int num = 0; (num = reader.ReadFieldHeader()) > 0;) {
        if (num == 1) {
          // The instance is created on the first field seen, not up front, so a caller-supplied
          // obj is kept; NoteObject registers the new instance with the reader before its fields
          // are filled.
          if (obj == null) {
            TorneVik.Common.AchievementProgressResponse achievementProgressResponse = new TorneVik.Common.AchievementProgressResponse();
            ProtoBuf.ProtoReader.NoteObject(achievementProgressResponse, reader);
            obj = achievementProgressResponse;
          }
          // Reuses the existing Progress map when present, so entries read here are added to what
          // it already holds.
          Dictionary<int, AchievementProgressDto> dictionary;
          Dictionary<int, AchievementProgressDto> dictionary2 = (dictionary = obj.Progress);
          if (dictionary == null) {
            dictionary = (dictionary2 = new Dictionary<int, AchievementProgressDto>());
          }
          // Remembers field 1 so the loop below keeps consuming consecutive map entries that carry
          // the same number.
          int fieldNumber = reader.FieldNumber;
          // TryReadFieldHeader consumes the next header only if it has the same field number;
          // otherwise it leaves it for the outer loop, so entries separated by other fields are
          // picked up on a later pass.
          do {
            // Each map entry is a length-delimited sub-message decoded by the KeyValuePair
            // overload from a default pair; Add through ICollection makes Dictionary throw on a
            // key already present rather than overwrite it.
            ICollection<KeyValuePair<int, AchievementProgressDto>> collection = dictionary;
            KeyValuePair<int, AchievementProgressDto> keyValuePair = default(KeyValuePair<int, AchievementProgressDto>);
            KeyValuePair<int, AchievementProgressDto> entry = keyValuePair;
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
            KeyValuePair<int, AchievementProgressDto> item = Read(entry, reader);
            ProtoBuf.ProtoReader.EndSubItem(token, reader);
            collection.Add(item);
          }
          while (reader.TryReadFieldHeader(fieldNumber));
          dictionary2 = ((dictionary2 != dictionary) ? dictionary : null);
          if (dictionary2 != null) {
            obj.Progress = dictionary2;
          }
        }
        else if (num == 2) {
          if (obj == null) {
            TorneVik.Common.AchievementProgressResponse achievementProgressResponse2 = new TorneVik.Common.AchievementProgressResponse();
            ProtoBuf.ProtoReader.NoteObject(achievementProgressResponse2, reader);
            obj = achievementProgressResponse2;
          }
          // Passes the current UserAchievements to the nested Read so a repeated field 2 merges
          // into the same object; the result is stored only when non-null.
          TorneVik.Common.UserAchievementsV4Dto userAchievements = obj.UserAchievements;
          ProtoBuf.SubItemToken token2 = ProtoBuf.ProtoReader.StartSubItem(reader);
          TorneVik.Common.UserAchievementsV4Dto userAchievementsV4Dto = Read(userAchievements, reader);
          ProtoBuf.ProtoReader.EndSubItem(token2, reader);
          TorneVik.Common.UserAchievementsV4Dto userAchievements2 = userAchievementsV4Dto;
          if (userAchievements2 != null) {
            obj.UserAchievements = userAchievements2;
          }
        }
        else {
          // Unknown field numbers are skipped, but the instance is still created, so a message
          // made only of unknown fields yields an empty object, not null.
          if (obj == null) {
            TorneVik.Common.AchievementProgressResponse achievementProgressResponse3 = new TorneVik.Common.AchievementProgressResponse();
            ProtoBuf.ProtoReader.NoteObject(achievementProgressResponse3, reader);
            obj = achievementProgressResponse3;
          }
          reader.SkipField();
        }
      }
      // A message with no fields at all also gets a fresh instance, so this method never returns
      // null.
      if (obj == null) {
        TorneVik.Common.AchievementProgressResponse achievementProgressResponse4 = new TorneVik.Common.AchievementProgressResponse();
        ProtoBuf.ProtoReader.NoteObject(achievementProgressResponse4, reader);
        obj = achievementProgressResponse4;
      }
      return obj;
    }
    /// <summary>
    /// Writes the response envelope: fields 1 to 3 hold the error, the success flag and the trace,
    /// and the payload goes in field 101.
    /// </summary>
    private static void Write(TorneVik.Common.Response<TorneVik.Common.AchievementProgressResponse> obj, ProtoBuf.ProtoWriter writer) {
      // Exact type check: a subclass instance throws instead of being written with this layout;
      // obj must be non-null because GetType is called on it first.
      if (obj.GetType() != typeof(TorneVik.Common.Response<TorneVik.Common.AchievementProgressResponse>)) {
        ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(TorneVik.Common.Response<TorneVik.Common.AchievementProgressResponse>), obj.GetType());
      }
      TorneVik.Common.Error error = obj.Error;
      // Null reference fields are left out entirely, and the reader then leaves the matching
      // property as it was.
      if (error != null) {
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
        // StartSubItem/EndSubItem wrap the nested Write so its bytes form one length-prefixed
        // block under field 1.
        ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(error, writer);
        Write(error, writer);
        ProtoBuf.ProtoWriter.EndSubItem(token, writer);
      }
      // IsSuccess has no presence check, so it is always written as field 2, even when false.
      bool isSuccess = obj.IsSuccess;
      ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
      ProtoBuf.ProtoWriter.WriteBoolean(isSuccess, writer);
      string trace = obj.Trace;
      if (trace != null) {
        ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
        ProtoBuf.ProtoWriter.WriteString(trace, writer);
      }
      TorneVik.Common.AchievementProgressResponse data = obj.Data;
      if (data != null) {
        ProtoBuf.ProtoWriter.WriteFieldHeader(101, ProtoBuf.WireType.String, writer);
        ProtoBuf.SubItemToken token2 = ProtoBuf.ProtoWriter.StartSubItem(data, writer);
        Write(data, writer);
        ProtoBuf.ProtoWriter.EndSubItem(token2, writer);
      }
    }

    /// <summary>
    /// Reverses the envelope Write above: reads fields 1, 2, 3 and 101 in whatever order they
    /// arrive and skips any other number.
    /// </summary>
    private static TorneVik.Common.Response<TorneVik.Common.AchievementProgressResponse> Read(TorneVik.Common.Response<TorneVik.Common.AchievementProgressResponse> obj, ProtoBuf.ProtoReader reader) {
      int fieldNumber;
      while ((fieldNumber = reader.ReadFieldHeader()) > 0) {
        if (fieldNumber == 1) {
          if (obj == null) {
            TorneVik.Common.Response<TorneVik.Common.AchievementProgressResponse> response = new TorneVik.Common.Response<TorneVik.Common.AchievementProgressResponse>();
            ProtoBuf.ProtoReader.NoteObject(response, reader);
            obj = response;
          }
          TorneVik.Common.Error error = obj.Error;
          ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
          // The existing Error is handed to the nested Read so several field-1 occurrences merge
          // into one object.
          TorneVik.Common.Error error2 = Read(error, reader);
          ProtoBuf.ProtoReader.EndSubItem(token, reader);
          TorneVik.Common.Error error3 = error2;
          if (error3 != null) {
            obj.Error = error3;
          }
        }
        else if (fieldNumber == 2) {
          if (obj == null) {
            TorneVik.Common.Response<TorneVik.Common.AchievementProgressResponse> response2 = new TorneVik.Common.Response<TorneVik.Common.AchievementProgressResponse>();
            ProtoBuf.ProtoReader.NoteObject(response2, reader);
            obj = response2;
          }
          // Scalar fields overwrite, so if field 2 appears twice the last value wins.
          bool flag = reader.ReadBoolean();
          obj.IsSuccess = flag;
        }
        else if (fieldNumber == 3) {
          if (obj == null) {
            TorneVik.Common.Response<TorneVik.Common.AchievementProgressResponse> response3 = new TorneVik.Common.Response<TorneVik.Common.AchievementProgressResponse>();
            ProtoBuf.ProtoReader.NoteObject(response3, reader);
            obj = response3;
          }
          // A trace read as null is ignored, so an existing Trace is kept.
          string text = reader.ReadString();
          if (text != null) {
            obj.Trace = text;
          }
        }
        else if (fieldNumber == 101) {
          if (obj == null) {
            TorneVik.Common.Response<TorneVik.Common.AchievementProgressResponse> response4 = new TorneVik.Common.Response<TorneVik.Common.AchievementProgressResponse>();
            ProtoBuf.ProtoReader.NoteObject(response4, reader);
            obj = response4;
          }
          TorneVik.Common.AchievementProgressResponse data = obj.Data;
          ProtoBuf.SubItemToken token2 = ProtoBuf.ProtoReader.StartSubItem(reader);
          // Field 101 is decoded by the AchievementProgressResponse overload at the top of this
          // file, which itself always returns a non-null instance.
          TorneVik.Common.AchievementProgressResponse achievementProgressResponse = Read(data, reader);
          ProtoBuf.ProtoReader.EndSubItem(token2, reader);
          TorneVik.Common.AchievementProgressResponse data2 = achievementProgressResponse;
          if (data2 != null) {
            obj.Data = data2;
          }
        }
        else {
          if (obj == null) {
            TorneVik.Common.Response<TorneVik.Common.AchievementProgressResponse> response5 = new TorneVik.Common.Response<TorneVik.Common.AchievementProgressResponse>();
            ProtoBuf.ProtoReader.NoteObject(response5, reader);
            obj = response5;
          }
          reader.SkipField();
        }
      }
      // As in the other readers, a message with no fields still returns a new, empty Response.
      if (obj == null) {
        TorneVik.Common.Response<TorneVik.Common.AchievementProgressResponse> response6 = new TorneVik.Common.Response<TorneVik.Common.AchievementProgressResponse>();
        ProtoBuf.ProtoReader.NoteObject(response6, reader);
        obj = response6;
      }
      return obj;
    }
    /// <summary>
    /// Writes a reward with the commodity key as field 1, the quantity as field 2 and the item type
    /// as field 4; no field 3 is written here.
    /// </summary>
    private static void Write(TorneVik.Common.AchievementReward obj, ProtoBuf.ProtoWriter writer) {
      if (obj.GetType() != typeof(TorneVik.Common.AchievementReward)) {
        ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(TorneVik.Common.AchievementReward), obj.GetType());
      }
      string commodityKey = obj.CommodityKey;
      if (commodityKey != null) {
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
        ProtoBuf.ProtoWriter.WriteString(commodityKey, writer);
      }
      // Quantity is nullable: with no value, field 2 is left out; with a value, GetValueOrDefault
      // just unwraps it.
      int? quantity = obj.Quantity;
      if (quantity != null) {
        int value = quantity.GetValueOrDefault();
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(value, writer);
      }
      CommodityItemType itemType = obj.ItemType;
      // The header for field 4 is written before the value is checked, and only the enum values 0
      // and 2 are accepted; any other value throws through ThrowEnumException.
      ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
      switch (itemType) {
        case (CommodityItemType) 0:
          ProtoBuf.ProtoWriter.WriteInt32(0, writer);
          break;
        case (CommodityItemType) 2:
          ProtoBuf.ProtoWriter.WriteInt32(2, writer);
          break;
        default:
          ProtoBuf.ProtoWriter.ThrowEnumException(writer, itemType); break;
      }
    }

    /// <summary>
    /// Reads the reward fields written by the Write above; they may arrive in any order, and
    /// unknown ones are skipped.
    /// </summary>
    private static TorneVik.Common.AchievementReward Read(TorneVik.Common.AchievementReward obj, ProtoBuf.ProtoReader reader) {
      int fieldNumber;
      while ((fieldNumber = reader.ReadFieldHeader()) > 0) {
        if (fieldNumber == 1) {
          if (obj == null) {
            TorneVik.Common.AchievementReward achievementReward = new TorneVik.Common.AchievementReward();
            ProtoBuf.ProtoReader.NoteObject(achievementReward, reader);
            obj = achievementReward;
          }
          string text = reader.ReadString();
          if (text != null) {
            obj.CommodityKey = text;
          }
        }
        else if (fieldNumber == 2) {
          if (obj == null) {
            TorneVik.Common.AchievementReward achievementReward2 = new TorneVik.Common.AchievementReward();
            ProtoBuf.ProtoReader.NoteObject(achievementReward2, reader);
            obj = achievementReward2;
          }
          // Any occurrence of field 2 gives Quantity a value, so a 0 on the wire is stored as 0,
          // not as missing.
          int? num = new int?(reader.ReadInt32());
          obj.Quantity = num;
        }
        else if (fieldNumber == 4) {
          if (obj == null) {
            TorneVik.Common.AchievementReward achievementReward3 = new TorneVik.Common.AchievementReward();
            ProtoBuf.ProtoReader.NoteObject(achievementReward3, reader);
            obj = achievementReward3;
          }
          // The integer is mapped back through the same two accepted values as in the writer: 2
          // becomes (CommodityItemType)2, while 1 throws through ThrowEnumException.
          int value = reader.ReadInt32();
          CommodityItemType commodityItemType = default(CommodityItemType);
          switch (value) {
            case 0:
              commodityItemType = (CommodityItemType) 0;
              break;
            case 2:
              commodityItemType = (CommodityItemType) 2;
              break;
            default:
              reader.ThrowEnumException(typeof(TorneVik.Common.CommodityItemType), value); break;
          }
          CommodityItemType itemType = commodityItemType;
          obj.ItemType = itemType;
        }
        else {
          if (obj == null) {
            TorneVik.Common.AchievementReward achievementReward4 = new TorneVik.Common.AchievementReward();
            ProtoBuf.ProtoReader.NoteObject(achievementReward4, reader);
            obj = achievementReward4;
          }
          reader.SkipField();
        }
      }
      if (obj == null) {
        TorneVik.Common.AchievementReward achievementReward5 = new TorneVik.Common.AchievementReward();
        ProtoBuf.ProtoReader.NoteObject(achievementReward5, reader);
        obj = achievementReward5;
      }
      return obj;
    }
    /// <summary>
    /// Writes the enum as a single varint field 1; only the values 1 and 2 pass, and anything else
    /// throws after the header is written.
    /// </summary>
    private static void Write(TorneVik.Common.AchievementRewardType obj, ProtoBuf.ProtoWriter writer) {
      ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
      switch (obj) {
        case (AchievementRewardType) 1:
          ProtoBuf.ProtoWriter.WriteInt32(1, writer);
          break;
        case (AchievementRewardType) 2:
          ProtoBuf.ProtoWriter.WriteInt32(2, writer);
          break;
        default:
          ProtoBuf.ProtoWriter.ThrowEnumException(writer, obj); break;
      }
    }

    private static TorneVik.Common.AchievementRewardType Read(TorneVik.Common.AchievementRewardType obj, ProtoBuf.ProtoReader reader) {
      // Reads one varint directly, without a field-header loop, and accepts only 1 and 2; for
      // example 3 throws, so only a checked value is returned.
      int value = reader.ReadInt32();
      AchievementRewardType achievementRewardType = default(AchievementRewardType);
      switch (value) {
        case 1:
          achievementRewardType = (AchievementRewardType) 1;
          break;
        case 2:
          achievementRewardType = (AchievementRewardType) 2;
          break;
        default:
          reader.ThrowEnumException(typeof(TorneVik.Common.AchievementRewardType), value); break;
      }
      return achievementRewardType;
    }
    /// <summary>
    /// Writes the value as field 1 with a plain cast and no check, so any integer value of the enum
    /// is written.
    /// </summary>
    private static void Write(TorneVik.Common.AchievementScope obj, ProtoBuf.ProtoWriter writer) {
      ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
      ProtoBuf.ProtoWriter.WriteInt32((int)obj, writer);
    }

    /// <summary>
    /// Casts the integer read straight to the enum, so values outside the declared members pass
    /// through unchanged.
    /// </summary>
    private static TorneVik.Common.AchievementScope Read(TorneVik.Common.AchievementScope obj, ProtoBuf.ProtoReader reader) {
      return (AchievementScope)reader.ReadInt32();
    }
    /// <summary>
    /// Writes the NewProgress map as repeated field 1, one length-delimited entry per pair in
    /// dictionary enumeration order; a null map writes nothing.
    /// </summary>
    private static void Write(TorneVik.Common.AchievementsProgressEvent obj, ProtoBuf.ProtoWriter writer) {
      if (obj.GetType() != typeof(TorneVik.Common.AchievementsProgressEvent)) {
        ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(TorneVik.Common.AchievementsProgressEvent), obj.GetType());
      }
      Dictionary<int, int> newProgress = obj.NewProgress;
      if (newProgress != null) {
        IEnumerator<KeyValuePair<int, int>> enumerator = newProgress.GetEnumerator();
        while (enumerator.MoveNext()) {
          KeyValuePair<int, int> keyValuePair = enumerator.Current;
          ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
          // StartSubItem is given null instead of an instance; the KeyValuePair overload writes
          // the pair's contents inside the length-delimited block.
          ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
          Write(keyValuePair, writer);
          ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
      }
    }

    /// <summary>
    /// Rebuilds NewProgress from repeated field-1 entries, adding to an existing map when obj
    /// already has one.
    /// </summary>
    private static TorneVik.Common.AchievementsProgressEvent Read(TorneVik.Common.AchievementsProgressEvent obj, ProtoBuf.ProtoReader reader) {
      int fieldNumber;
      while ((fieldNumber = reader.ReadFieldHeader()) > 0) {
        if (fieldNumber == 1) {
          if (obj == null) {
            TorneVik.Common.AchievementsProgressEvent achievementsProgressEvent = new TorneVik.Common.AchievementsProgressEvent();
            ProtoBuf.ProtoReader.NoteObject(achievementsProgressEvent, reader);
            obj = achievementsProgressEvent;
          }
          Dictionary<int, int> dictionary;
          Dictionary<int, int> dictionary2 = (dictionary = obj.NewProgress);
          if (dictionary == null) {
            dictionary = (dictionary2 = new Dictionary<int, int>());
          }
          // Consecutive field-1 headers are consumed here in one run; TryReadFieldHeader stops at
          // any other number, which the outer while then handles.
          int fieldNumber2 = reader.FieldNumber;
          do {
            ICollection<KeyValuePair<int, int>> collection = dictionary;
            KeyValuePair<int, int> keyValuePair = default(KeyValuePair<int, int>);
            KeyValuePair<int, int> entry = keyValuePair;
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
            KeyValuePair<int, int> item = Read(entry, reader);
            ProtoBuf.ProtoReader.EndSubItem(token, reader);
            // Adding through ICollection throws on a key already present, so a repeated key in the
            // stream fails the read.
            collection.Add(item);
          }
          while (reader.TryReadFieldHeader(fieldNumber2));
          dictionary2 = ((dictionary2 != dictionary) ? dictionary : null);
          if (dictionary2 != null) {
            obj.NewProgress = dictionary2;
          }
        }
        else {
          if (obj == null) {
            TorneVik.Common.AchievementsProgressEvent achievementsProgressEvent2 = new TorneVik.Common.AchievementsProgressEvent();
            ProtoBuf.ProtoReader.NoteObject(achievementsProgressEvent2, reader);
            obj = achievementsProgressEvent2;
          }
          reader.SkipField();
        }
      }
      if (obj == null) {
        TorneVik.Common.AchievementsProgressEvent achievementsProgressEvent3 = new TorneVik.Common.AchievementsProgressEvent();
        ProtoBuf.ProtoReader.NoteObject(achievementsProgressEvent3, reader);
        obj = achievementsProgressEvent3;
      }
      return obj;
    }
    /// <summary>
    /// Writes each id as its own field-1 varint with one header per value, the unpacked form; an
    /// empty or null list writes nothing.
    /// </summary>
    private static void Write(TorneVik.Common.AchievementsReadyToCompleteEvent obj, ProtoBuf.ProtoWriter writer) {
      if (obj.GetType() != typeof(TorneVik.Common.AchievementsReadyToCompleteEvent)) {
        ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(TorneVik.Common.AchievementsReadyToCompleteEvent), obj.GetType());
      }
      List<int> achievementIds = obj.AchievementIds;
      if (achievementIds != null) {
        using (List<int>.Enumerator enumerator = achievementIds.GetEnumerator()) {
          while (enumerator.MoveNext()) {
            int num = enumerator.Current;
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(num, writer);
          }
        }
      }
    }

    /// <summary>
    /// Reads AchievementIds from field 1 and accepts both the unpacked form written above and the
    /// packed form.
    /// </summary>
    private static TorneVik.Common.AchievementsReadyToCompleteEvent Read(TorneVik.Common.AchievementsReadyToCompleteEvent obj, ProtoBuf.ProtoReader reader) {
      int fieldNumber;
      while ((fieldNumber = reader.ReadFieldHeader()) > 0) {
        if (fieldNumber == 1) {
          if (obj == null) {
            TorneVik.Common.AchievementsReadyToCompleteEvent achievementsReadyToCompleteEvent = new TorneVik.Common.AchievementsReadyToCompleteEvent();
            ProtoBuf.ProtoReader.NoteObject(achievementsReadyToCompleteEvent, reader);
            obj = achievementsReadyToCompleteEvent;
          }
          List<int> list;
          List<int> list2 = (list = obj.AchievementIds);
          if (list == null) {
            list = (list2 = new List<int>());
          }
          // Wire type String means packed, with one length-delimited block holding consecutive
          // varints; any other wire type means one value per header.
          if (reader.WireType != ProtoBuf.WireType.String) {
            // Unpacked run: for example, three field-1 headers with values 5, 7, 9 add 5, 7, 9 in
            // that order, stopping when the next header has a different number.
            int fieldNumber2 = reader.FieldNumber;
            do {
              list.Add(reader.ReadInt32());
            }
            while (reader.TryReadFieldHeader(fieldNumber2));
          }
          else {
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
            // HasSubValue stays true until the packed block's length is used up, so every varint
            // in it is added in order.
            while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, reader)) {
              list.Add(reader.ReadInt32());
            }
            ProtoBuf.ProtoReader.EndSubItem(token, reader);
          }
          list2 = ((list2 != list) ? list : null);
          if (list2 != null) {
            obj.AchievementIds = list2;
          }
        }
        else {
          if (obj == null) {
            TorneVik.Common.AchievementsReadyToCompleteEvent achievementsReadyToCompleteEvent2 = new TorneVik.Common.AchievementsReadyToCompleteEvent();
            ProtoBuf.ProtoReader.NoteObject(achievementsReadyToCompleteEvent2, reader);
            obj = achievementsReadyToCompleteEvent2;
          }
          reader.SkipField();
        }
      }
      if (obj == null) {
        TorneVik.Common.AchievementsReadyToCompleteEvent achievementsReadyToCompleteEvent3 = new TorneVik.Common.AchievementsReadyToCompleteEvent();
        ProtoBuf.ProtoReader.NoteObject(achievementsReadyToCompleteEvent3, reader);
        obj = achievementsReadyToCompleteEvent3;
      }
      return obj;
    }
    /// <summary>
    /// Only the statuses 0, 1, 2, 3 and 15 are written; any other value throws after the field-1
    /// header is already written.
    /// </summary>
    private static void Write(TorneVik.Common.AchievementStatus obj, ProtoBuf.ProtoWriter writer) {
      ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
      switch (obj) {
        case (AchievementStatus) 0:
          ProtoBuf.ProtoWriter.WriteInt32(0, writer);
          break;
        case (AchievementStatus) 1:
          ProtoBuf.ProtoWriter.WriteInt32(1, writer);
          break;
        case (AchievementStatus) 2:
          ProtoBuf.ProtoWriter.WriteInt32(2, writer);
          break;
        case (AchievementStatus) 3:
          ProtoBuf.ProtoWriter.WriteInt32(3, writer);
          break;
        case (AchievementStatus) 15:
          ProtoBuf.ProtoWriter.WriteInt32(15, writer);
          break;
        default:
          ProtoBuf.ProtoWriter.ThrowEnumException(writer, obj); break;
      }
    }

    private static TorneVik.Common.AchievementStatus Read(TorneVik.Common.AchievementStatus obj, ProtoBuf.ProtoReader reader) {
      // Mirrors the writer's set: 15 maps to (AchievementStatus)15, while 4 throws through
      // ThrowEnumException.
      int value = reader.ReadInt32();
      AchievementStatus achievementStatus = default(AchievementStatus);
      switch (value) {
        case 0:
          achievementStatus = (AchievementStatus) 0;
          break;
        case 1:
          achievementStatus = (AchievementStatus) 1;
          break;
        case 2:
          achievementStatus = (AchievementStatus) 2;
          break;
        case 3:
          achievementStatus = (AchievementStatus) 3;
          break;
        case 15:
          achievementStatus = (AchievementStatus) 15;
          break;
        default:
          reader.ThrowEnumException(typeof(TorneVik.Common.AchievementStatus), value); break;
      }
      return achievementStatus;
    }
    /// <summary>
    /// Unlike the status writer, this casts the value with no check, so any integer is written as
    /// field 1.
    /// </summary>
    private static void Write(TorneVik.Common.AchievementTrackingMethod obj, ProtoBuf.ProtoWriter writer) {
      ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
      ProtoBuf.ProtoWriter.WriteInt32((int)obj, writer);
    }

    /// <summary>
    /// Any integer read is cast to the enum as it is.
    /// </summary>
    private static TorneVik.Common.AchievementTrackingMethod Read(TorneVik.Common.AchievementTrackingMethod obj, ProtoBuf.ProtoReader reader) {
      return (AchievementTrackingMethod)reader.ReadInt32();
    }
    /// <summary>
    /// Same shape as the tracking-method writer: field 1, with an unchecked varint.
    /// </summary>
    private static void Write(TorneVik.Common.AchievementType obj, ProtoBuf.ProtoWriter writer) {
      ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
      ProtoBuf.ProtoWriter.WriteInt32((int)obj, writer);
    }

    /// <summary>
    /// No range check, so values outside the declared members come back unchanged.
    /// </summary>
    private static TorneVik.Common.AchievementType Read(TorneVik.Common.AchievementType obj, ProtoBuf.ProtoReader reader) {
      return (AchievementType)reader.ReadInt32();
    }
    /// <summary>
    /// Writes the Progress map as repeated length-delimited field-1 entries, one per pair; a null
    /// map produces no bytes.
    /// </summary>
    private static void Write(TorneVik.Common.AchievementUpdateRequest obj, ProtoBuf.ProtoWriter writer) {
      if (obj.GetType() != typeof(TorneVik.Common.AchievementUpdateRequest)) {
        ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(TorneVik.Common.AchievementUpdateRequest), obj.GetType());
      }
      Dictionary<int, int> progress = obj.Progress;
      if (progress != null) {
        IEnumerator<KeyValuePair<int, int>> enumerator = progress.GetEnumerator();
        while (enumerator.MoveNext()) {
          KeyValuePair<int, int> keyValuePair = enumerator.Current;
          ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
          ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
          Write(keyValuePair, writer);
          ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
      }
    }

    /// <summary>
    /// Reads Progress entries from field 1, reusing an existing map when obj has one, and skips all
    /// other fields.
    /// </summary>
    private static TorneVik.Common.AchievementUpdateRequest Read(TorneVik.Common.AchievementUpdateRequest obj, ProtoBuf.ProtoReader reader) {
      int fieldNumber;
      while ((fieldNumber = reader.ReadFieldHeader()) > 0) {
        if (fieldNumber == 1) {
          if (obj == null) {
            TorneVik.Common.AchievementUpdateRequest achievementUpdateRequest = new TorneVik.Common.AchievementUpdateRequest();
            ProtoBuf.ProtoReader.NoteObject(achievementUpdateRequest, reader);
            obj = achievementUpdateRequest;
          }
          Dictionary<int, int> dictionary;
          Dictionary<int, int> dictionary2 = (dictionary = obj.Progress);
          if (dictionary == null) {
            dictionary = (dictionary2 = new Dictionary<int, int>());
          }
          // Keeps reading entries while the next header is again field 1; TryReadFieldHeader
          // leaves any other header for the outer loop.
          int fieldNumber2 = reader.FieldNumber;
          do {
            ICollection<KeyValuePair<int, int>> collection = dictionary;
            KeyValuePair<int, int> keyValuePair = default(KeyValuePair<int, int>);
            KeyValuePair<int, int> entry = keyValuePair;
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
            KeyValuePair<int, int> item = Read(entry, reader);
            ProtoBuf.ProtoReader.EndSubItem(token, reader);
            // Keys must be unique within the map, since a duplicate key makes this Add throw.
            collection.Add(item);
          }
          while (reader.TryReadFieldHeader(fieldNumber2));
          dictionary2 = ((dictionary2 != dictionary) ? dictionary : null);
          if (dictionary2 != null) {
            obj.Progress = dictionary2;
          }
        }
        else {
          if (obj == null) {
            TorneVik.Common.AchievementUpdateRequest achievementUpdateRequest2 = new TorneVik.Common.AchievementUpdateRequest();
            ProtoBuf.ProtoReader.NoteObject(achievementUpdateRequest2, reader);
            obj = achievementUpdateRequest2;
          }
          reader.SkipField();
        }
      }
      // A message with no fields yields a new, empty request instead of null.
      if (obj == null) {
        TorneVik.Common.AchievementUpdateRequest achievementUpdateRequest3 = new TorneVik.Common.AchievementUpdateRequest();
        ProtoBuf.ProtoReader.NoteObject(achievementUpdateRequest3, reader);
        obj = achievementUpdateRequest3;
      }
      return obj;
    }
  }
}
