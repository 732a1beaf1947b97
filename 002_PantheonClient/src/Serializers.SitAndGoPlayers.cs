/*
 * Converts sit-and-go player data, and the response envelopes that carry it, to and from the
 * protobuf wire format. Each type has one Write and one Read, all private static members of the
 * Serializers type model. Each Write emits a type's properties as numbered fields in ascending
 * order and recurses into nested objects between StartSubItem and EndSubItem. The matching Read
 * loops over whatever field headers arrive, in any order, and fills an object it creates on the
 * first field. A response wraps an entries model, which holds a list of player models, and a Write
 * and its Read must keep the same field numbers and wire types.
 */
using Pantheon.Client;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Collections;
using ProtoBuf.Meta;
using ProtoBuf;
using TorneVik.Common;
using Pantheon.Client;
using System.Security.Cryptography;
using System.IO.Compression;
namespace Pantheon.Client
{
    public sealed partial class Serializers : TypeModel
    {
		
        /// <summary>
        /// Writes a response carrying a sit-and-go list. Fields 1 to 3 hold Error, IsSuccess and
        /// Trace, read through the non-generic Response view, and field 101 holds Data, so the
        /// payload's number stays clear of the envelope's own numbers. Null references are left out
        /// of the output entirely, while IsSuccess is written even when false.
        /// </summary>
        private static void Write(global::TorneVik.Common.Response<global::TorneVik.Common.SitAndGoListModel> value, global::ProtoBuf.ProtoWriter writer)
        {
            // Only the exact closed generic type is accepted, so a derived response goes to
            // ThrowUnexpectedSubtype instead of being written with only the members this layout
            // knows.
            if (( ((object)value).GetType() != typeof( global::TorneVik.Common.Response<global::TorneVik.Common.SitAndGoListModel>))) ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.Response<global::TorneVik.Common.SitAndGoListModel>), value.GetType());
            // One token variable serves every nested object below, because each StartSubItem is
            // closed by its EndSubItem before the next one opens.
            global::ProtoBuf.SubItemToken token;
            global::TorneVik.Common.Error error = ((global::TorneVik.Common.Response)(value)).Error;
            {
                // A null Error writes nothing, so a reader sees the field as absent and keeps
                // whatever Error its target object already has.
                if(((global::TorneVik.Common.Error)error)!= null) {
                    // WireType.String marks a length-prefixed payload; the nested Error bytes go
                    // between StartSubItem and EndSubItem so their length can be recorded around
                    // them.
                    ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                    token = ProtoWriter.StartSubItem(error, writer);
                    Write(error, writer);
                    ProtoWriter.EndSubItem(token, writer);
                }
            }
            global::System.Boolean isSuccess = ((global::TorneVik.Common.Response)(value)).IsSuccess;
            {
                // Written unconditionally, so a false value still costs a one-byte header and a
                // varint 0, and data from this method always carries an explicit flag.
                ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
                ProtoWriter.WriteBoolean(isSuccess, writer);
            }
            global::System.String trace = ((global::TorneVik.Common.Response)(value)).Trace;
            {
                // A null Trace is skipped rather than written as an empty string, so null and
                // empty stay distinguishable on the wire.
                if(trace != null) {
                    ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
                    ProtoWriter.WriteString(trace, writer);
                }
            }
            global::TorneVik.Common.SitAndGoListModel data = ((global::TorneVik.Common.Response<global::TorneVik.Common.SitAndGoListModel>)(value)).Data;
            {
                // With no Data, the response still carries its envelope fields, and the reader
                // leaves Data as the receiving object already had it.
                if(((global::TorneVik.Common.SitAndGoListModel)data)!= null) {
                    ProtoWriter.WriteFieldHeader(101, WireType.String, writer);
                    token = ProtoWriter.StartSubItem(data, writer);
                    Write(data, writer);
                    ProtoWriter.EndSubItem(token, writer);
                }
            }
        }
        /// <summary>
        /// Reads a response carrying a sit-and-go list, merging into value when one is passed and
        /// creating a new one otherwise. The loop ends when ReadFieldHeader returns 0, which marks
        /// the end of the current message or sub-item. Fields may therefore arrive in any order,
        /// and a repeated scalar field simply overwrites the earlier value.
        /// </summary>
        private static global::TorneVik.Common.Response<global::TorneVik.Common.SitAndGoListModel> Read(global::TorneVik.Common.Response<global::TorneVik.Common.SitAndGoListModel> value, global::ProtoBuf.ProtoReader reader)
        {
            global::ProtoBuf.SubItemToken token;
            global::System.Int32 num;
            // Field numbers are matched to the cases below; each case first makes sure an instance
            // exists, because a stream may begin with any field.
            while ((num = reader.ReadFieldHeader()) > 0) switch(num)
                {
                    // An unknown field number still proves that an object was present, so an
                    // instance is created before SkipField discards the payload; a message holding
                    // only unknown fields still yields an object.
                    default:
                        if(((global::TorneVik.Common.Response<global::TorneVik.Common.SitAndGoListModel>)value)== null) {
                            global::TorneVik.Common.Response<global::TorneVik.Common.SitAndGoListModel> instance = new global::TorneVik.Common.Response<global::TorneVik.Common.SitAndGoListModel>();
                            // NoteObject registers the new instance with the reader as soon as it
                            // exists, before any field is filled, so the reader's object tracking
                            // already holds it while nested data is read.
                            global::ProtoBuf.ProtoReader.NoteObject(((global::TorneVik.Common.Response<global::TorneVik.Common.SitAndGoListModel>)(instance)), reader);
                            value = instance;
                        }
                        reader.SkipField();
                        continue;
                    case 1:
                        if(((global::TorneVik.Common.Response<global::TorneVik.Common.SitAndGoListModel>)value)== null) {
                            global::TorneVik.Common.Response<global::TorneVik.Common.SitAndGoListModel> instance = new global::TorneVik.Common.Response<global::TorneVik.Common.SitAndGoListModel>();
                            global::ProtoBuf.ProtoReader.NoteObject(((global::TorneVik.Common.Response<global::TorneVik.Common.SitAndGoListModel>)(instance)), reader);
                            value = instance;
                        }
                        // StartSubItem limits the reader to the nested Error's length; EndSubItem
                        // must receive the same token to restore the outer limit before the loop
                        // reads the next header.
                        token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                        // The existing Error is passed in so that a second field 1 merges into it
                        // instead of replacing it.
                        global::TorneVik.Common.Error error = Read(((global::TorneVik.Common.Response)(value)).Error, reader);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        // Only a non-null result replaces the current Error, so a null return
                        // leaves the property unchanged.
                        if(((object)error)!= null) {
                            ((global::TorneVik.Common.Response)value).Error = error;
                        }
                        continue;
                    // IsSuccess is a plain varint boolean; a later field 2 overwrites an earlier
                    // one.
                    case 2:
                        if(((global::TorneVik.Common.Response<global::TorneVik.Common.SitAndGoListModel>)value)== null) {
                            global::TorneVik.Common.Response<global::TorneVik.Common.SitAndGoListModel> instance = new global::TorneVik.Common.Response<global::TorneVik.Common.SitAndGoListModel>();
                            global::ProtoBuf.ProtoReader.NoteObject(((global::TorneVik.Common.Response<global::TorneVik.Common.SitAndGoListModel>)(instance)), reader);
                            value = instance;
                        }
                        ((global::TorneVik.Common.Response)value).IsSuccess = reader.ReadBoolean();
                        continue;
                    case 3:
                        if(((global::TorneVik.Common.Response<global::TorneVik.Common.SitAndGoListModel>)value)== null) {
                            global::TorneVik.Common.Response<global::TorneVik.Common.SitAndGoListModel> instance = new global::TorneVik.Common.Response<global::TorneVik.Common.SitAndGoListModel>();
                            global::ProtoBuf.ProtoReader.NoteObject(((global::TorneVik.Common.Response<global::TorneVik.Common.SitAndGoListModel>)(instance)), reader);
                            value = instance;
                        }
                        // The null check guards the assignment, so Trace only changes when
                        // ReadString produced a value.
                        global::System.String trace = reader.ReadString();
                        if(trace != null) {
                            ((global::TorneVik.Common.Response)value).Trace = trace;
                        }
                        continue;
                    // Field 101 carries Data; as with Error, the current Data is handed to the
                    // nested Read, so repeated occurrences merge into one SitAndGoListModel.
                    case 101:
                        if(((global::TorneVik.Common.Response<global::TorneVik.Common.SitAndGoListModel>)value)== null) {
                            global::TorneVik.Common.Response<global::TorneVik.Common.SitAndGoListModel> instance = new global::TorneVik.Common.Response<global::TorneVik.Common.SitAndGoListModel>();
                            global::ProtoBuf.ProtoReader.NoteObject(((global::TorneVik.Common.Response<global::TorneVik.Common.SitAndGoListModel>)(instance)), reader);
                            value = instance;
                        }
                        token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                        global::TorneVik.Common.SitAndGoListModel data = Read(value.Data, reader);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        if(((object)data)!= null) {
                            value.Data = data;
                        }
                        continue;
                }
            // An empty message ends the loop before any case runs; an instance is still created
            // here so the caller gets a response with the constructor's values, never null.
            if(((global::TorneVik.Common.Response<global::TorneVik.Common.SitAndGoListModel>)(value))== null) {
                global::TorneVik.Common.Response<global::TorneVik.Common.SitAndGoListModel> instance = new global::TorneVik.Common.Response<global::TorneVik.Common.SitAndGoListModel>();
                global::ProtoBuf.ProtoReader.NoteObject(((global::TorneVik.Common.Response<global::TorneVik.Common.SitAndGoListModel>)(instance)), reader);
                value = instance;
            }
            return value;
        }
        /// <summary>
        /// Writes a player-entries model as a repeated field 1, one length-prefixed
        /// SitAndGoPlayerModel per list element, followed by Version as field 2. For example, a
        /// list of three players produces three separate field-1 records in list order rather than
        /// one packed block.
        /// </summary>
        private static void Write(global::TorneVik.Common.SitAndGoPlayerEntriesModel value, global::ProtoBuf.ProtoWriter writer)
        {
            // Same exact-type rule as the response writer: a subclass of
            // SitAndGoPlayerEntriesModel is refused.
            if (( ((object)value).GetType() != typeof( global::TorneVik.Common.SitAndGoPlayerEntriesModel))) ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.SitAndGoPlayerEntriesModel), value.GetType());
            global::System.Collections.Generic.List<global::TorneVik.Common.SitAndGoPlayerModel> entries = ((global::TorneVik.Common.SitAndGoPlayerEntriesModel)(value)).Entries;
            {
                // A null list and an empty list both produce no field-1 records, so the two cannot
                // be told apart after a round trip; on reading, Entries keeps whatever the new
                // object already had.
                if(entries!= null) {
                    foreach (global::TorneVik.Common.SitAndGoPlayerModel item in entries) {
                        ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                        // Each element gets its own token because the sub-item is opened and
                        // closed inside the loop body.
                        global::ProtoBuf.SubItemToken token = ProtoWriter.StartSubItem(item, writer);
                        Write(item, writer);
                        ProtoWriter.EndSubItem(token, writer);
                    }
                }
            }
            global::System.String version = ((global::TorneVik.Common.SitAndGoPlayerEntriesModel)(value)).Version;
            {
                // Version is written after all entries; a null Version is omitted, and the reader
                // then leaves the property as it is.
                if(version != null) {
                    ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                    ProtoWriter.WriteString(version, writer);
                }
            }
        }
        /// <summary>
        /// Reads a player-entries model: consecutive field-1 records are gathered into Entries in
        /// one pass, and Version is taken from field 2.
        /// </summary>
        private static global::TorneVik.Common.SitAndGoPlayerEntriesModel Read(global::TorneVik.Common.SitAndGoPlayerEntriesModel value, global::ProtoBuf.ProtoReader reader)
        {
            global::System.Int32 num;
            while ((num = reader.ReadFieldHeader()) > 0) switch(num)
                {
                    default:
                        if(((global::TorneVik.Common.SitAndGoPlayerEntriesModel)value)== null) {
                            global::TorneVik.Common.SitAndGoPlayerEntriesModel instance = new global::TorneVik.Common.SitAndGoPlayerEntriesModel();
                            global::ProtoBuf.ProtoReader.NoteObject(((global::TorneVik.Common.SitAndGoPlayerEntriesModel)(instance)), reader);
                            value = instance;
                        }
                        reader.SkipField();
                        continue;
                    case 1:
                        if(((global::TorneVik.Common.SitAndGoPlayerEntriesModel)value)== null) {
                            global::TorneVik.Common.SitAndGoPlayerEntriesModel instance = new global::TorneVik.Common.SitAndGoPlayerEntriesModel();
                            global::ProtoBuf.ProtoReader.NoteObject(((global::TorneVik.Common.SitAndGoPlayerEntriesModel)(instance)), reader);
                            value = instance;
                        }
                        // The existing list is reused when present, so elements are appended
                        // rather than replaced; field-1 records that arrive in separate runs,
                        // split by another field, end up in the same list.
                        global::System.Collections.Generic.List<global::TorneVik.Common.SitAndGoPlayerModel> entries = ((global::TorneVik.Common.SitAndGoPlayerEntriesModel)value).Entries;
                        // The original reference is kept so the code below can tell whether a new
                        // list had to be made.
                        global::System.Collections.Generic.List<global::TorneVik.Common.SitAndGoPlayerModel> originalEntries = entries;
                        if(entries == null) {
                            entries = new global::System.Collections.Generic.List<global::TorneVik.Common.SitAndGoPlayerModel>();
                        }
                        // The number of the header just read is remembered so the loop can keep
                        // consuming records with that same number.
                        global::System.Int32 fieldNumber = reader.FieldNumber;
                        // A do-while is needed because ReadFieldHeader has already consumed the
                        // first record's header. TryReadFieldHeader in the loop condition takes
                        // the next header only if it has this same number. Otherwise it leaves the
                        // header for the outer while loop, so a following field 2 is still handled
                        // there.
                        do {
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            // Null is passed so every element is read into a fresh
                            // SitAndGoPlayerModel instead of merging into a previous one.
                            global::TorneVik.Common.SitAndGoPlayerModel entry = Read(((global::TorneVik.Common.SitAndGoPlayerModel)null), reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            entries.Add(entry);
                        } while (reader.TryReadFieldHeader(fieldNumber));
                        // The property is set only when a new list was created, since a reused
                        // list was filled in place. For example, null Entries and two incoming
                        // players assign a new list of two, while a list already holding one
                        // player simply grows to three.
                        if(((object)originalEntries) != ((object)entries)) {
                            ((global::TorneVik.Common.SitAndGoPlayerEntriesModel)value).Entries = entries;
                        }
                        continue;
                    case 2:
                        if(((global::TorneVik.Common.SitAndGoPlayerEntriesModel)value)== null) {
                            global::TorneVik.Common.SitAndGoPlayerEntriesModel instance = new global::TorneVik.Common.SitAndGoPlayerEntriesModel();
                            global::ProtoBuf.ProtoReader.NoteObject(((global::TorneVik.Common.SitAndGoPlayerEntriesModel)(instance)), reader);
                            value = instance;
                        }
                        // Version follows the same rule as Trace: only a non-null string replaces
                        // the current value.
                        global::System.String version = reader.ReadString();
                        if(version != null) {
                            ((global::TorneVik.Common.SitAndGoPlayerEntriesModel)value).Version = version;
                        }
                        continue;
                }
            // Guarantees a non-null result for a message with no fields, matching the other
            // readers here.
            if(((global::TorneVik.Common.SitAndGoPlayerEntriesModel)(value))== null) {
                global::TorneVik.Common.SitAndGoPlayerEntriesModel instance = new global::TorneVik.Common.SitAndGoPlayerEntriesModel();
                global::ProtoBuf.ProtoReader.NoteObject(((global::TorneVik.Common.SitAndGoPlayerEntriesModel)(instance)), reader);
                value = instance;
            }
            return value;
        }
        /// <summary>
        /// Writes a response whose payload is a player-entries model, using the same numbers as the
        /// list response: 1 Error, 2 IsSuccess, 3 Trace and 101 Data. Because the layouts match,
        /// the bytes for the two responses differ only inside field 101.
        /// </summary>
        private static void Write(global::TorneVik.Common.Response<global::TorneVik.Common.SitAndGoPlayerEntriesModel> value, global::ProtoBuf.ProtoWriter writer)
        {
            if (( ((object)value).GetType() != typeof( global::TorneVik.Common.Response<global::TorneVik.Common.SitAndGoPlayerEntriesModel>))) ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.Response<global::TorneVik.Common.SitAndGoPlayerEntriesModel>), value.GetType());
            global::ProtoBuf.SubItemToken token;
            global::TorneVik.Common.Error error = ((global::TorneVik.Common.Response)(value)).Error;
            {
                if(((global::TorneVik.Common.Error)error)!= null) {
                    ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                    token = ProtoWriter.StartSubItem(error, writer);
                    Write(error, writer);
                    ProtoWriter.EndSubItem(token, writer);
                }
            }
            global::System.Boolean isSuccess = ((global::TorneVik.Common.Response)(value)).IsSuccess;
            {
                // Always written, as in the list response, so false is sent explicitly.
                ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
                ProtoWriter.WriteBoolean(isSuccess, writer);
            }
            global::System.String trace = ((global::TorneVik.Common.Response)(value)).Trace;
            {
                if(trace != null) {
                    ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
                    ProtoWriter.WriteString(trace, writer);
                }
            }
            global::TorneVik.Common.SitAndGoPlayerEntriesModel data = ((global::TorneVik.Common.Response<global::TorneVik.Common.SitAndGoPlayerEntriesModel>)(value)).Data;
            {
                if(((global::TorneVik.Common.SitAndGoPlayerEntriesModel)data)!= null) {
                    // Data is nested as a length-prefixed sub-message and written by the entries
                    // Write above, which in turn writes each player.
                    ProtoWriter.WriteFieldHeader(101, WireType.String, writer);
                    token = ProtoWriter.StartSubItem(data, writer);
                    Write(data, writer);
                    ProtoWriter.EndSubItem(token, writer);
                }
            }
        }
        /// <summary>
        /// Reads a response carrying player entries; the loop, lazy creation and merge behaviour
        /// are the same as for the list response, and field 101 is handed to the entries reader
        /// above.
        /// </summary>
        private static global::TorneVik.Common.Response<global::TorneVik.Common.SitAndGoPlayerEntriesModel> Read(global::TorneVik.Common.Response<global::TorneVik.Common.SitAndGoPlayerEntriesModel> value, global::ProtoBuf.ProtoReader reader)
        {
            global::ProtoBuf.SubItemToken token;
            global::System.Int32 num;
            while ((num = reader.ReadFieldHeader()) > 0) switch(num)
                {
                    default:
                        if(((global::TorneVik.Common.Response<global::TorneVik.Common.SitAndGoPlayerEntriesModel>)value)== null) {
                            global::TorneVik.Common.Response<global::TorneVik.Common.SitAndGoPlayerEntriesModel> instance = new global::TorneVik.Common.Response<global::TorneVik.Common.SitAndGoPlayerEntriesModel>();
                            global::ProtoBuf.ProtoReader.NoteObject(((global::TorneVik.Common.Response<global::TorneVik.Common.SitAndGoPlayerEntriesModel>)(instance)), reader);
                            value = instance;
                        }
                        reader.SkipField();
                        continue;
                    case 1:
                        if(((global::TorneVik.Common.Response<global::TorneVik.Common.SitAndGoPlayerEntriesModel>)value)== null) {
                            global::TorneVik.Common.Response<global::TorneVik.Common.SitAndGoPlayerEntriesModel> instance = new global::TorneVik.Common.Response<global::TorneVik.Common.SitAndGoPlayerEntriesModel>();
                            global::ProtoBuf.ProtoReader.NoteObject(((global::TorneVik.Common.Response<global::TorneVik.Common.SitAndGoPlayerEntriesModel>)(instance)), reader);
                            value = instance;
                        }
                        token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                        // Passing the current Error lets a repeated field 1 merge into one object.
                        global::TorneVik.Common.Error error = Read(((global::TorneVik.Common.Response)(value)).Error, reader);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        if(((object)error)!= null) {
                            ((global::TorneVik.Common.Response)value).Error = error;
                        }
                        continue;
                    case 2:
                        if(((global::TorneVik.Common.Response<global::TorneVik.Common.SitAndGoPlayerEntriesModel>)value)== null) {
                            global::TorneVik.Common.Response<global::TorneVik.Common.SitAndGoPlayerEntriesModel> instance = new global::TorneVik.Common.Response<global::TorneVik.Common.SitAndGoPlayerEntriesModel>();
                            global::ProtoBuf.ProtoReader.NoteObject(((global::TorneVik.Common.Response<global::TorneVik.Common.SitAndGoPlayerEntriesModel>)(instance)), reader);
                            value = instance;
                        }
                        ((global::TorneVik.Common.Response)value).IsSuccess = reader.ReadBoolean();
                        continue;
                    case 3:
                        if(((global::TorneVik.Common.Response<global::TorneVik.Common.SitAndGoPlayerEntriesModel>)value)== null) {
                            global::TorneVik.Common.Response<global::TorneVik.Common.SitAndGoPlayerEntriesModel> instance = new global::TorneVik.Common.Response<global::TorneVik.Common.SitAndGoPlayerEntriesModel>();
                            global::ProtoBuf.ProtoReader.NoteObject(((global::TorneVik.Common.Response<global::TorneVik.Common.SitAndGoPlayerEntriesModel>)(instance)), reader);
                            value = instance;
                        }
                        global::System.String trace = reader.ReadString();
                        if(trace != null) {
                            ((global::TorneVik.Common.Response)value).Trace = trace;
                        }
                        continue;
                    case 101:
                        if(((global::TorneVik.Common.Response<global::TorneVik.Common.SitAndGoPlayerEntriesModel>)value)== null) {
                            global::TorneVik.Common.Response<global::TorneVik.Common.SitAndGoPlayerEntriesModel> instance = new global::TorneVik.Common.Response<global::TorneVik.Common.SitAndGoPlayerEntriesModel>();
                            global::ProtoBuf.ProtoReader.NoteObject(((global::TorneVik.Common.Response<global::TorneVik.Common.SitAndGoPlayerEntriesModel>)(instance)), reader);
                            value = instance;
                        }
                        token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                        // Passing the current Data means that, when Data is already set, incoming
                        // players are appended to its existing Entries list.
                        global::TorneVik.Common.SitAndGoPlayerEntriesModel data = Read(value.Data, reader);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        if(((object)data)!= null) {
                            value.Data = data;
                        }
                        continue;
                }
            // As in the other readers, an empty message still yields a new response.
            if(((global::TorneVik.Common.Response<global::TorneVik.Common.SitAndGoPlayerEntriesModel>)(value))== null) {
                global::TorneVik.Common.Response<global::TorneVik.Common.SitAndGoPlayerEntriesModel> instance = new global::TorneVik.Common.Response<global::TorneVik.Common.SitAndGoPlayerEntriesModel>();
                global::ProtoBuf.ProtoReader.NoteObject(((global::TorneVik.Common.Response<global::TorneVik.Common.SitAndGoPlayerEntriesModel>)(instance)), reader);
                value = instance;
            }
            return value;
        }
        /// <summary>
        /// Writes one player as fields 1 to 14 in ascending order. UserId, EntryDate, Status, Score
        /// and NumPlayerEntries are always written, even at their default values. Reference and
        /// nullable fields are written only when they hold a value, so an absent field on the wire
        /// means null.
        /// </summary>
        private static void Write(global::TorneVik.Common.SitAndGoPlayerModel value, global::ProtoBuf.ProtoWriter writer)
        {
            if (( ((object)value).GetType() != typeof( global::TorneVik.Common.SitAndGoPlayerModel))) ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.SitAndGoPlayerModel), value.GetType());
            global::ProtoBuf.SubItemToken token;
            // UserId is written as an int32 varint; under protobuf's encoding a negative id takes
            // ten bytes, and zero still emits the field.
            global::System.Int32 userId = ((global::TorneVik.Common.SitAndGoPlayerModel)(value)).UserId;
            {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                ProtoWriter.WriteInt32(userId, writer);
            }
            global::System.String roomId = ((global::TorneVik.Common.SitAndGoPlayerModel)(value)).RoomId;
            {
                if(roomId != null) {
                    ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                    ProtoWriter.WriteString(roomId, writer);
                }
            }
            global::System.DateTime entryDate = ((global::TorneVik.Common.SitAndGoPlayerModel)(value)).EntryDate;
            {
                // BclHelpers writes a DateTime as its own nested message, hence the String wire
                // type rather than Variant.
                ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
                global::ProtoBuf.BclHelpers.WriteDateTime(entryDate, writer);
            }
            global::TorneVik.Common.SitAndGoStatus status = ((global::TorneVik.Common.SitAndGoPlayerModel)(value)).Status;
            {
                ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
                // Status is written as its position in a fixed table, not as its numeric enum
                // value: Alive 0, Dead 1, Drop 2, OptionalDrop 3. Renumbering the enum does not
                // change the wire format, but this table and the one in Read must change together.
                switch ((int)status)
                {
                    case (int)global::TorneVik.Common.SitAndGoStatus.Alive:
                        ProtoWriter.WriteInt32((int)0, writer);
                        break;
                    case (int)global::TorneVik.Common.SitAndGoStatus.Dead:
                        ProtoWriter.WriteInt32((int)1, writer);
                        break;
                    case (int)global::TorneVik.Common.SitAndGoStatus.Drop:
                        ProtoWriter.WriteInt32((int)2, writer);
                        break;
                    case (int)global::TorneVik.Common.SitAndGoStatus.OptionalDrop:
                        ProtoWriter.WriteInt32((int)3, writer);
                        break;
                    // Any other value, such as a number cast to the enum that matches none of the
                    // four members, goes to ThrowEnumException instead of being mapped.
                    default:
                        ProtoWriter.ThrowEnumException(writer, status);
                        break;
                }
            }
            global::System.Nullable<System.Int32> rank = ((global::TorneVik.Common.SitAndGoPlayerModel)(value)).Rank;
            {
                // Rank is written only when it has a value, which GetValueOrDefault then returns.
                // A null Rank is therefore absent from the output, while a Rank of 0 is written as
                // 0.
                if(rank != null) {
                    global::System.Int32 rankValue = rank.GetValueOrDefault();
                    ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
                    ProtoWriter.WriteInt32(rankValue, writer);
                }
            }
            // NumEntries follows the same nullable rule as Rank, using field 6.
            global::System.Nullable<System.Int32> numEntries = ((global::TorneVik.Common.SitAndGoPlayerModel)(value)).NumEntries;
            {
                if(numEntries != null) {
                    global::System.Int32 numEntriesValue = numEntries.GetValueOrDefault();
                    ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
                    ProtoWriter.WriteInt32(numEntriesValue, writer);
                }
            }
            // Score is a 64-bit value written as int64 and is always present.
            global::System.Int64 score = ((global::TorneVik.Common.SitAndGoPlayerModel)(value)).Score;
            {
                ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
                ProtoWriter.WriteInt64(score, writer);
            }
            global::System.Collections.Generic.IList<global::TorneVik.Common.SitAndGoReward> rewardsWon = ((global::TorneVik.Common.SitAndGoPlayerModel)(value)).RewardsWon;
            {
                if(rewardsWon!= null) {
                    // Each reward becomes its own field-8 record, so two rewards give two field-8
                    // sub-messages; a null list and an empty list both write nothing.
                    foreach (global::TorneVik.Common.SitAndGoReward reward in rewardsWon) {
                        ProtoWriter.WriteFieldHeader(8, WireType.String, writer);
                        token = ProtoWriter.StartSubItem(reward, writer);
                        Write(reward, writer);
                        ProtoWriter.EndSubItem(token, writer);
                    }
                }
            }
            // The tier, retry cost and jackpot below are single nested objects, each written only
            // when non-null through its own type's Write overload.
            global::TorneVik.Common.SitAndGoTierMetadataModel tier = ((global::TorneVik.Common.SitAndGoPlayerModel)(value)).SitAndGoTier;
            {
                if(((global::TorneVik.Common.SitAndGoTierMetadataModel)tier)!= null) {
                    ProtoWriter.WriteFieldHeader(9, WireType.String, writer);
                    token = ProtoWriter.StartSubItem(tier, writer);
                    Write(tier, writer);
                    ProtoWriter.EndSubItem(token, writer);
                }
            }
            global::System.String rewardInboxId = ((global::TorneVik.Common.SitAndGoPlayerModel)(value)).RewardsWonRewardInboxId;
            {
                if(rewardInboxId != null) {
                    ProtoWriter.WriteFieldHeader(10, WireType.String, writer);
                    ProtoWriter.WriteString(rewardInboxId, writer);
                }
            }
            // CompletionDate is written as a nested BclHelpers date in field 11 only when it has a
            // value; a null date leaves no field 11.
            global::System.Nullable<System.DateTime> completionDate = ((global::TorneVik.Common.SitAndGoPlayerModel)(value)).CompletionDate;
            {
                if(completionDate != null) {
                    global::System.DateTime completionDateValue = completionDate.GetValueOrDefault();
                    ProtoWriter.WriteFieldHeader(11, WireType.String, writer);
                    global::ProtoBuf.BclHelpers.WriteDateTime(completionDateValue, writer);
                }
            }
            // NumPlayerEntries is a plain int32 and, unlike the nullable NumEntries, is always
            // written.
            global::System.Int32 numPlayerEntries = ((global::TorneVik.Common.SitAndGoPlayerModel)(value)).NumPlayerEntries;
            {
                ProtoWriter.WriteFieldHeader(12, WireType.Variant, writer);
                ProtoWriter.WriteInt32(numPlayerEntries, writer);
            }
            global::TorneVik.Common.LineItemAdjustmentDto retryCost = ((global::TorneVik.Common.SitAndGoPlayerModel)(value)).RetryCost;
            {
                if(((global::TorneVik.Common.LineItemAdjustmentDto)retryCost)!= null) {
                    ProtoWriter.WriteFieldHeader(13, WireType.String, writer);
                    token = ProtoWriter.StartSubItem(retryCost, writer);
                    Write(retryCost, writer);
                    ProtoWriter.EndSubItem(token, writer);
                }
            }
            global::TorneVik.Common.SitAndGoReward jackpotPool = ((global::TorneVik.Common.SitAndGoPlayerModel)(value)).JackpotPool;
            {
                if(((global::TorneVik.Common.SitAndGoReward)jackpotPool)!= null) {
                    // JackpotPool uses the same SitAndGoReward writer as the RewardsWon elements,
                    // but as a single field-14 record.
                    ProtoWriter.WriteFieldHeader(14, WireType.String, writer);
                    token = ProtoWriter.StartSubItem(jackpotPool, writer);
                    Write(jackpotPool, writer);
                    ProtoWriter.EndSubItem(token, writer);
                }
            }
        }
        /// <summary>
        /// Reads one player by matching field numbers 1 to 14 to properties, creating the object on
        /// the first field seen. Fields absent from the stream leave the matching properties at the
        /// new object's values, and unknown numbers are skipped.
        /// </summary>
        private static global::TorneVik.Common.SitAndGoPlayerModel Read(global::TorneVik.Common.SitAndGoPlayerModel value, global::ProtoBuf.ProtoReader reader)
        {
            // The local starts at the enum's default and is copied to the player only inside case
            // 4, so a stream without field 4 never touches Status.
            global::TorneVik.Common.SitAndGoStatus status = default(global::TorneVik.Common.SitAndGoStatus);
            global::ProtoBuf.SubItemToken token;
            global::System.Int32 num;
            while ((num = reader.ReadFieldHeader()) > 0) switch(num)
                {
                    default:
                        if(((global::TorneVik.Common.SitAndGoPlayerModel)value)== null) {
                            global::TorneVik.Common.SitAndGoPlayerModel instance = new global::TorneVik.Common.SitAndGoPlayerModel();
                            global::ProtoBuf.ProtoReader.NoteObject(((global::TorneVik.Common.SitAndGoPlayerModel)(instance)), reader);
                            value = instance;
                        }
                        reader.SkipField();
                        continue;
                    // Each scalar case assigns directly, so if a field number repeats, the last
                    // value read wins.
                    case 1:
                        if(((global::TorneVik.Common.SitAndGoPlayerModel)value)== null) {
                            global::TorneVik.Common.SitAndGoPlayerModel instance = new global::TorneVik.Common.SitAndGoPlayerModel();
                            global::ProtoBuf.ProtoReader.NoteObject(((global::TorneVik.Common.SitAndGoPlayerModel)(instance)), reader);
                            value = instance;
                        }
                        ((global::TorneVik.Common.SitAndGoPlayerModel)value).UserId = reader.ReadInt32();
                        continue;
                    case 2:
                        if(((global::TorneVik.Common.SitAndGoPlayerModel)value)== null) {
                            global::TorneVik.Common.SitAndGoPlayerModel instance = new global::TorneVik.Common.SitAndGoPlayerModel();
                            global::ProtoBuf.ProtoReader.NoteObject(((global::TorneVik.Common.SitAndGoPlayerModel)(instance)), reader);
                            value = instance;
                        }
                        global::System.String roomId = reader.ReadString();
                        if(roomId != null) {
                            ((global::TorneVik.Common.SitAndGoPlayerModel)value).RoomId = roomId;
                        }
                        continue;
                    // ReadDateTime reads the nested date message that WriteDateTime produced;
                    // fields 3 and 11 both rely on this pair matching.
                    case 3:
                        if(((global::TorneVik.Common.SitAndGoPlayerModel)value)== null) {
                            global::TorneVik.Common.SitAndGoPlayerModel instance = new global::TorneVik.Common.SitAndGoPlayerModel();
                            global::ProtoBuf.ProtoReader.NoteObject(((global::TorneVik.Common.SitAndGoPlayerModel)(instance)), reader);
                            value = instance;
                        }
                        ((global::TorneVik.Common.SitAndGoPlayerModel)value).EntryDate = global::ProtoBuf.BclHelpers.ReadDateTime(reader);
                        continue;
                    case 4:
                        if(((global::TorneVik.Common.SitAndGoPlayerModel)value)== null) {
                            global::TorneVik.Common.SitAndGoPlayerModel instance = new global::TorneVik.Common.SitAndGoPlayerModel();
                            global::ProtoBuf.ProtoReader.NoteObject(((global::TorneVik.Common.SitAndGoPlayerModel)(instance)), reader);
                            value = instance;
                        }
                        global::System.Int32 statusValue = reader.ReadInt32();
                        // The wire value is mapped back through the same table Write uses; for
                        // example 2 becomes Drop and 3 becomes OptionalDrop.
                        switch (statusValue)
                        {
                            case 0:
                                status = global::TorneVik.Common.SitAndGoStatus.Alive;
                                break;
                            case 1:
                                status = global::TorneVik.Common.SitAndGoStatus.Dead;
                                break;
                            case 2:
                                status = global::TorneVik.Common.SitAndGoStatus.Drop;
                                break;
                            case 3:
                                status = global::TorneVik.Common.SitAndGoStatus.OptionalDrop;
                                break;
                            // A value outside 0 to 3, such as 7, is passed to ThrowEnumException
                            // with the enum type instead of being mapped to a member.
                            default:
                                reader.ThrowEnumException(typeof(global::TorneVik.Common.SitAndGoStatus), statusValue);
                                break;
                        }
                        ((global::TorneVik.Common.SitAndGoPlayerModel)value).Status = ((global::TorneVik.Common.SitAndGoStatus)status);
                        continue;
                    // A field 5 on the wire always gives Rank a value; only the absence of the
                    // field leaves Rank as the object already had it.
                    case 5:
                        if(((global::TorneVik.Common.SitAndGoPlayerModel)value)== null) {
                            global::TorneVik.Common.SitAndGoPlayerModel instance = new global::TorneVik.Common.SitAndGoPlayerModel();
                            global::ProtoBuf.ProtoReader.NoteObject(((global::TorneVik.Common.SitAndGoPlayerModel)(instance)), reader);
                            value = instance;
                        }
                        ((global::TorneVik.Common.SitAndGoPlayerModel)value).Rank = ((global::System.Nullable<System.Int32>)reader.ReadInt32());
                        continue;
                    case 6:
                        if(((global::TorneVik.Common.SitAndGoPlayerModel)value)== null) {
                            global::TorneVik.Common.SitAndGoPlayerModel instance = new global::TorneVik.Common.SitAndGoPlayerModel();
                            global::ProtoBuf.ProtoReader.NoteObject(((global::TorneVik.Common.SitAndGoPlayerModel)(instance)), reader);
                            value = instance;
                        }
                        ((global::TorneVik.Common.SitAndGoPlayerModel)value).NumEntries = ((global::System.Nullable<System.Int32>)reader.ReadInt32());
                        continue;
                    // Score is read as int64 to match the 64-bit write.
                    case 7:
                        if(((global::TorneVik.Common.SitAndGoPlayerModel)value)== null) {
                            global::TorneVik.Common.SitAndGoPlayerModel instance = new global::TorneVik.Common.SitAndGoPlayerModel();
                            global::ProtoBuf.ProtoReader.NoteObject(((global::TorneVik.Common.SitAndGoPlayerModel)(instance)), reader);
                            value = instance;
                        }
                        ((global::TorneVik.Common.SitAndGoPlayerModel)value).Score = reader.ReadInt64();
                        continue;
                    case 8:
                        if(((global::TorneVik.Common.SitAndGoPlayerModel)value)== null) {
                            global::TorneVik.Common.SitAndGoPlayerModel instance = new global::TorneVik.Common.SitAndGoPlayerModel();
                            global::ProtoBuf.ProtoReader.NoteObject(((global::TorneVik.Common.SitAndGoPlayerModel)(instance)), reader);
                            value = instance;
                        }
                        // Rewards are collected like the entries list: the existing RewardsWon
                        // list is reused, or a List is created when it is null, and consecutive
                        // field-8 records are appended in one pass.
                        global::System.Collections.Generic.IList<global::TorneVik.Common.SitAndGoReward> rewardsWon = ((global::TorneVik.Common.SitAndGoPlayerModel)value).RewardsWon;
                        global::System.Collections.Generic.IList<global::TorneVik.Common.SitAndGoReward> originalRewardsWon = rewardsWon;
                        if(rewardsWon == null) {
                            rewardsWon = new global::System.Collections.Generic.List<global::TorneVik.Common.SitAndGoReward>();
                        }
                        // Remembering field 8 lets TryReadFieldHeader take only further rewards
                        // and stop at the next different field.
                        global::System.Int32 fieldNumber = reader.FieldNumber;
                        do {
                            token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            // A null start value makes each reward a new object, so rewards never
                            // merge with each other.
                            global::TorneVik.Common.SitAndGoReward reward = Read(((global::TorneVik.Common.SitAndGoReward)null), reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            rewardsWon.Add(reward);
                        } while (reader.TryReadFieldHeader(fieldNumber));
                        // Only a freshly created list needs assigning; a reused IList was filled
                        // in place.
                        if(((object)originalRewardsWon) != ((object)rewardsWon)) {
                            ((global::TorneVik.Common.SitAndGoPlayerModel)value).RewardsWon = rewardsWon;
                        }
                        continue;
                    case 9:
                        if(((global::TorneVik.Common.SitAndGoPlayerModel)value)== null) {
                            global::TorneVik.Common.SitAndGoPlayerModel instance = new global::TorneVik.Common.SitAndGoPlayerModel();
                            global::ProtoBuf.ProtoReader.NoteObject(((global::TorneVik.Common.SitAndGoPlayerModel)(instance)), reader);
                            value = instance;
                        }
                        token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                        // The current tier object is passed in, so repeated field-9 records merge
                        // into one tier instead of the last replacing the rest.
                        global::TorneVik.Common.SitAndGoTierMetadataModel tier = Read(((global::TorneVik.Common.SitAndGoPlayerModel)value).SitAndGoTier, reader);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        if(((object)tier)!= null) {
                            ((global::TorneVik.Common.SitAndGoPlayerModel)value).SitAndGoTier = tier;
                        }
                        continue;
                    case 10:
                        if(((global::TorneVik.Common.SitAndGoPlayerModel)value)== null) {
                            global::TorneVik.Common.SitAndGoPlayerModel instance = new global::TorneVik.Common.SitAndGoPlayerModel();
                            global::ProtoBuf.ProtoReader.NoteObject(((global::TorneVik.Common.SitAndGoPlayerModel)(instance)), reader);
                            value = instance;
                        }
                        global::System.String rewardInboxId = reader.ReadString();
                        if(rewardInboxId != null) {
                            ((global::TorneVik.Common.SitAndGoPlayerModel)value).RewardsWonRewardInboxId = rewardInboxId;
                        }
                        continue;
                    // A field 11 on the wire always gives CompletionDate a value, converting the
                    // read DateTime into the nullable.
                    case 11:
                        if(((global::TorneVik.Common.SitAndGoPlayerModel)value)== null) {
                            global::TorneVik.Common.SitAndGoPlayerModel instance = new global::TorneVik.Common.SitAndGoPlayerModel();
                            global::ProtoBuf.ProtoReader.NoteObject(((global::TorneVik.Common.SitAndGoPlayerModel)(instance)), reader);
                            value = instance;
                        }
                        ((global::TorneVik.Common.SitAndGoPlayerModel)value).CompletionDate = ((global::System.Nullable<System.DateTime>)global::ProtoBuf.BclHelpers.ReadDateTime(reader));
                        continue;
                    case 12:
                        if(((global::TorneVik.Common.SitAndGoPlayerModel)value)== null) {
                            global::TorneVik.Common.SitAndGoPlayerModel instance = new global::TorneVik.Common.SitAndGoPlayerModel();
                            global::ProtoBuf.ProtoReader.NoteObject(((global::TorneVik.Common.SitAndGoPlayerModel)(instance)), reader);
                            value = instance;
                        }
                        ((global::TorneVik.Common.SitAndGoPlayerModel)value).NumPlayerEntries = reader.ReadInt32();
                        continue;
                    // RetryCost, field 13, is merged into the existing object and stored only when
                    // the nested read returns non-null.
                    case 13:
                        if(((global::TorneVik.Common.SitAndGoPlayerModel)value)== null) {
                            global::TorneVik.Common.SitAndGoPlayerModel instance = new global::TorneVik.Common.SitAndGoPlayerModel();
                            global::ProtoBuf.ProtoReader.NoteObject(((global::TorneVik.Common.SitAndGoPlayerModel)(instance)), reader);
                            value = instance;
                        }
                        token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                        global::TorneVik.Common.LineItemAdjustmentDto retryCost = Read(((global::TorneVik.Common.SitAndGoPlayerModel)value).RetryCost, reader);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        if(((object)retryCost)!= null) {
                            ((global::TorneVik.Common.SitAndGoPlayerModel)value).RetryCost = retryCost;
                        }
                        continue;
                    // JackpotPool is read with the same SitAndGoReward reader as the rewards list,
                    // but it merges into the existing value, unlike list elements, which always
                    // start from null.
                    case 14:
                        if(((global::TorneVik.Common.SitAndGoPlayerModel)value)== null) {
                            global::TorneVik.Common.SitAndGoPlayerModel instance = new global::TorneVik.Common.SitAndGoPlayerModel();
                            global::ProtoBuf.ProtoReader.NoteObject(((global::TorneVik.Common.SitAndGoPlayerModel)(instance)), reader);
                            value = instance;
                        }
                        token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                        global::TorneVik.Common.SitAndGoReward jackpotPool = Read(((global::TorneVik.Common.SitAndGoPlayerModel)value).JackpotPool, reader);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        if(((object)jackpotPool)!= null) {
                            ((global::TorneVik.Common.SitAndGoPlayerModel)value).JackpotPool = jackpotPool;
                        }
                        continue;
                }
            // An empty player message still produces a player with the constructor's values, so
            // list elements are never null after reading.
            if(((global::TorneVik.Common.SitAndGoPlayerModel)(value))== null) {
                global::TorneVik.Common.SitAndGoPlayerModel instance = new global::TorneVik.Common.SitAndGoPlayerModel();
                global::ProtoBuf.ProtoReader.NoteObject(((global::TorneVik.Common.SitAndGoPlayerModel)(instance)), reader);
                value = instance;
            }
            return value;
        }
    }
}
