/*
 * Reads and writes protocol-buffer wire data for several message types by calling the protobuf-net
 * ProtoReader and ProtoWriter directly. Each message Write overload checks the exact runtime type,
 * then emits each set member as a numbered field, opening a length-delimited sub-item around
 * nested messages and recursing into the matching Write overload. Each message Read overload loops
 * over field headers, creates its target lazily, fills members by field number and skips unknown
 * fields. Both Response wrappers use fields 1 to 3 for error, success flag and trace, with the
 * payload under 101. Overload resolution on the parameter type picks which nested routine runs, so
 * field numbers in a Write and its paired Read must stay in step.
 */
using pb = global::ProtoBuf;

namespace Pantheon.Client
{
  /// <summary>
  /// A thin wrapper around the serialization framework used.
  /// </summary>
  public sealed partial class Serializers:
      global::ProtoBuf.Meta.TypeModel
  {
    /// <summary>
    /// Decodes a response wrapper whose payload is a single prize-box type, merging into instance
    /// when one is passed and creating one otherwise. Fields 1 to 3 land on members of the
    /// non-generic Response base, reached through a cast, and field 101 decodes the payload through
    /// the PrizeBoxTypeResponse overload of Read. The loop ends when ReadFieldHeader returns zero
    /// or less, which marks the end of the current message or sub-item.
    /// </summary>
    private static global::TorneVik.Common.Response<global::TorneVik.Common.PrizeBoxes.PrizeBoxTypeResponse> Read(global::TorneVik.Common.Response<global::TorneVik.Common.PrizeBoxes.PrizeBoxTypeResponse> instance, global::ProtoBuf.ProtoReader source)
    {
      int num;
      while ((num = source.ReadFieldHeader()) > 0)
      {
        switch (num)
        {
          case 1:
            // The instance is created on the first field that arrives rather than up front, and
            // NoteObject registers it with the reader right after construction; the same guard
            // repeats in every case so whichever field comes first creates it.
            if (instance == null)
            {
              global::System.Object __newInstance; pb::ProtoReader.NoteObject(__newInstance = instance = new global::TorneVik.Common.Response<global::TorneVik.Common.PrizeBoxes.PrizeBoxTypeResponse>(), source);
            }
            // The current Error, possibly null, is handed to the nested Read as its target;
            // StartSubItem and EndSubItem bound that read to the length-delimited bytes of field 1
            // so it cannot consume the outer message's fields.
            global::TorneVik.Common.Error __inst1 = ((global::TorneVik.Common.Response)instance).Error;
            pb::SubItemToken __tok1 = pb::ProtoReader.StartSubItem(source);
            global::TorneVik.Common.Error __val1 = Read(__inst1, source);
            pb::ProtoReader.EndSubItem(__tok1, source);
            // Only a non-null result is assigned, so a prior Error is never cleared by this field.
            if (__val1 != null)
            {
              ((global::TorneVik.Common.Response)instance).Error = __val1;
            }
            continue;
          case 2:
            if (instance == null)
            {
              global::System.Object __newInstance; pb::ProtoReader.NoteObject(__newInstance = instance = new global::TorneVik.Common.Response<global::TorneVik.Common.PrizeBoxes.PrizeBoxTypeResponse>(), source);
            }
            ((global::TorneVik.Common.Response)instance).IsSuccess = source.ReadBoolean();
            continue;
          case 3:
            if (instance == null)
            {
              global::System.Object __newInstance; pb::ProtoReader.NoteObject(__newInstance = instance = new global::TorneVik.Common.Response<global::TorneVik.Common.PrizeBoxes.PrizeBoxTypeResponse>(), source);
            }
            // Trace is overwritten only when ReadString yields a non-null string; if field 3
            // appears twice, the later value wins.
            string __val2 = source.ReadString();
            if (__val2 != null)
            {
              ((global::TorneVik.Common.Response)instance).Trace = __val2;
            }
            continue;
          case 101:
            if (instance == null)
            {
              global::System.Object __newInstance; pb::ProtoReader.NoteObject(__newInstance = instance = new global::TorneVik.Common.Response<global::TorneVik.Common.PrizeBoxes.PrizeBoxTypeResponse>(), source);
            }
            // The existing Data payload is passed in as the target, like Error above, and field
            // number 101 must match the number the writer uses for Data.
            global::TorneVik.Common.PrizeBoxes.PrizeBoxTypeResponse __inst2 = instance.Data;
            pb::SubItemToken __tok2 = pb::ProtoReader.StartSubItem(source);
            global::TorneVik.Common.PrizeBoxes.PrizeBoxTypeResponse __val3 = Read(__inst2, source);
            pb::ProtoReader.EndSubItem(__tok2, source);
            if (__val3 != null)
            {
              instance.Data = __val3;
            }
            continue;
          // Unknown field numbers are discarded with SkipField, which consumes the field's bytes
          // according to its wire type so the loop resumes at the next header; break here leaves
          // only the switch, not the while loop.
          default:
            if (instance == null)
            {
              global::System.Object __newInstance; pb::ProtoReader.NoteObject(__newInstance = instance = new global::TorneVik.Common.Response<global::TorneVik.Common.PrizeBoxes.PrizeBoxTypeResponse>(), source);
            }
            source.SkipField();
            break;
        }
      }
      // An empty message, where the first ReadFieldHeader already returns zero, still yields a new
      // empty object, so this method never returns null.
      if (instance == null)
      {
        global::System.Object __newInstance; pb::ProtoReader.NoteObject(__newInstance = instance = new global::TorneVik.Common.Response<global::TorneVik.Common.PrizeBoxes.PrizeBoxTypeResponse>(), source);
      }
      return instance;
    }
    /// <summary>
    /// Encodes a list of prize-box types and nothing else; value must be non-null, since GetType is
    /// called on it first.
    /// </summary>
    private static void Write(global::TorneVik.Common.PrizeBoxes.PrizeBoxTypesResponse value, ProtoBuf.ProtoWriter output)
    {
      // Only the exact declared type passes; any subclass, even one that adds no members, goes to
      // ThrowUnexpectedSubtype instead of being written.
      if (value.GetType() != typeof(global::TorneVik.Common.PrizeBoxes.PrizeBoxTypesResponse))
      {
        ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.PrizeBoxes.PrizeBoxTypesResponse), value.GetType());
      }
    
      {
        var list1 = value.PrizeBoxTypes;
        // A null list writes no field at all, and an empty list also writes nothing, so the two
        // look the same on the wire.
        if (list1 != null)
        {
      { // list1
      { // x
        // Each element gets its own field-1 header followed by a length-delimited sub-item; for
        // three elements the output is three consecutive field-1 records in list order.
        foreach (var x in list1) {
          ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, output);
          pb::SubItemToken tok = pb::ProtoWriter.StartSubItem(x, output);
          Write(x, output);
          pb::ProtoWriter.EndSubItem(tok, output);
        }
      } // x
      } // list1
        }
      }
    }
    /// <summary>
    /// Decodes a list of prize-box types, appending to the list already on instance when there is
    /// one, so repeated field-1 records accumulate rather than replace each other.
    /// </summary>
    private static global::TorneVik.Common.PrizeBoxes.PrizeBoxTypesResponse Read(global::TorneVik.Common.PrizeBoxes.PrizeBoxTypesResponse instance, global::ProtoBuf.ProtoReader source)
    {
      int num;
      while ((num = source.ReadFieldHeader()) > 0)
      {
        switch (num)
        {
          case 1:
            if (instance == null)
            {
              global::System.Object __newInstance; pb::ProtoReader.NoteObject(__newInstance = instance = new global::TorneVik.Common.PrizeBoxes.PrizeBoxTypesResponse(), source);
            }
            // The existing list is reused if present, and __return_list1 remembers it so the code
            // can tell afterwards whether a new list had to be made.
            var list1 = instance.PrizeBoxTypes;
            var __return_list1 = list1;
            if (list1 == null)
            {
              list1 = new global::System.Collections.Generic.List<global::TorneVik.Common.PrizeBoxes.PrizeBoxTypeDto>();
            }
            // field1 holds the current field number so the do-while keeps consuming consecutive
            // records with that same number; TryReadFieldHeader advances only when the next header
            // matches and otherwise leaves it for the outer loop.
            int field1 = source.FieldNumber;
            do
            {
              var __assign_list1 = list1;
              pb::SubItemToken tok = pb::ProtoReader.StartSubItem(source);
              // Each element starts from null, so the nested Read creates a fresh PrizeBoxTypeDto
              // for every record instead of merging into an earlier one.
              global::TorneVik.Common.PrizeBoxes.PrizeBoxTypeDto __newInstanceObj = null;
              var __nested = Read((global::TorneVik.Common.PrizeBoxes.PrizeBoxTypeDto) __newInstanceObj, source);
              pb::ProtoReader.EndSubItem(tok, source);
              __assign_list1.Add(__nested);
            } while (source.TryReadFieldHeader(field1));
            // If the list is the one the instance already held, it was extended in place and needs
            // no reassignment, so __value1 becomes null and the setter is skipped. Example:
            // PrizeBoxTypes is null and two field-1 records arrive, so a new list of two is built
            // and assigned; if field 1 appears again later, case 1 runs again and appends to that
            // same list.
            var __value1 = __return_list1 == (object)list1 ? null : list1;
            if (__value1 != null)
            {
              instance.PrizeBoxTypes = __value1;
            }
            continue;
          default:
            if (instance == null)
            {
              global::System.Object __newInstance; pb::ProtoReader.NoteObject(__newInstance = instance = new global::TorneVik.Common.PrizeBoxes.PrizeBoxTypesResponse(), source);
            }
            source.SkipField();
            break;
        }
      }
      if (instance == null)
      {
        global::System.Object __newInstance; pb::ProtoReader.NoteObject(__newInstance = instance = new global::TorneVik.Common.PrizeBoxes.PrizeBoxTypesResponse(), source);
      }
      return instance;
    }
    /// <summary>
    /// Encodes the response wrapper around a list of prize-box types in ascending field order:
    /// Error as sub-item 1, IsSuccess as varint 2, Trace as string 3, and Data as sub-item 101.
    /// </summary>
    private static void Write(global::TorneVik.Common.Response<global::TorneVik.Common.PrizeBoxes.PrizeBoxTypesResponse> value, ProtoBuf.ProtoWriter output)
    {
      if (value.GetType() != typeof(global::TorneVik.Common.Response<global::TorneVik.Common.PrizeBoxes.PrizeBoxTypesResponse>))
      {
        ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.Response<global::TorneVik.Common.PrizeBoxes.PrizeBoxTypesResponse>), value.GetType());
      }
    
      {
        var obj1 = ((global::TorneVik.Common.Response)value).Error;
        // A null Error omits field 1 entirely; the reader then keeps whatever Error its target
        // already had.
        if (obj1 != null)
        {
          ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, output);
          pb::SubItemToken tok = pb::ProtoWriter.StartSubItem(obj1, output);
          Write(obj1, output);
          pb::ProtoWriter.EndSubItem(tok, output);
        }
      }
      {
        // IsSuccess is always written, even when false, because a plain bool has no null case to
        // skip.
        var obj1 = ((global::TorneVik.Common.Response)value).IsSuccess;
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, output);
        ProtoBuf.ProtoWriter.WriteBoolean(obj1, output);
      }
      {
        // A null Trace is omitted, while an empty string is still written as a zero-length field
        // 3.
        string obj1 = ((global::TorneVik.Common.Response)value).Trace;
        if (obj1 != null)
        {
          ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, output);
          ProtoBuf.ProtoWriter.WriteString(obj1, output);
        }
      }
      {
        // Data is nested through the PrizeBoxTypesResponse overload of Write above, inside its own
        // sub-item so the payload's field 1 does not clash with the wrapper's field 1.
        var obj1 = value.Data;
        if (obj1 != null)
        {
          ProtoBuf.ProtoWriter.WriteFieldHeader(101, ProtoBuf.WireType.String, output);
          pb::SubItemToken tok = pb::ProtoWriter.StartSubItem(obj1, output);
          Write(obj1, output);
          pb::ProtoWriter.EndSubItem(tok, output);
        }
      }
    }
    /// <summary>
    /// Follows the same steps as the wrapper reader for a single prize-box type, differing only in
    /// the payload decoded under field 101, which goes through the PrizeBoxTypesResponse reader
    /// above.
    /// </summary>
    private static global::TorneVik.Common.Response<global::TorneVik.Common.PrizeBoxes.PrizeBoxTypesResponse> Read(global::TorneVik.Common.Response<global::TorneVik.Common.PrizeBoxes.PrizeBoxTypesResponse> instance, global::ProtoBuf.ProtoReader source)
    {
      int num;
      while ((num = source.ReadFieldHeader()) > 0)
      {
        switch (num)
        {
          case 1:
            if (instance == null)
            {
              global::System.Object __newInstance; pb::ProtoReader.NoteObject(__newInstance = instance = new global::TorneVik.Common.Response<global::TorneVik.Common.PrizeBoxes.PrizeBoxTypesResponse>(), source);
            }
            global::TorneVik.Common.Error __inst1 = ((global::TorneVik.Common.Response)instance).Error;
            pb::SubItemToken __tok1 = pb::ProtoReader.StartSubItem(source);
            global::TorneVik.Common.Error __val1 = Read(__inst1, source);
            pb::ProtoReader.EndSubItem(__tok1, source);
            if (__val1 != null)
            {
              ((global::TorneVik.Common.Response)instance).Error = __val1;
            }
            continue;
          case 2:
            if (instance == null)
            {
              global::System.Object __newInstance; pb::ProtoReader.NoteObject(__newInstance = instance = new global::TorneVik.Common.Response<global::TorneVik.Common.PrizeBoxes.PrizeBoxTypesResponse>(), source);
            }
            ((global::TorneVik.Common.Response)instance).IsSuccess = source.ReadBoolean();
            continue;
          case 3:
            if (instance == null)
            {
              global::System.Object __newInstance; pb::ProtoReader.NoteObject(__newInstance = instance = new global::TorneVik.Common.Response<global::TorneVik.Common.PrizeBoxes.PrizeBoxTypesResponse>(), source);
            }
            string __val2 = source.ReadString();
            if (__val2 != null)
            {
              ((global::TorneVik.Common.Response)instance).Trace = __val2;
            }
            continue;
          case 101:
            if (instance == null)
            {
              global::System.Object __newInstance; pb::ProtoReader.NoteObject(__newInstance = instance = new global::TorneVik.Common.Response<global::TorneVik.Common.PrizeBoxes.PrizeBoxTypesResponse>(), source);
            }
            // The existing payload, if any, is passed as the target, so its list gains the decoded
            // entries rather than being replaced.
            global::TorneVik.Common.PrizeBoxes.PrizeBoxTypesResponse __inst2 = instance.Data;
            pb::SubItemToken __tok2 = pb::ProtoReader.StartSubItem(source);
            global::TorneVik.Common.PrizeBoxes.PrizeBoxTypesResponse __val3 = Read(__inst2, source);
            pb::ProtoReader.EndSubItem(__tok2, source);
            if (__val3 != null)
            {
              instance.Data = __val3;
            }
            continue;
          default:
            if (instance == null)
            {
              global::System.Object __newInstance; pb::ProtoReader.NoteObject(__newInstance = instance = new global::TorneVik.Common.Response<global::TorneVik.Common.PrizeBoxes.PrizeBoxTypesResponse>(), source);
            }
            source.SkipField();
            break;
        }
      }
      if (instance == null)
      {
        global::System.Object __newInstance; pb::ProtoReader.NoteObject(__newInstance = instance = new global::TorneVik.Common.Response<global::TorneVik.Common.PrizeBoxes.PrizeBoxTypesResponse>(), source);
      }
      return instance;
    }
    /// <summary>
    /// Encodes a presence record: the optional last-activity time as field 1 and the status as
    /// field 2.
    /// </summary>
    private static void Write(global::TorneVik.Common.Presence.PresenceDto value, ProtoBuf.ProtoWriter output)
    {
      if (value.GetType() != typeof(global::TorneVik.Common.Presence.PresenceDto))
      {
        ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.Presence.PresenceDto), value.GetType());
      }
    
      {
        System.Nullable<System.DateTime> obj1 = value.LastActivity;
        // LastActivity is written only when it has a value; a null time produces no field 1, which
        // the reader then leaves untouched. The DateTime is emitted by BclHelpers.WriteDateTime
        // under a header marked with the length-delimited wire type.
        if (obj1 != null)
        {
          System.DateTime __obj2 = obj1.GetValueOrDefault();
          ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, output);
          ProtoBuf.BclHelpers.WriteDateTime(__obj2, output);
        }
      }
      {
        // Status is always written; the switch maps each named member to a fixed wire number, Idle
        // 0, PendingInvite 1, InMatch 2, InLobby 3, chosen here by name rather than taken from the
        // enum's own numeric values.
        var __obj1 = value.Status;
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, output);
        switch (__obj1)
        {
          case global::TorneVik.Common.Presence.PresenceStatus.Idle:
            ProtoBuf.ProtoWriter.WriteInt32((int) 0, output);
            break;
          case global::TorneVik.Common.Presence.PresenceStatus.PendingInvite:
            ProtoBuf.ProtoWriter.WriteInt32((int) 1, output);
            break;
          case global::TorneVik.Common.Presence.PresenceStatus.InMatch:
            ProtoBuf.ProtoWriter.WriteInt32((int) 2, output);
            break;
          case global::TorneVik.Common.Presence.PresenceStatus.InLobby:
            ProtoBuf.ProtoWriter.WriteInt32((int) 3, output);
            break;
          default:
            // Any other value, such as an integer cast to the enum outside these four, goes to
            // ThrowEnumException rather than being written.
            ProtoBuf.ProtoWriter.ThrowEnumException(output, __obj1);
            break;
        }
        
      }
    }
    /// <summary>
    /// Decodes a presence record into instance or a new object; LastActivity and Status keep their
    /// existing values when their fields are absent.
    /// </summary>
    private static global::TorneVik.Common.Presence.PresenceDto Read(global::TorneVik.Common.Presence.PresenceDto instance, global::ProtoBuf.ProtoReader source)
    {
      int num;
      while ((num = source.ReadFieldHeader()) > 0)
      {
        switch (num)
        {
          case 1:
            if (instance == null)
            {
              global::System.Object __newInstance; pb::ProtoReader.NoteObject(__newInstance = instance = new global::TorneVik.Common.Presence.PresenceDto(), source);
            }
            // The decoded time is assigned as it comes back from ReadDateTime, so a present field
            // 1 always sets LastActivity.
            System.Nullable<System.DateTime> __value1 = ProtoBuf.BclHelpers.ReadDateTime(source);
            instance.LastActivity = __value1;
            continue;
          case 2:
            if (instance == null)
            {
              global::System.Object __newInstance; pb::ProtoReader.NoteObject(__newInstance = instance = new global::TorneVik.Common.Presence.PresenceDto(), source);
            }
            // Status decoding is delegated to the PresenceStatus reader, which reads only the
            // varint because the header was already consumed here; that reader ignores the default
            // argument passed in.
            instance.Status = Read(default(global::TorneVik.Common.Presence.PresenceStatus), source);
            continue;
          default:
            if (instance == null)
            {
              global::System.Object __newInstance; pb::ProtoReader.NoteObject(__newInstance = instance = new global::TorneVik.Common.Presence.PresenceDto(), source);
            }
            source.SkipField();
            break;
        }
      }
      if (instance == null)
      {
        global::System.Object __newInstance; pb::ProtoReader.NoteObject(__newInstance = instance = new global::TorneVik.Common.Presence.PresenceDto(), source);
      }
      return instance;
    }
  
    /// <summary>
    /// Writes a bare status under its own field-1 header, with the same 0 to 3 mapping used inside
    /// PresenceDto; unlike the Read overload below, this one emits a header.
    /// </summary>
    private static void Write(global::TorneVik.Common.Presence.PresenceStatus value, ProtoBuf.ProtoWriter output)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, output);
    {
      switch (value)
      {
        case global::TorneVik.Common.Presence.PresenceStatus.Idle:
          ProtoBuf.ProtoWriter.WriteInt32((int) 0, output);
          break;
        case global::TorneVik.Common.Presence.PresenceStatus.PendingInvite:
          ProtoBuf.ProtoWriter.WriteInt32((int) 1, output);
          break;
        case global::TorneVik.Common.Presence.PresenceStatus.InMatch:
          ProtoBuf.ProtoWriter.WriteInt32((int) 2, output);
          break;
        case global::TorneVik.Common.Presence.PresenceStatus.InLobby:
          ProtoBuf.ProtoWriter.WriteInt32((int) 3, output);
          break;
        default:
          ProtoBuf.ProtoWriter.ThrowEnumException(output, value);
          break;
      }
      }
    }
    
    /// <summary>
    /// Translates a varint back into a status without reading a field header, so the caller must
    /// already have read one; the instance argument plays no part in the result. Example: wire
    /// value 2 returns InMatch, and 7 goes to ThrowEnumException.
    /// </summary>
    private static global::TorneVik.Common.Presence.PresenceStatus Read(global::TorneVik.Common.Presence.PresenceStatus instance, global::ProtoBuf.ProtoReader source)
    {
      int wireValue = source.ReadInt32();
      switch (wireValue)
      {
        case (int) 0:
          return global::TorneVik.Common.Presence.PresenceStatus.Idle;
        case (int) 1:
          return global::TorneVik.Common.Presence.PresenceStatus.PendingInvite;
        case (int) 2:
          return global::TorneVik.Common.Presence.PresenceStatus.InMatch;
        case (int) 3:
          return global::TorneVik.Common.Presence.PresenceStatus.InLobby;
        default:
          source.ThrowEnumException(typeof(global::TorneVik.Common.Presence.PresenceStatus), wireValue);
          // This return is reached only if ThrowEnumException returns instead of throwing.
          return default(global::TorneVik.Common.Presence.PresenceStatus);
      }
    }
    /// <summary>
    /// Encodes a news category as Name in field 1 and ColorHex in field 2, omitting either when
    /// null.
    /// </summary>
    private static void Write(global::TorneVik.Common.News.NewsItemCategoryDto value, ProtoBuf.ProtoWriter output)
    {
      if (value.GetType() != typeof(global::TorneVik.Common.News.NewsItemCategoryDto))
      {
        ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.News.NewsItemCategoryDto), value.GetType());
      }
    
      {
        string obj1 = value.Name;
        if (obj1 != null)
        {
          ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, output);
          ProtoBuf.ProtoWriter.WriteString(obj1, output);
        }
      }
      {
        string obj1 = value.ColorHex;
        if (obj1 != null)
        {
          ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, output);
          ProtoBuf.ProtoWriter.WriteString(obj1, output);
        }
      }
    }
    /// <summary>
    /// Decodes a news category; fields are accepted in any order, and a null string result leaves
    /// the existing member value in place.
    /// </summary>
    private static global::TorneVik.Common.News.NewsItemCategoryDto Read(global::TorneVik.Common.News.NewsItemCategoryDto instance, global::ProtoBuf.ProtoReader source)
    {
      int num;
      while ((num = source.ReadFieldHeader()) > 0)
      {
        switch (num)
        {
          case 1:
            if (instance == null)
            {
              global::System.Object __newInstance; pb::ProtoReader.NoteObject(__newInstance = instance = new global::TorneVik.Common.News.NewsItemCategoryDto(), source);
            }
            string __val1 = source.ReadString();
            if (__val1 != null)
            {
              instance.Name = __val1;
            }
            continue;
          case 2:
            if (instance == null)
            {
              global::System.Object __newInstance; pb::ProtoReader.NoteObject(__newInstance = instance = new global::TorneVik.Common.News.NewsItemCategoryDto(), source);
            }
            string __val2 = source.ReadString();
            if (__val2 != null)
            {
              instance.ColorHex = __val2;
            }
            continue;
          default:
            if (instance == null)
            {
              global::System.Object __newInstance; pb::ProtoReader.NoteObject(__newInstance = instance = new global::TorneVik.Common.News.NewsItemCategoryDto(), source);
            }
            source.SkipField();
            break;
        }
      }
      if (instance == null)
      {
        global::System.Object __newInstance; pb::ProtoReader.NoteObject(__newInstance = instance = new global::TorneVik.Common.News.NewsItemCategoryDto(), source);
      }
      return instance;
    }
    /// <summary>
    /// Encodes one content block as three optional strings: Heading 1, Body 2, ImageUrl 3; a block
    /// with all three null produces an empty sub-item.
    /// </summary>
    private static void Write(global::TorneVik.Common.News.NewsItemContentBlockDto value, ProtoBuf.ProtoWriter output)
    {
      if (value.GetType() != typeof(global::TorneVik.Common.News.NewsItemContentBlockDto))
      {
        ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.News.NewsItemContentBlockDto), value.GetType());
      }
    
      {
        string obj1 = value.Heading;
        if (obj1 != null)
        {
          ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, output);
          ProtoBuf.ProtoWriter.WriteString(obj1, output);
        }
      }
      {
        string obj1 = value.Body;
        if (obj1 != null)
        {
          ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, output);
          ProtoBuf.ProtoWriter.WriteString(obj1, output);
        }
      }
      {
        string obj1 = value.ImageUrl;
        if (obj1 != null)
        {
          ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, output);
          ProtoBuf.ProtoWriter.WriteString(obj1, output);
        }
      }
    }
    /// <summary>
    /// Decodes a content block into instance or a new object, setting Heading, Body and ImageUrl
    /// from fields 1 to 3 and skipping anything else; members absent from the stream keep their
    /// existing values.
    /// </summary>
    private static global::TorneVik.Common.News.NewsItemContentBlockDto Read(global::TorneVik.Common.News.NewsItemContentBlockDto instance, global::ProtoBuf.ProtoReader source)
    {
      int num;
      while ((num = source.ReadFieldHeader()) > 0)
      {
        switch (num)
        {
          case 1:
            if (instance == null)
            {
              global::System.Object __newInstance; pb::ProtoReader.NoteObject(__newInstance = instance = new global::TorneVik.Common.News.NewsItemContentBlockDto(), source);
            }
            string __val1 = source.ReadString();
            if (__val1 != null)
            {
              instance.Heading = __val1;
            }
            continue;
          case 2:
            if (instance == null)
            {
              global::System.Object __newInstance; pb::ProtoReader.NoteObject(__newInstance = instance = new global::TorneVik.Common.News.NewsItemContentBlockDto(), source);
            }
            string __val2 = source.ReadString();
            if (__val2 != null)
            {
              instance.Body = __val2;
            }
            continue;
          case 3:
            if (instance == null)
            {
              global::System.Object __newInstance; pb::ProtoReader.NoteObject(__newInstance = instance = new global::TorneVik.Common.News.NewsItemContentBlockDto(), source);
            }
            string __val3 = source.ReadString();
            if (__val3 != null)
            {
              instance.ImageUrl = __val3;
            }
            continue;
          default:
            if (instance == null)
            {
              global::System.Object __newInstance; pb::ProtoReader.NoteObject(__newInstance = instance = new global::TorneVik.Common.News.NewsItemContentBlockDto(), source);
            }
            source.SkipField();
            break;
        }
      }
      if (instance == null)
      {
        global::System.Object __newInstance; pb::ProtoReader.NoteObject(__newInstance = instance = new global::TorneVik.Common.News.NewsItemContentBlockDto(), source);
      }
      return instance;
    }
    /// <summary>
    /// Encodes a news item's content: three optional strings in fields 1 to 3, the Blocks list as
    /// repeated sub-items in field 4, the Ctas list as repeated sub-items in field 5, and
    /// BackgroundHex in field 6.
    /// </summary>
    private static void Write(global::TorneVik.Common.News.NewsItemContentDto value, ProtoBuf.ProtoWriter output)
    {
      if (value.GetType() != typeof(global::TorneVik.Common.News.NewsItemContentDto))
      {
        ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.News.NewsItemContentDto), value.GetType());
      }
    
      {
        string obj1 = value.OverlayUrl;
        if (obj1 != null)
        {
          ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, output);
          ProtoBuf.ProtoWriter.WriteString(obj1, output);
        }
      }
      {
        string obj1 = value.BannerUrl;
        if (obj1 != null)
        {
          ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, output);
          ProtoBuf.ProtoWriter.WriteString(obj1, output);
        }
      }
      {
        string obj1 = value.Deeplink;
        if (obj1 != null)
        {
          ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, output);
          ProtoBuf.ProtoWriter.WriteString(obj1, output);
        }
      }
      {
        // Each block is written through the NewsItemContentBlockDto overload of Write inside its
        // own field-4 sub-item, in list order; a null list writes nothing.
        var list1 = value.Blocks;
        if (list1 != null)
        {
      { // list1
      { // x
        foreach (var x in list1) {
          ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, output);
          pb::SubItemToken tok = pb::ProtoWriter.StartSubItem(x, output);
          Write(x, output);
          pb::ProtoWriter.EndSubItem(tok, output);
        }
      } // x
      } // list1
        }
        // Ctas follows the same layout under field 5, each element encoded by the Write overload
        // matching its element type; each list has its own null check, so one missing list does
        // not suppress the other.
        var list2 = value.Ctas;
        if (list2 != null)
        {
      { // list2
      { // x
        foreach (var x in list2) {
          ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, output);
          pb::SubItemToken tok = pb::ProtoWriter.StartSubItem(x, output);
          Write(x, output);
          pb::ProtoWriter.EndSubItem(tok, output);
        }
      } // x
      } // list2
        }
      }
      {
        // BackgroundHex is written as a string in field 6 only when non-null, after both lists, so
        // the fields stay in ascending order.
        var obj1 = value.BackgroundHex;
        if (obj1 != null)
        {
          ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.String, output);
          ProtoBuf.ProtoWriter.WriteString(obj1, output);
        }
      }
    }
  
  }
  
}
