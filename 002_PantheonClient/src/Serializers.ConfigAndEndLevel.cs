/*
 * Holds the protobuf-net read and write routines for the temple's config and end-of-level
 * responses and their Response<T> envelopes. Each Write checks the exact runtime type, then emits
 * fields in field-number order, skipping nulls and writing nested messages as length-delimited
 * sub-items between StartSubItem and EndSubItem. Each Read loops over field headers, creates its
 * result only when needed, merges into any instance passed in, and skips unknown fields. Envelope
 * overloads reach the payload overloads through field 101, and EndLevelResponse reaches
 * PuzzleProgressResponse through field 1, so one top-level call walks the whole object graph on a
 * shared reader or writer.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using TorneVik.Common;
using Pantheon.Common.Modules.Puzzles;
using Pantheon.Common.Modules.Puzzles.TempleOfChampions.Response;
using Type = System.Type;

namespace Pantheon.Client
{
    public sealed partial class Serializers : TypeModel {

        #pragma warning disable 1591

        /// <summary>
        /// Builds or merges a ConfigResponse from the current message scope and returns it. A
        /// caller passing an existing instance gets fields overwritten in place, with the Puzzles
        /// list appended to. A caller passing null gets a fresh object. For scalar fields the last
        /// occurrence wins: a stream carrying field 1 as "a" and then "b" leaves Version as "b".
        /// </summary>
        private static global::Pantheon.Common.Modules.Puzzles.TempleOfChampions.Response.ConfigResponse Read(global::Pantheon.Common.Modules.Puzzles.TempleOfChampions.Response.ConfigResponse result, global::ProtoBuf.ProtoReader source) {
        int num;
        // ReadFieldHeader returns zero or less at the end of the current scope, which is the end
        // of the sub-item when called from an envelope, so the loop never reads past this
        // message's own bytes.
        while ((num = source.ReadFieldHeader()) > 0) {
        switch(num) {
            case 1: {
            // The instance is created lazily on the first field of any kind, and NoteObject
            // registers it with the reader straight away, so the reader knows about it before any
            // nested data is read.
            if (result == null) {
            ProtoBuf.ProtoReader.NoteObject(result = new global::Pantheon.Common.Modules.Puzzles.TempleOfChampions.Response.ConfigResponse(), source);
            }
            {
            string val = source.ReadString();
            // A null string never clears a value that is already there, so merging into an
            // existing object keeps its old Version when the read produces null.
            if (val != null) {
              result.Version = val;
            }
            continue;
            }
            }
            case 2: {
            if (result == null) {
            ProtoBuf.ProtoReader.NoteObject(result = new global::Pantheon.Common.Modules.Puzzles.TempleOfChampions.Response.ConfigResponse(), source);
            }
            {
            // StartDate and EndDate use protobuf-net's BCL DateTime encoding, not a plain integer,
            // so the writing side must use the matching BclHelpers format or the dates will not
            // decode.
            System.DateTime val = ProtoBuf.BclHelpers.ReadDateTime(source);
            result.StartDate = val;
            continue;
            }
            }
            case 3: {
            if (result == null) {
            ProtoBuf.ProtoReader.NoteObject(result = new global::Pantheon.Common.Modules.Puzzles.TempleOfChampions.Response.ConfigResponse(), source);
            }
            {
            System.DateTime val = ProtoBuf.BclHelpers.ReadDateTime(source);
            result.EndDate = val;
            continue;
            }
            }
            case 4: {
            if (result == null) {
            ProtoBuf.ProtoReader.NoteObject(result = new global::Pantheon.Common.Modules.Puzzles.TempleOfChampions.Response.ConfigResponse(), source);
            }
            
            {
            // The existing Puzzles list is kept and appended to rather than replaced. reusedVal
            // records whether a list already existed, so the property setter runs only when a new
            // list had to be created.
            global::System.Collections.Generic.List<global::Pantheon.Common.Modules.Puzzles.PuzzleDto> val = result.Puzzles;
            global::System.Collections.Generic.List<global::Pantheon.Common.Modules.Puzzles.PuzzleDto> reusedVal = val;
            val = val ?? new global::System.Collections.Generic.List<global::Pantheon.Common.Modules.Puzzles.PuzzleDto>();
            // The field number is captured so the do-while can pull in every back-to-back
            // occurrence of field 4 in one pass. An occurrence that comes later, after other
            // fields, re-enters this case and appends to the same list.
            int fieldNumber = source.FieldNumber;
            do {
              // Each PuzzleDto sits in its own length-delimited sub-item. The start and end tokens
              // must pair around the nested Read, or the reader would lose its place in the parent
              // message.
              global::ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
              // Passing default asks the PuzzleDto overload for a new item each time, so list
              // entries are never merged with one another.
              global::Pantheon.Common.Modules.Puzzles.PuzzleDto item = Read(default(global::Pantheon.Common.Modules.Puzzles.PuzzleDto), source);
              ProtoBuf.ProtoReader.EndSubItem(token, source);
              val.Add(item);
            } while (source.TryReadFieldHeader(fieldNumber));
            // Example: if Puzzles held [p1] and the stream carries two field-4 items, the same
            // list becomes [p1, x, y] and no assignment happens. If Puzzles was null, a new list
            // [x, y] is created and assigned.
            reusedVal = (object)reusedVal == (object)val ? null : val;
            if (reusedVal != null) {
              result.Puzzles = val;
            }
            continue;
            }
            }
            case 5: {
            if (result == null) {
            ProtoBuf.ProtoReader.NoteObject(result = new global::Pantheon.Common.Modules.Puzzles.TempleOfChampions.Response.ConfigResponse(), source);
            }
            {
            string val = source.ReadString();
            if (val != null) {
              result.Id = val;
            }
            continue;
            }
            }
            case 6: {
            if (result == null) {
            ProtoBuf.ProtoReader.NoteObject(result = new global::Pantheon.Common.Modules.Puzzles.TempleOfChampions.Response.ConfigResponse(), source);
            }
            {
            string val = source.ReadString();
            if (val != null) {
              result.Status = val;
            }
            continue;
            }
            }
            // An unknown field still forces the instance to exist and is then skipped. This lets
            // messages with newer field numbers decode, with those values dropped.
            default:
                if (result == null) {
            ProtoBuf.ProtoReader.NoteObject(result = new global::Pantheon.Common.Modules.Puzzles.TempleOfChampions.Response.ConfigResponse(), source);
            }
                source.SkipField();
                break;
        }
      }
      // An empty scope with no fields at all still yields a non-null object, so callers of this
      // overload never receive null.
      if (result == null) {
        ProtoBuf.ProtoReader.NoteObject(result = new global::Pantheon.Common.Modules.Puzzles.TempleOfChampions.Response.ConfigResponse(), source);
      }
      return result;
      }
        /// <summary>
        /// Writes a Response&lt;ConfigResponse&gt; envelope as fields 1 to 3 plus the payload at
        /// field 101. The instance must be non-null, because GetType is called on it before
        /// anything else.
        /// </summary>
        private static void Write(global::TorneVik.Common.Response<global::Pantheon.Common.Modules.Puzzles.TempleOfChampions.Response.ConfigResponse> instance, global::ProtoBuf.ProtoWriter dest) {
        // Only the exact closed generic type is accepted. A derived class throws here instead of
        // being written with only the base fields.
        if ((object)(instance).GetType() != typeof(global::TorneVik.Common.Response<global::Pantheon.Common.Modules.Puzzles.TempleOfChampions.Response.ConfigResponse>)) {
          ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.Response<global::Pantheon.Common.Modules.Puzzles.TempleOfChampions.Response.ConfigResponse>), (instance).GetType());
        }
        
          {
            global::TorneVik.Common.Error tmp = (instance).Error;
            if (tmp != null) {
              // WireType.String marks a length-delimited value. StartSubItem and EndSubItem wrap
              // the nested Error so its byte length is written ahead of its content.
              ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
              global::ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(tmp, dest);
    Write(tmp, dest);
    ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
          }
          {
            // IsSuccess has no null state and is always written, false included. Its header is
            // (2<<3)|0 = 16, a single byte 0x10, followed by 0x00 or 0x01.
            bool tmp = (instance).IsSuccess;
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
    ProtoBuf.ProtoWriter.WriteBoolean(tmp, dest);
          }
          {
            string tmp = (instance).Trace;
            if (tmp != null) {
              ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
              ProtoBuf.ProtoWriter.WriteString(tmp, dest);
            }
          }
          global::Pantheon.Common.Modules.Puzzles.TempleOfChampions.Response.ConfigResponse obj;
      if ((obj = (instance).Data) != null) {
              // The payload uses field 101, apart from the envelope's own fields. Its header is
              // (101<<3)|2 = 810, which takes two varint bytes, 0xAA 0x06. A null Data writes
              // nothing, so the reader then leaves Data at whatever it already held.
              ProtoBuf.ProtoWriter.WriteFieldHeader(101, global::ProtoBuf.WireType.String, dest);
              global::ProtoBuf.SubItemToken token3 = ProtoBuf.ProtoWriter.StartSubItem(obj, dest);
    Write(obj, dest);
    ProtoBuf.ProtoWriter.EndSubItem(token3, dest);
            }
      }
      /// <summary>
      /// Reads a Response&lt;ConfigResponse&gt; envelope with the same lazy-create and merge rules
      /// as the payload reader. It hands field 101 to the ConfigResponse overload above inside a
      /// sub-item scope.
      /// </summary>
      private static global::TorneVik.Common.Response<global::Pantheon.Common.Modules.Puzzles.TempleOfChampions.Response.ConfigResponse> Read(global::TorneVik.Common.Response<global::Pantheon.Common.Modules.Puzzles.TempleOfChampions.Response.ConfigResponse> result, global::ProtoBuf.ProtoReader source) {
        int num;
        while ((num = source.ReadFieldHeader()) > 0) {
        switch(num) {
            case 1: {
            if (result == null) {
            ProtoBuf.ProtoReader.NoteObject(result = new global::TorneVik.Common.Response<global::Pantheon.Common.Modules.Puzzles.TempleOfChampions.Response.ConfigResponse>(), source);
            }
            {
            // The current Error is passed to the nested Read, so a second field-1 occurrence
            // merges into the same Error object instead of replacing it.
            global::TorneVik.Common.Error val = (result).Error;
            global::ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
            global::TorneVik.Common.Error newVal = Read(val, source);
            ProtoBuf.ProtoReader.EndSubItem(token, source);
            val = newVal;
            // A null result from the nested Read leaves any earlier Error in place rather than
            // clearing it.
            if (val != null) {
              (result).Error = val;
            }
            continue;
            }
            }
            case 2: {
            if (result == null) {
            ProtoBuf.ProtoReader.NoteObject(result = new global::TorneVik.Common.Response<global::Pantheon.Common.Modules.Puzzles.TempleOfChampions.Response.ConfigResponse>(), source);
            }
            {
            bool val = source.ReadBoolean();
            (result).IsSuccess = val;
            continue;
            }
            }
            case 3: {
            if (result == null) {
            ProtoBuf.ProtoReader.NoteObject(result = new global::TorneVik.Common.Response<global::Pantheon.Common.Modules.Puzzles.TempleOfChampions.Response.ConfigResponse>(), source);
            }
            {
            string val = source.ReadString();
            if (val != null) {
              (result).Trace = val;
            }
            continue;
            }
            }
            // The existing Data, if any, is handed to the ConfigResponse reader, so repeated
            // field-101 chunks merge into one payload and extend its Puzzles list.
            case 101: {
            if (result == null) {
            ProtoBuf.ProtoReader.NoteObject(result = new global::TorneVik.Common.Response<global::Pantheon.Common.Modules.Puzzles.TempleOfChampions.Response.ConfigResponse>(), source);
            }
            {
            global::Pantheon.Common.Modules.Puzzles.TempleOfChampions.Response.ConfigResponse newVal = result.Data;
            global::ProtoBuf.SubItemToken token2 = ProtoBuf.ProtoReader.StartSubItem(source);
            global::Pantheon.Common.Modules.Puzzles.TempleOfChampions.Response.ConfigResponse val = Read(newVal, source);
            ProtoBuf.ProtoReader.EndSubItem(token2, source);
            newVal = val;
            if (newVal != null) {
              result.Data = newVal;
            }
            continue;
            }
            }
            // Unrecognised envelope fields are skipped the same way, so envelope fields added
            // later do not break this reader.
            default:
                if (result == null) {
            ProtoBuf.ProtoReader.NoteObject(result = new global::TorneVik.Common.Response<global::Pantheon.Common.Modules.Puzzles.TempleOfChampions.Response.ConfigResponse>(), source);
            }
                source.SkipField();
                break;
        }
      }
      // A zero-length envelope still produces a new Response with IsSuccess false, Error null and
      // Data null.
      if (result == null) {
        ProtoBuf.ProtoReader.NoteObject(result = new global::TorneVik.Common.Response<global::Pantheon.Common.Modules.Puzzles.TempleOfChampions.Response.ConfigResponse>(), source);
      }
      return result;
      }
        /// <summary>
        /// Writes an EndLevelResponse as two optional nested messages: Puzzle at field 1 and
        /// Inventory at field 2. Either one is omitted when null, and the reader then keeps its
        /// previous value for it.
        /// </summary>
        private static void Write(global::Pantheon.Common.Modules.Puzzles.TempleOfChampions.Response.EndLevelResponse instance, global::ProtoBuf.ProtoWriter dest) {
        if ((object)(instance).GetType() != typeof(global::Pantheon.Common.Modules.Puzzles.TempleOfChampions.Response.EndLevelResponse)) {
          ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Pantheon.Common.Modules.Puzzles.TempleOfChampions.Response.EndLevelResponse), (instance).GetType());
        }
        
          {
            // Puzzle goes to the PuzzleProgressResponse writer further down, wrapped in its own
            // length-delimited sub-item.
            global::Pantheon.Common.Modules.Puzzles.TempleOfChampions.Response.PuzzleProgressResponse tmp = instance.Puzzle;
            if (tmp != null) {
              ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
              global::ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(tmp, dest);
    Write(tmp, dest);
    ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
          }
          {
            // Inventory goes to the InventoryResponse writer overload of this class, with a
            // separate token so its length prefix is written on its own.
            global::TorneVik.Common.InventoryResponse tmp = instance.Inventory;
            if (tmp != null) {
              ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
              global::ProtoBuf.SubItemToken token2 = ProtoBuf.ProtoWriter.StartSubItem(tmp, dest);
    Write(tmp, dest);
    ProtoBuf.ProtoWriter.EndSubItem(token2, dest);
            }
          }
      }
      /// <summary>
      /// Reads an EndLevelResponse by merging nested Puzzle and Inventory messages into whatever
      /// the passed-in instance already holds, and creating the instance when null was passed.
      /// </summary>
      private static global::Pantheon.Common.Modules.Puzzles.TempleOfChampions.Response.EndLevelResponse Read(global::Pantheon.Common.Modules.Puzzles.TempleOfChampions.Response.EndLevelResponse result, global::ProtoBuf.ProtoReader source) {
        int num;
        while ((num = source.ReadFieldHeader()) > 0) {
        switch(num) {
            case 1: {
            if (result == null) {
            ProtoBuf.ProtoReader.NoteObject(result = new global::Pantheon.Common.Modules.Puzzles.TempleOfChampions.Response.EndLevelResponse(), source);
            }
            {
            // The current Puzzle is passed down so its fields are merged, and its booster lists
            // appended to, when field 1 appears more than once.
            global::Pantheon.Common.Modules.Puzzles.TempleOfChampions.Response.PuzzleProgressResponse newVal = result.Puzzle;
            global::ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
            global::Pantheon.Common.Modules.Puzzles.TempleOfChampions.Response.PuzzleProgressResponse val = Read(newVal, source);
            ProtoBuf.ProtoReader.EndSubItem(token, source);
            newVal = val;
            if (newVal != null) {
              result.Puzzle = newVal;
            }
            continue;
            }
            }
            case 2: {
            if (result == null) {
            ProtoBuf.ProtoReader.NoteObject(result = new global::Pantheon.Common.Modules.Puzzles.TempleOfChampions.Response.EndLevelResponse(), source);
            }
            {
            // Inventory follows the same merge rule through the InventoryResponse reader, and a
            // null return keeps the previous value.
            global::TorneVik.Common.InventoryResponse newVal = result.Inventory;
            global::ProtoBuf.SubItemToken token2 = ProtoBuf.ProtoReader.StartSubItem(source);
            global::TorneVik.Common.InventoryResponse val = Read(newVal, source);
            ProtoBuf.ProtoReader.EndSubItem(token2, source);
            newVal = val;
            if (newVal != null) {
              result.Inventory = newVal;
            }
            continue;
            }
            }
            // Any field other than 1 or 2 is skipped after the instance is ensured.
            default:
                if (result == null) {
            ProtoBuf.ProtoReader.NoteObject(result = new global::Pantheon.Common.Modules.Puzzles.TempleOfChampions.Response.EndLevelResponse(), source);
            }
                source.SkipField();
                break;
        }
      }
      if (result == null) {
        ProtoBuf.ProtoReader.NoteObject(result = new global::Pantheon.Common.Modules.Puzzles.TempleOfChampions.Response.EndLevelResponse(), source);
      }
      return result;
      }
        /// <summary>
        /// Same envelope layout as the ConfigResponse envelope writer, with EndLevelResponse at
        /// field 101. The exact-type check applies here too.
        /// </summary>
        private static void Write(global::TorneVik.Common.Response<global::Pantheon.Common.Modules.Puzzles.TempleOfChampions.Response.EndLevelResponse> instance, global::ProtoBuf.ProtoWriter dest) {
        if ((object)(instance).GetType() != typeof(global::TorneVik.Common.Response<global::Pantheon.Common.Modules.Puzzles.TempleOfChampions.Response.EndLevelResponse>)) {
          ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.Response<global::Pantheon.Common.Modules.Puzzles.TempleOfChampions.Response.EndLevelResponse>), (instance).GetType());
        }
        
          {
            global::TorneVik.Common.Error tmp = (instance).Error;
            if (tmp != null) {
              ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
              global::ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(tmp, dest);
    Write(tmp, dest);
    ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
          }
          {
            bool tmp = (instance).IsSuccess;
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
    ProtoBuf.ProtoWriter.WriteBoolean(tmp, dest);
          }
          {
            string tmp = (instance).Trace;
            if (tmp != null) {
              ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
              ProtoBuf.ProtoWriter.WriteString(tmp, dest);
            }
          }
          global::Pantheon.Common.Modules.Puzzles.TempleOfChampions.Response.EndLevelResponse obj;
      // Data is written through the EndLevelResponse writer above only when non-null.
      if ((obj = (instance).Data) != null) {
              ProtoBuf.ProtoWriter.WriteFieldHeader(101, global::ProtoBuf.WireType.String, dest);
              global::ProtoBuf.SubItemToken token3 = ProtoBuf.ProtoWriter.StartSubItem(obj, dest);
    Write(obj, dest);
    ProtoBuf.ProtoWriter.EndSubItem(token3, dest);
            }
      }
      /// <summary>
      /// Envelope reader for EndLevelResponse, using the same field numbers and merge behaviour as
      /// the ConfigResponse envelope reader.
      /// </summary>
      private static global::TorneVik.Common.Response<global::Pantheon.Common.Modules.Puzzles.TempleOfChampions.Response.EndLevelResponse> Read(global::TorneVik.Common.Response<global::Pantheon.Common.Modules.Puzzles.TempleOfChampions.Response.EndLevelResponse> result, global::ProtoBuf.ProtoReader source) {
        int num;
        while ((num = source.ReadFieldHeader()) > 0) {
        switch(num) {
            case 1: {
            if (result == null) {
            ProtoBuf.ProtoReader.NoteObject(result = new global::TorneVik.Common.Response<global::Pantheon.Common.Modules.Puzzles.TempleOfChampions.Response.EndLevelResponse>(), source);
            }
            {
            global::TorneVik.Common.Error val = (result).Error;
            global::ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
            global::TorneVik.Common.Error newVal = Read(val, source);
            ProtoBuf.ProtoReader.EndSubItem(token, source);
            val = newVal;
            if (val != null) {
              (result).Error = val;
            }
            continue;
            }
            }
            case 2: {
            if (result == null) {
            ProtoBuf.ProtoReader.NoteObject(result = new global::TorneVik.Common.Response<global::Pantheon.Common.Modules.Puzzles.TempleOfChampions.Response.EndLevelResponse>(), source);
            }
            {
            bool val = source.ReadBoolean();
            (result).IsSuccess = val;
            continue;
            }
            }
            case 3: {
            if (result == null) {
            ProtoBuf.ProtoReader.NoteObject(result = new global::TorneVik.Common.Response<global::Pantheon.Common.Modules.Puzzles.TempleOfChampions.Response.EndLevelResponse>(), source);
            }
            {
            string val = source.ReadString();
            if (val != null) {
              (result).Trace = val;
            }
            continue;
            }
            }
            // Field 101 is routed to the EndLevelResponse reader with the existing Data, so
            // repeated chunks build a single payload.
            case 101: {
            if (result == null) {
            ProtoBuf.ProtoReader.NoteObject(result = new global::TorneVik.Common.Response<global::Pantheon.Common.Modules.Puzzles.TempleOfChampions.Response.EndLevelResponse>(), source);
            }
            {
            global::Pantheon.Common.Modules.Puzzles.TempleOfChampions.Response.EndLevelResponse newVal = result.Data;
            global::ProtoBuf.SubItemToken token2 = ProtoBuf.ProtoReader.StartSubItem(source);
            global::Pantheon.Common.Modules.Puzzles.TempleOfChampions.Response.EndLevelResponse val = Read(newVal, source);
            ProtoBuf.ProtoReader.EndSubItem(token2, source);
            newVal = val;
            if (newVal != null) {
              result.Data = newVal;
            }
            continue;
            }
            }
            default:
                if (result == null) {
            ProtoBuf.ProtoReader.NoteObject(result = new global::TorneVik.Common.Response<global::Pantheon.Common.Modules.Puzzles.TempleOfChampions.Response.EndLevelResponse>(), source);
            }
                source.SkipField();
                break;
        }
      }
      // An empty scope yields a new, default envelope, never null.
      if (result == null) {
        ProtoBuf.ProtoReader.NoteObject(result = new global::TorneVik.Common.Response<global::Pantheon.Common.Modules.Puzzles.TempleOfChampions.Response.EndLevelResponse>(), source);
      }
      return result;
      }
        /// <summary>
        /// Writes a PuzzleProgressResponse. Scalar fields 1, 2 and 5 to 8 are always emitted, even
        /// when zero or false. The two string lists become repeated fields 3 and 4.
        /// </summary>
        private static void Write(global::Pantheon.Common.Modules.Puzzles.TempleOfChampions.Response.PuzzleProgressResponse instance, global::ProtoBuf.ProtoWriter dest) {
        if ((object)(instance).GetType() != typeof(global::Pantheon.Common.Modules.Puzzles.TempleOfChampions.Response.PuzzleProgressResponse)) {
          ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Pantheon.Common.Modules.Puzzles.TempleOfChampions.Response.PuzzleProgressResponse), (instance).GetType());
        }
        
          {
            // Int32 values use varint encoding, so small values such as 3 take one byte, but a
            // negative value is sign-extended and takes ten bytes.
            int tmp = (instance).PuzzleId;
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
    ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
          }
          {
            bool tmp = (instance).Active;
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
    ProtoBuf.ProtoWriter.WriteBoolean(tmp, dest);
          }
          {
            // Each booster string is written with its own field-3 header. The list is a run of
            // repeated fields, not a single packed block, and a null list writes nothing.
            global::System.Collections.Generic.List<string> tmp2 = (instance).Boosters;
            if (tmp2 != null) {
              foreach (string tmp6 in tmp2)
              {
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
          ProtoBuf.ProtoWriter.WriteString(tmp6, dest);
              }
            }
          }
          {
            // PreloadBoosters uses field 4 the same way. An empty list also writes nothing, so
            // after a round trip it cannot be told apart from a null list.
            global::System.Collections.Generic.List<string> tmp3 = (instance).PreloadBoosters;
            if (tmp3 != null) {
              foreach (string tmp6 in tmp3)
              {
                ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, dest);
          ProtoBuf.ProtoWriter.WriteString(tmp6, dest);
              }
            }
          }
          {
            int tmp = (instance).ExtraMovesUsed;
            ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
    ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
          }
          {
            int tmp = (instance).RoundsCompleted;
            ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
    ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
          }
          {
            int tmp = (instance).TotalRounds;
            ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, dest);
    ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
          }
          {
            bool tmp = (instance).IsAccessible;
            ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, dest);
    ProtoBuf.ProtoWriter.WriteBoolean(tmp, dest);
          }
      }
      /// <summary>
      /// Reads a PuzzleProgressResponse, overwriting scalar fields with the last value seen and
      /// appending booster strings to any lists the passed-in instance already has.
      /// </summary>
      private static global::Pantheon.Common.Modules.Puzzles.TempleOfChampions.Response.PuzzleProgressResponse Read(global::Pantheon.Common.Modules.Puzzles.TempleOfChampions.Response.PuzzleProgressResponse result, global::ProtoBuf.ProtoReader source) {
        int num;
        while ((num = source.ReadFieldHeader()) > 0) {
        switch(num) {
            case 1: {
            if (result == null) {
            ProtoBuf.ProtoReader.NoteObject(result = new global::Pantheon.Common.Modules.Puzzles.TempleOfChampions.Response.PuzzleProgressResponse(), source);
            }
            {
            int val = source.ReadInt32();
            result.PuzzleId = val;
            continue;
            }
            }
            case 2: {
            if (result == null) {
            ProtoBuf.ProtoReader.NoteObject(result = new global::Pantheon.Common.Modules.Puzzles.TempleOfChampions.Response.PuzzleProgressResponse(), source);
            }
            {
            bool val = source.ReadBoolean();
            result.Active = val;
            continue;
            }
            }
            case 3: {
            if (result == null) {
            ProtoBuf.ProtoReader.NoteObject(result = new global::Pantheon.Common.Modules.Puzzles.TempleOfChampions.Response.PuzzleProgressResponse(), source);
            }
            
            {
            // Example: with Boosters already ["a"] and a stream carrying field 3 "b" then field 3
            // "c", the list becomes ["a","b","c"] and is not reassigned. With Boosters null, a new
            // ["b","c"] list is created and assigned.
            global::System.Collections.Generic.List<string> val = result.Boosters;
            global::System.Collections.Generic.List<string> reusedVal = val;
            val = val ?? new global::System.Collections.Generic.List<string>();
            // TryReadFieldHeader consumes the next header only if it has the same field number.
            // Otherwise it leaves the header for the outer loop, which dispatches it to the right
            // case.
            int fieldNumber = source.FieldNumber;
            do {
              val.Add(source.ReadString());
            } while (source.TryReadFieldHeader(fieldNumber));
            reusedVal = (object)reusedVal == (object)val ? null : val;
            if (reusedVal != null) {
              result.Boosters = val;
            }
            continue;
            }
            }
            case 4: {
            if (result == null) {
            ProtoBuf.ProtoReader.NoteObject(result = new global::Pantheon.Common.Modules.Puzzles.TempleOfChampions.Response.PuzzleProgressResponse(), source);
            }
            
            {
            // PreloadBoosters follows the same append-or-create rule as Boosters, with its own
            // reuse check.
            global::System.Collections.Generic.List<string> val = result.PreloadBoosters;
            global::System.Collections.Generic.List<string> reusedVal = val;
            val = val ?? new global::System.Collections.Generic.List<string>();
            int fieldNumber = source.FieldNumber;
            do {
              val.Add(source.ReadString());
            } while (source.TryReadFieldHeader(fieldNumber));
            reusedVal = (object)reusedVal == (object)val ? null : val;
            if (reusedVal != null) {
              result.PreloadBoosters = val;
            }
            continue;
            }
            }
            // ExtraMovesUsed, RoundsCompleted and TotalRounds are read as plain varint Int32
            // values, and a later occurrence of the same field replaces an earlier one.
            case 5: {
            if (result == null) {
            ProtoBuf.ProtoReader.NoteObject(result = new global::Pantheon.Common.Modules.Puzzles.TempleOfChampions.Response.PuzzleProgressResponse(), source);
            }
            {
            int val = source.ReadInt32();
            result.ExtraMovesUsed = val;
            continue;
            }
            }
            case 6: {
            if (result == null) {
            ProtoBuf.ProtoReader.NoteObject(result = new global::Pantheon.Common.Modules.Puzzles.TempleOfChampions.Response.PuzzleProgressResponse(), source);
            }
            {
            int val = source.ReadInt32();
            result.RoundsCompleted = val;
            continue;
            }
            }
            case 7: {
            if (result == null) {
            ProtoBuf.ProtoReader.NoteObject(result = new global::Pantheon.Common.Modules.Puzzles.TempleOfChampions.Response.PuzzleProgressResponse(), source);
            }
            {
            int val = source.ReadInt32();
            result.TotalRounds = val;
            continue;
            }
            }
            case 8: {
            if (result == null) {
            ProtoBuf.ProtoReader.NoteObject(result = new global::Pantheon.Common.Modules.Puzzles.TempleOfChampions.Response.PuzzleProgressResponse(), source);
            }
            {
            bool val = source.ReadBoolean();
            result.IsAccessible = val;
            continue;
            }
            }
            // Unknown fields are skipped after the instance is created, so a message holding only
            // unknown fields still returns a default object.
            default:
                if (result == null) {
            ProtoBuf.ProtoReader.NoteObject(result = new global::Pantheon.Common.Modules.Puzzles.TempleOfChampions.Response.PuzzleProgressResponse(), source);
            }
                source.SkipField();
                break;
        }
      }
      // If the scope had no fields at all, a default PuzzleProgressResponse is returned: zero
      // counts, false flags and null lists.
      if (result == null) {
        ProtoBuf.ProtoReader.NoteObject(result = new global::Pantheon.Common.Modules.Puzzles.TempleOfChampions.Response.PuzzleProgressResponse(), source);
      }
      return result;
      }
        #pragma warning restore 1591
    }
}
