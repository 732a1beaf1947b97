/*
 * Converts several messaging and reward-inbox types to and from the protocol-buffers wire format,
 * with one static Write and one static Read overload per type. Write takes a ProtoWriter and emits
 * fields in ascending number order. Read takes a ProtoReader and an existing instance, which may
 * be null, and merges the fields it finds into that instance, creating one when needed. Nested
 * objects are handled by calling the matching overload between StartSubItem and EndSubItem, so
 * every Read/Write pair has to agree on field numbers and wire types. The Response envelopes share
 * fields 1–3 from the non-generic Response base and carry their payload in field 101.
 */
using System;
using System.Collections.Generic;
using TorneVik.Common;
using ProtoBuf;
namespace Pantheon.Client
{
  public sealed partial class Serializers : global::ProtoBuf.Meta.TypeModel
  {
    /// <summary>
    /// Serializes a response whose payload is a list of messages. Envelope fields are written
    /// first, then each list element as a separate field-101 entry. An empty or null list writes
    /// nothing for field 101.
    /// </summary>
    static void Write(global::TorneVik.Common.Response<global::System.Collections.Generic.List<TorneVik.Common.Message>> obj, global::ProtoBuf.ProtoWriter writer)
    {
      // The check is for exact type equality, so an instance of any subclass is rejected by
      // ThrowUnexpectedSubtype rather than written as the base type. Calling GetType on a null
      // reference throws, so obj must be non-null.
      if((((object)obj).GetType()) != ((object)(typeof(global::TorneVik.Common.Response<global::System.Collections.Generic.List<TorneVik.Common.Message>>)))) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.Response<global::System.Collections.Generic.List<TorneVik.Common.Message>>), ((obj).GetType()));
      // Error, IsSuccess and Trace are declared on the non-generic Response base, so each is read
      // through that cast; the same pattern is used by every Response overload here.
      global::TorneVik.Common.Error __fld_Error = ((global::TorneVik.Common.Response)(obj)).Error;
      if(__fld_Error != null)
      {
        // Error goes out as a length-delimited sub-message. The SubItemToken from StartSubItem
        // must be passed back to EndSubItem after the nested Write so that the sub-message gets
        // its length prefix; these pairs must nest strictly.
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.SubItemToken __value = global::ProtoBuf.ProtoWriter.StartSubItem(__fld_Error, writer);
        Write(__fld_Error, writer);
        global::ProtoBuf.ProtoWriter.EndSubItem(__value, writer);
      }
      bool __fld_IsSuccess = ((global::TorneVik.Common.Response)(obj)).IsSuccess;
      // IsSuccess has no null state and is written on every call, so a false value is also sent
      // explicitly as varint 0.
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
      global::ProtoBuf.ProtoWriter.WriteBoolean(__fld_IsSuccess, writer);
      string __fld_Trace = ((global::TorneVik.Common.Response)(obj)).Trace;
      // A null Trace omits field 3 entirely; on Read, a missing field leaves whatever Trace the
      // target already had.
      if(__fld_Trace != null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(__fld_Trace, writer);
      }
      global::System.Collections.Generic.List<global::TorneVik.Common.Message> __fld_Data = obj.Data;
      if(__fld_Data != null)
      {
        // Walks the List<T> struct enumerator directly and disposes it in finally. Changing the
        // list while this loop runs makes MoveNext throw InvalidOperationException.
        global::System.Collections.Generic.List<global::TorneVik.Common.Message>.Enumerator enumrtr = __fld_Data.GetEnumerator();
        try
        {
          while (enumrtr.MoveNext())
          {
            global::TorneVik.Common.Message value = enumrtr.Current;
            // Each element gets its own header with field 101, which is the repeated, non-packed
            // layout that the Read loop on TryReadFieldHeader expects. For example, three messages
            // produce three consecutive field-101 sub-messages.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(101, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.SubItemToken __value = global::ProtoBuf.ProtoWriter.StartSubItem(value, writer);
            Write(value, writer);
            global::ProtoBuf.ProtoWriter.EndSubItem(__value, writer);
          }
        }
        finally
        {
          enumrtr.Dispose();
        }
      }
    }

    /// <summary>
    /// Deserializes the list-payload response by merging into obj, which may be null. The loop
    /// stops when ReadFieldHeader returns 0 or less, which marks the end of the current message or
    /// sub-item. Fields may arrive in any order, and a repeated scalar field overwrites the earlier
    /// value.
    /// </summary>
    static global::TorneVik.Common.Response<global::System.Collections.Generic.List<TorneVik.Common.Message>> Read(global::TorneVik.Common.Response<global::System.Collections.Generic.List<TorneVik.Common.Message>> obj, global::ProtoBuf.ProtoReader reader)
    {
      int fieldNumber;
      while ((fieldNumber = reader.ReadFieldHeader()) > 0) switch(fieldNumber)
      {
        case 1:
          // Every case creates the target lazily and registers it with NoteObject before reading
          // further, so the reader knows the new instance for reference tracking. This check is
          // repeated in each branch because any field can come first.
          if((obj) == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.Response<global::System.Collections.Generic.List<TorneVik.Common.Message>>(), reader);
          global::TorneVik.Common.Error __mem_Error = ((global::TorneVik.Common.Response)(obj)).Error;
          global::ProtoBuf.SubItemToken __token_Error = global::ProtoBuf.ProtoReader.StartSubItem(reader);
          // The existing Error is passed in, so its properties are merged with the incoming ones
          // instead of being replaced by a fresh object.
          global::TorneVik.Common.Error __val_Error = Read(__mem_Error, reader);
          global::ProtoBuf.ProtoReader.EndSubItem(__token_Error, reader);
          // The property is assigned only when Read returned an instance; a null result leaves the
          // current Error unchanged.
          if(__val_Error != null) ((global::TorneVik.Common.Response)(obj)).Error = __val_Error;
          break;
        case 2:
          if((obj) == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.Response<global::System.Collections.Generic.List<TorneVik.Common.Message>>(), reader);
          bool __val_IsSuccess = reader.ReadBoolean();
          ((global::TorneVik.Common.Response)(obj)).IsSuccess = __val_IsSuccess;
          break;
        case 3:
          if((obj) == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.Response<global::System.Collections.Generic.List<TorneVik.Common.Message>>(), reader);
          string __val_Trace = reader.ReadString();
          if(__val_Trace != null) ((global::TorneVik.Common.Response)(obj)).Trace = __val_Trace;
          break;
        case 101:
          if((obj) == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.Response<global::System.Collections.Generic.List<TorneVik.Common.Message>>(), reader);
          // Reuses the list already on obj when there is one, and otherwise starts a new list. New
          // items are appended, never cleared, so reading into an object that already has Data
          // adds to it.
          global::System.Collections.Generic.List<global::TorneVik.Common.Message> __val_Data = obj.Data, __tmp_Data = __val_Data ?? new global::System.Collections.Generic.List<global::TorneVik.Common.Message>();
          int index = reader.FieldNumber;
          // The first field-101 header has already been consumed by the switch. Each pass reads
          // one sub-message, and TryReadFieldHeader consumes the next header only if it is also
          // 101, so one case entry takes a whole run of adjacent elements.
          do {
            global::ProtoBuf.SubItemToken __token_Data = global::ProtoBuf.ProtoReader.StartSubItem(reader);
            // Each element is read into a null target, so every entry becomes a separate instance
            // rather than being merged into an earlier one.
            global::TorneVik.Common.Message __val_Data_typed_loc = Read((global::TorneVik.Common.Message)null, reader);
            global::ProtoBuf.ProtoReader.EndSubItem(__token_Data, reader);
            __tmp_Data.Add(__val_Data_typed_loc);
          } while (reader.TryReadFieldHeader(index));
          // If the list came from obj, it was already filled in place, so the value becomes null
          // and no assignment happens. For example, when obj.Data is null, __val_Data is null and
          // __tmp_Data is a new list, so they differ and the new list is assigned to Data.
          __val_Data = __val_Data == __tmp_Data ? null : __tmp_Data;
          if(__val_Data != null) obj.Data = __val_Data;
          break;
        default:
          if((obj) == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.Response<global::System.Collections.Generic.List<TorneVik.Common.Message>>(), reader);
          // Unknown field numbers are skipped according to their wire type, so newer payloads with
          // extra fields still read. The object is created first so that such a payload still
          // yields an instance.
          reader.SkipField();
          break;
      }
      // An empty payload never enters the loop. This line still returns a default-constructed
      // response instead of null.
      if((obj) == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.Response<global::System.Collections.Generic.List<TorneVik.Common.Message>>(), reader);
      return obj;
    }

    /// <summary>
    /// Same envelope as the list variant, but the payload is a single message written once as field
    /// 101.
    /// </summary>
    static void Write(global::TorneVik.Common.Response<global::TorneVik.Common.Message> obj, global::ProtoBuf.ProtoWriter writer)
    {
      if((((object)obj).GetType()) != ((object)(typeof(global::TorneVik.Common.Response<global::TorneVik.Common.Message>)))) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.Response<global::TorneVik.Common.Message>), ((obj).GetType()));
      global::TorneVik.Common.Error __fld_Error = ((global::TorneVik.Common.Response)(obj)).Error;
      if(__fld_Error != null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.SubItemToken __value = global::ProtoBuf.ProtoWriter.StartSubItem(__fld_Error, writer);
        Write(__fld_Error, writer);
        global::ProtoBuf.ProtoWriter.EndSubItem(__value, writer);
      }
      bool __fld_IsSuccess = ((global::TorneVik.Common.Response)(obj)).IsSuccess;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
      global::ProtoBuf.ProtoWriter.WriteBoolean(__fld_IsSuccess, writer);
      string __fld_Trace = ((global::TorneVik.Common.Response)(obj)).Trace;
      if(__fld_Trace != null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(__fld_Trace, writer);
      }
      global::TorneVik.Common.Message __fld_Data = obj.Data;
      if(__fld_Data != null)
      {
        // Data is a single sub-message here, written only when non-null. A null payload therefore
        // sends just the envelope fields.
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(101, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.SubItemToken __value = global::ProtoBuf.ProtoWriter.StartSubItem(__fld_Data, writer);
        Write(__fld_Data, writer);
        global::ProtoBuf.ProtoWriter.EndSubItem(__value, writer);
      }
    }

    /// <summary>
    /// Reads the single-message response with the same lazy creation, merging and skipping rules as
    /// the list variant.
    /// </summary>
    static global::TorneVik.Common.Response<global::TorneVik.Common.Message> Read(global::TorneVik.Common.Response<global::TorneVik.Common.Message> obj, global::ProtoBuf.ProtoReader reader)
    {
      int fieldNumber;
      while ((fieldNumber = reader.ReadFieldHeader()) > 0) switch(fieldNumber)
      {
        case 1:
          if((obj) == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.Response<global::TorneVik.Common.Message>(), reader);
          global::TorneVik.Common.Error __mem_Error = ((global::TorneVik.Common.Response)(obj)).Error;
          global::ProtoBuf.SubItemToken __token_Error = global::ProtoBuf.ProtoReader.StartSubItem(reader);
          global::TorneVik.Common.Error __val_Error = Read(__mem_Error, reader);
          global::ProtoBuf.ProtoReader.EndSubItem(__token_Error, reader);
          if(__val_Error != null) ((global::TorneVik.Common.Response)(obj)).Error = __val_Error;
          break;
        case 2:
          if((obj) == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.Response<global::TorneVik.Common.Message>(), reader);
          bool __val_IsSuccess = reader.ReadBoolean();
          ((global::TorneVik.Common.Response)(obj)).IsSuccess = __val_IsSuccess;
          break;
        case 3:
          if((obj) == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.Response<global::TorneVik.Common.Message>(), reader);
          string __val_Trace = reader.ReadString();
          if(__val_Trace != null) ((global::TorneVik.Common.Response)(obj)).Trace = __val_Trace;
          break;
        case 101:
          if((obj) == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.Response<global::TorneVik.Common.Message>(), reader);
          global::TorneVik.Common.Message __mem_Data = obj.Data;
          global::ProtoBuf.SubItemToken __token_Data = global::ProtoBuf.ProtoReader.StartSubItem(reader);
          // The current Data is passed as the merge target, so incoming fields update the existing
          // message; if the field appears twice, the second occurrence merges into the first.
          global::TorneVik.Common.Message __val_Data = Read(__mem_Data, reader);
          global::ProtoBuf.ProtoReader.EndSubItem(__token_Data, reader);
          if(__val_Data != null) obj.Data = __val_Data;
          break;
        default:
          if((obj) == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.Response<global::TorneVik.Common.Message>(), reader);
          reader.SkipField();
          break;
      }
      if((obj) == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.Response<global::TorneVik.Common.Message>(), reader);
      return obj;
    }

    /// <summary>
    /// Serializes a request to create a message: ConverationId as field 1, RecipientUserId as field
    /// 2, Message text as field 3, and an optional Attachment as nested field 4.
    /// </summary>
    static void Write(global::TorneVik.Common.MessageCreateRequest obj, global::ProtoBuf.ProtoWriter writer)
    {
      if((((object)obj).GetType()) != ((object)(typeof(global::TorneVik.Common.MessageCreateRequest)))) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.MessageCreateRequest), ((obj).GetType()));
      string __fld_ConverationId = obj.ConverationId;
      if(__fld_ConverationId != null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(__fld_ConverationId, writer);
      }
      // RecipientUserId is written on every call, including 0. Under the protocol-buffers varint
      // rules, a negative int32 takes ten bytes on the wire.
      int __fld_RecipientUserId = obj.RecipientUserId;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
      global::ProtoBuf.ProtoWriter.WriteInt32(__fld_RecipientUserId, writer);
      string __fld_Message = obj.Message;
      if(__fld_Message != null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(__fld_Message, writer);
      }
      global::TorneVik.Common.AttachmentCreateRequest __fld_Attachment = obj.Attachment;
      // Field 4 is left out when there is no attachment, and Read then keeps the Attachment the
      // target already holds.
      if(__fld_Attachment != null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.SubItemToken __value = global::ProtoBuf.ProtoWriter.StartSubItem(__fld_Attachment, writer);
        Write(__fld_Attachment, writer);
        global::ProtoBuf.ProtoWriter.EndSubItem(__value, writer);
      }
    }

    /// <summary>
    /// Merges a create-request into obj, creating it on the first field or at the end if the
    /// payload is empty. Scalar and string fields take the last value seen.
    /// </summary>
    static global::TorneVik.Common.MessageCreateRequest Read(global::TorneVik.Common.MessageCreateRequest obj, global::ProtoBuf.ProtoReader reader)
    {
      int fieldNumber;
      while ((fieldNumber = reader.ReadFieldHeader()) > 0) switch(fieldNumber)
      {
        case 1:
          if((obj) == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.MessageCreateRequest(), reader);
          string __val_ConverationId = reader.ReadString();
          if(__val_ConverationId != null) obj.ConverationId = __val_ConverationId;
          break;
        case 2:
          if((obj) == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.MessageCreateRequest(), reader);
          int __val_RecipientUserId = reader.ReadInt32();
          obj.RecipientUserId = __val_RecipientUserId;
          break;
        case 3:
          if((obj) == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.MessageCreateRequest(), reader);
          string __val_Message = reader.ReadString();
          if(__val_Message != null) obj.Message = __val_Message;
          break;
        case 4:
          if((obj) == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.MessageCreateRequest(), reader);
          global::TorneVik.Common.AttachmentCreateRequest __mem_Attachment = obj.Attachment;
          global::ProtoBuf.SubItemToken __token_Attachment = global::ProtoBuf.ProtoReader.StartSubItem(reader);
          // Merges into the existing Attachment, if any; the property is reassigned only when a
          // non-null instance comes back.
          global::TorneVik.Common.AttachmentCreateRequest __val_Attachment = Read(__mem_Attachment, reader);
          global::ProtoBuf.ProtoReader.EndSubItem(__token_Attachment, reader);
          if(__val_Attachment != null) obj.Attachment = __val_Attachment;
          break;
        default:
          if((obj) == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.MessageCreateRequest(), reader);
          reader.SkipField();
          break;
      }
      if((obj) == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.MessageCreateRequest(), reader);
      return obj;
    }

    /// <summary>
    /// Writes the enum as field 1 with an explicit mapping from each member to a wire number. The
    /// wire values come from this switch, not from a cast of the enum.
    /// </summary>
    static void Write(global::TorneVik.Common.MessageStatus obj, global::ProtoBuf.ProtoWriter writer)
    {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
      // For example, Deleted is written as varint 2 and Archived as 3; Read maps the same numbers
      // back.
      switch(obj)
      {
        case global::TorneVik.Common.MessageStatus.Read:
          global::ProtoBuf.ProtoWriter.WriteInt32((Int32)0, writer);
          break;
        case global::TorneVik.Common.MessageStatus.Unread:
          global::ProtoBuf.ProtoWriter.WriteInt32((Int32)1, writer);
          break;
        case global::TorneVik.Common.MessageStatus.Deleted:
          global::ProtoBuf.ProtoWriter.WriteInt32((Int32)2, writer);
          break;
        case global::TorneVik.Common.MessageStatus.Archived:
          global::ProtoBuf.ProtoWriter.WriteInt32((Int32)3, writer);
          break;
        default:
          // Any value outside the four listed members is not written and raises the enum exception
          // instead.
          global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, obj);
          break;
      }
    }

    /// <summary>
    /// Reads only the varint value. The caller must already have read the field header, unlike
    /// Write, which emits header 1 itself.
    /// </summary>
    static global::TorneVik.Common.MessageStatus Read(global::TorneVik.Common.MessageStatus obj, global::ProtoBuf.ProtoReader reader)
    {
      int value = reader.ReadInt32();
      switch(value)
      {
        case 0: obj = global::TorneVik.Common.MessageStatus.Read; break;
        case 1: obj = global::TorneVik.Common.MessageStatus.Unread; break;
        case 2: obj = global::TorneVik.Common.MessageStatus.Deleted; break;
        case 3: obj = global::TorneVik.Common.MessageStatus.Archived; break;
        // Wire values other than 0–3 raise the enum exception, so obj is never assigned an
        // unlisted member.
        default: reader.ThrowEnumException(typeof(global::TorneVik.Common.MessageStatus), value); break;
      }
      return obj;
    }

    /// <summary>
    /// Maps Message to 1 and AllRead to 2 under field header 1; no member is written as 0.
    /// </summary>
    static void Write(global::TorneVik.Common.MessageType obj, global::ProtoBuf.ProtoWriter writer)
    {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
      switch(obj)
      {
        case global::TorneVik.Common.MessageType.Message:
          global::ProtoBuf.ProtoWriter.WriteInt32((Int32)1, writer);
          break;
        case global::TorneVik.Common.MessageType.AllRead:
          global::ProtoBuf.ProtoWriter.WriteInt32((Int32)2, writer);
          break;
        default:
          // Values other than the two mapped members raise the enum exception instead of being
          // written.
          global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, obj);
          break;
      }
    }

    static global::TorneVik.Common.MessageType Read(global::TorneVik.Common.MessageType obj, global::ProtoBuf.ProtoReader reader)
    {
      int value = reader.ReadInt32();
      switch(value)
      {
        case 1: obj = global::TorneVik.Common.MessageType.Message; break;
        case 2: obj = global::TorneVik.Common.MessageType.AllRead; break;
        // A value of 0, or anything besides 1 and 2, is rejected here.
        default: reader.ThrowEnumException(typeof(global::TorneVik.Common.MessageType), value); break;
      }
      return obj;
    }

    /// <summary>
    /// Unlike the other enums, this one is written as its raw underlying integer with no member
    /// check.
    /// </summary>
    static void Write(global::TorneVik.Common.PhantomUserType obj, global::ProtoBuf.ProtoWriter writer)
    {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
      global::ProtoBuf.ProtoWriter.WriteInt32((int)obj, writer);
    }

    static global::TorneVik.Common.PhantomUserType Read(global::TorneVik.Common.PhantomUserType obj, global::ProtoBuf.ProtoReader reader)
    {
      // The value is cast without validation, so any int32 on the wire is accepted, including
      // numbers that match no named member. The obj argument is ignored.
      return (global::TorneVik.Common.PhantomUserType)reader.ReadInt32();
    }

    /// <summary>
    /// Serializes a reward inbox entry: three optional strings in fields 1–3, a nested ItemType in
    /// field 4, a repeated Rewards list in field 5, and Created in field 6.
    /// </summary>
    static void Write(global::TorneVik.Common.RewardInboxEntryDto obj, global::ProtoBuf.ProtoWriter writer)
    {
      if((((object)obj).GetType()) != ((object)(typeof(global::TorneVik.Common.RewardInboxEntryDto)))) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.RewardInboxEntryDto), ((obj).GetType()));
      string __fld_RewardId = obj.RewardId;
      if(__fld_RewardId != null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(__fld_RewardId, writer);
      }
      string __fld_Title = obj.Title;
      if(__fld_Title != null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(__fld_Title, writer);
      }
      string __fld_Metadata = obj.Metadata;
      if(__fld_Metadata != null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(__fld_Metadata, writer);
      }
      global::TorneVik.Common.RewardInboxItemTypeV2 __fld_ItemType = obj.ItemType;
      // ItemType is a reference type here and is written as a nested sub-message only when it is
      // set.
      if(__fld_ItemType != null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.SubItemToken __value = global::ProtoBuf.ProtoWriter.StartSubItem(__fld_ItemType, writer);
        Write(__fld_ItemType, writer);
        global::ProtoBuf.ProtoWriter.EndSubItem(__value, writer);
      }
      global::System.Collections.Generic.List<global::TorneVik.Common.LineItemAdjustmentDto> __fld_Rewards = obj.Rewards;
      if(__fld_Rewards != null)
      {
        // Each reward line becomes its own field-5 sub-message, using the same
        // enumerator-and-finally pattern as the message list.
        global::System.Collections.Generic.List<global::TorneVik.Common.LineItemAdjustmentDto>.Enumerator enumrtr = __fld_Rewards.GetEnumerator();
        try
        {
          while (enumrtr.MoveNext())
          {
            global::TorneVik.Common.LineItemAdjustmentDto value = enumrtr.Current;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.SubItemToken __value = global::ProtoBuf.ProtoWriter.StartSubItem(value, writer);
            Write(value, writer);
            global::ProtoBuf.ProtoWriter.EndSubItem(__value, writer);
          }
        }
        finally
        {
          enumrtr.Dispose();
        }
      }
      // Created is always written, even when it holds the default value. BclHelpers.WriteDateTime
      // encodes it as a length-delimited sub-item, which is why the header uses WireType.String.
      DateTime __fld_Created = obj.Created;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, writer);
      global::ProtoBuf.BclHelpers.WriteDateTime(__fld_Created, writer);
    }

    /// <summary>
    /// Merges a reward inbox entry into obj. String and date fields take the last value read,
    /// ItemType merges into the existing instance, and Rewards items are appended.
    /// </summary>
    static global::TorneVik.Common.RewardInboxEntryDto Read(global::TorneVik.Common.RewardInboxEntryDto obj, global::ProtoBuf.ProtoReader reader)
    {
      int fieldNumber;
      while ((fieldNumber = reader.ReadFieldHeader()) > 0) switch(fieldNumber)
      {
        case 1:
          if((obj) == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.RewardInboxEntryDto(), reader);
          string __val_RewardId = reader.ReadString();
          if(__val_RewardId != null) obj.RewardId = __val_RewardId;
          break;
        case 2:
          if((obj) == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.RewardInboxEntryDto(), reader);
          string __val_Title = reader.ReadString();
          if(__val_Title != null) obj.Title = __val_Title;
          break;
        case 3:
          if((obj) == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.RewardInboxEntryDto(), reader);
          string __val_Metadata = reader.ReadString();
          if(__val_Metadata != null) obj.Metadata = __val_Metadata;
          break;
        case 4:
          if((obj) == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.RewardInboxEntryDto(), reader);
          global::TorneVik.Common.RewardInboxItemTypeV2 __mem_ItemType = obj.ItemType;
          global::ProtoBuf.SubItemToken __token_ItemType = global::ProtoBuf.ProtoReader.StartSubItem(reader);
          global::TorneVik.Common.RewardInboxItemTypeV2 __val_ItemType = Read(__mem_ItemType, reader);
          global::ProtoBuf.ProtoReader.EndSubItem(__token_ItemType, reader);
          if(__val_ItemType != null) obj.ItemType = __val_ItemType;
          break;
        case 5:
          if((obj) == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.RewardInboxEntryDto(), reader);
          // Uses the same reuse-or-create list logic as the message list. Existing Rewards are
          // kept, and the new lines are appended after them.
          global::System.Collections.Generic.List<global::TorneVik.Common.LineItemAdjustmentDto> __val_Rewards = obj.Rewards, __tmp_Rewards = __val_Rewards ?? new global::System.Collections.Generic.List<global::TorneVik.Common.LineItemAdjustmentDto>();
          // The current field number, 5, is captured so that the loop keeps consuming only
          // consecutive field-5 entries.
          int index = reader.FieldNumber;
          do {
            global::ProtoBuf.SubItemToken __token_Rewards = global::ProtoBuf.ProtoReader.StartSubItem(reader);
            global::TorneVik.Common.LineItemAdjustmentDto __val_Rewards_typed_loc = Read((global::TorneVik.Common.LineItemAdjustmentDto)null, reader);
            global::ProtoBuf.ProtoReader.EndSubItem(__token_Rewards, reader);
            __tmp_Rewards.Add(__val_Rewards_typed_loc);
          } while (reader.TryReadFieldHeader(index));
          // For example, if obj.Rewards already held two items and three arrive, the same list now
          // has five items and is not reassigned.
          __val_Rewards = __val_Rewards == __tmp_Rewards ? null : __tmp_Rewards;
          if(__val_Rewards != null) obj.Rewards = __val_Rewards;
          break;
        case 6:
          if((obj) == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.RewardInboxEntryDto(), reader);
          // Decodes the nested DateTime sub-item written by WriteDateTime and overwrites Created
          // each time field 6 appears.
          DateTime __val_Created = global::ProtoBuf.BclHelpers.ReadDateTime(reader);
          obj.Created = __val_Created;
          break;
        default:
          if((obj) == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.RewardInboxEntryDto(), reader);
          reader.SkipField();
          break;
      }
      if((obj) == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.RewardInboxEntryDto(), reader);
      return obj;
    }

    /// <summary>
    /// Envelope around a single reward inbox entry. Fields 1–3 come from the base Response, and the
    /// entry is a field-101 sub-message written only when Data is non-null.
    /// </summary>
    static void Write(global::TorneVik.Common.Response<global::TorneVik.Common.RewardInboxEntryDto> obj, global::ProtoBuf.ProtoWriter writer)
    {
      if((((object)obj).GetType()) != ((object)(typeof(global::TorneVik.Common.Response<global::TorneVik.Common.RewardInboxEntryDto>)))) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.Response<global::TorneVik.Common.RewardInboxEntryDto>), ((obj).GetType()));
      global::TorneVik.Common.Error __fld_Error = ((global::TorneVik.Common.Response)(obj)).Error;
      if(__fld_Error != null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.SubItemToken __value = global::ProtoBuf.ProtoWriter.StartSubItem(__fld_Error, writer);
        Write(__fld_Error, writer);
        global::ProtoBuf.ProtoWriter.EndSubItem(__value, writer);
      }
      bool __fld_IsSuccess = ((global::TorneVik.Common.Response)(obj)).IsSuccess;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
      global::ProtoBuf.ProtoWriter.WriteBoolean(__fld_IsSuccess, writer);
      string __fld_Trace = ((global::TorneVik.Common.Response)(obj)).Trace;
      if(__fld_Trace != null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(__fld_Trace, writer);
      }
      global::TorneVik.Common.RewardInboxEntryDto __fld_Data = obj.Data;
      if(__fld_Data != null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(101, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.SubItemToken __value = global::ProtoBuf.ProtoWriter.StartSubItem(__fld_Data, writer);
        Write(__fld_Data, writer);
        global::ProtoBuf.ProtoWriter.EndSubItem(__value, writer);
      }
    }

    /// <summary>
    /// Reads the reward-entry response. The payload in field 101 merges into any existing Data
    /// through the RewardInboxEntryDto Read overload above.
    /// </summary>
    static global::TorneVik.Common.Response<global::TorneVik.Common.RewardInboxEntryDto> Read(global::TorneVik.Common.Response<global::TorneVik.Common.RewardInboxEntryDto> obj, global::ProtoBuf.ProtoReader reader)
    {
      int fieldNumber;
      while ((fieldNumber = reader.ReadFieldHeader()) > 0) switch(fieldNumber)
      {
        case 1:
          if((obj) == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.Response<global::TorneVik.Common.RewardInboxEntryDto>(), reader);
          global::TorneVik.Common.Error __mem_Error = ((global::TorneVik.Common.Response)(obj)).Error;
          global::ProtoBuf.SubItemToken __token_Error = global::ProtoBuf.ProtoReader.StartSubItem(reader);
          global::TorneVik.Common.Error __val_Error = Read(__mem_Error, reader);
          global::ProtoBuf.ProtoReader.EndSubItem(__token_Error, reader);
          if(__val_Error != null) ((global::TorneVik.Common.Response)(obj)).Error = __val_Error;
          break;
        case 2:
          if((obj) == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.Response<global::TorneVik.Common.RewardInboxEntryDto>(), reader);
          bool __val_IsSuccess = reader.ReadBoolean();
          ((global::TorneVik.Common.Response)(obj)).IsSuccess = __val_IsSuccess;
          break;
        case 3:
          if((obj) == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.Response<global::TorneVik.Common.RewardInboxEntryDto>(), reader);
          string __val_Trace = reader.ReadString();
          if(__val_Trace != null) ((global::TorneVik.Common.Response)(obj)).Trace = __val_Trace;
          break;
        case 101:
          if((obj) == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.Response<global::TorneVik.Common.RewardInboxEntryDto>(), reader);
          global::TorneVik.Common.RewardInboxEntryDto __mem_Data = obj.Data;
          global::ProtoBuf.SubItemToken __token_Data = global::ProtoBuf.ProtoReader.StartSubItem(reader);
          // Passing the existing Data means a second field-101 occurrence merges into the first
          // entry, and its Rewards are appended rather than replaced.
          global::TorneVik.Common.RewardInboxEntryDto __val_Data = Read(__mem_Data, reader);
          global::ProtoBuf.ProtoReader.EndSubItem(__token_Data, reader);
          if(__val_Data != null) obj.Data = __val_Data;
          break;
        default:
          if((obj) == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.Response<global::TorneVik.Common.RewardInboxEntryDto>(), reader);
          reader.SkipField();
          break;
      }
      // Guarantees a non-null return even for an empty payload, matching the other Read overloads
      // in this class.
      if((obj) == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.Response<global::TorneVik.Common.RewardInboxEntryDto>(), reader);
      return obj;
    }

  }
 
}
