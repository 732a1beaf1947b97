/*
 * Converts a handful of gifting and club-event types to and from the protobuf wire format through
 * protobuf-net's low-level ProtoWriter and ProtoReader, with one static Write and one static Read
 * overload per type; nested calls such as Write(error, writer) pick their overload by the
 * argument's declared type. Each Write first rejects any runtime subtype, then emits the object's
 * members as numbered fields, nesting objects and dictionary entries as length-delimited sub-items
 * handled by the overload for their own type. Each Read loops over field headers until the reader
 * reports none left, creates and registers the target object on the first field it meets,
 * dispatches on the field number and skips numbers it does not map. The two response types put the
 * members inherited from TorneVik.Common.Response at fields 1 to 3 and their own members at 101
 * and up, so each Read must keep the same numbers and wire types as its Write.
 */
#region using

using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

#endregion

namespace Pantheon.Client
{
    public sealed partial class Serializers : TypeModel
    {
        /// <summary>
        /// Emits the inherited Error, IsSuccess and Trace at fields 1 to 3, then one field 101 per
        /// cooldown entry and ServerTime at 102. Error, Trace and the dictionary are left out when
        /// null, while IsSuccess and ServerTime are written every time, so the reader always gets a
        /// value for them even when it is false or the default DateTime.
        /// </summary>
        static void Write(TorneVik.Common.Gifting.FacebookGiftingCooldownResponse value, ProtoBuf.ProtoWriter writer)
        {
            // Only the exact type is accepted and a subclass instance throws here, because this
            // overload writes only the fields it knows for this one type.
            if (((object)value).GetType() != typeof(TorneVik.Common.Gifting.FacebookGiftingCooldownResponse))
            {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(TorneVik.Common.Gifting.FacebookGiftingCooldownResponse), ((object)value).GetType());
            }
            // The base-class members are reached through a cast to TorneVik.Common.Response and
            // written first, under the same field numbers the generic response writer below uses
            // for them.
            TorneVik.Common.Error error = ((TorneVik.Common.Response)value).Error;
            SubItemToken token;
            if ((object)error != null)
            {
                // Error is nested as a length-delimited sub-item: StartSubItem opens it, the Error
                // overload fills it, and EndSubItem with the same token closes it, so the three
                // calls must stay paired in this order.
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                token = ProtoBuf.ProtoWriter.StartSubItem(error, writer);
                Write(error, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
            bool isSuccess = ((TorneVik.Common.Response)value).IsSuccess;
            // IsSuccess is a plain varint, 0 or 1, written even when false.
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteBoolean(isSuccess, writer);
            string trace = ((TorneVik.Common.Response)value).Trace;
            if ((object)trace != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(trace, writer);
            }
            // A null dictionary writes nothing, and so does an empty one, so the reader cannot
            // tell the two apart.
            System.Collections.Generic.Dictionary<string, System.DateTime> friendsOnCooldown = value.FriendsOnCooldown;
            if ((object)friendsOnCooldown != null)
            {
                System.Collections.Generic.Dictionary<string, System.DateTime> entries = friendsOnCooldown;
                foreach (System.Collections.Generic.KeyValuePair<string, System.DateTime> entry in entries)
                {
                    // Each entry becomes its own repeated field 101 holding a key/value
                    // sub-message; a dictionary with three friends writes three 101 fields in the
                    // dictionary's enumeration order.
                    ProtoBuf.ProtoWriter.WriteFieldHeader(101, WireType.String, writer);
                    // The entry is a struct with no reference identity, so null is handed to
                    // StartSubItem in place of an instance.
                    token = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
                    Write(entry, writer);
                    ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                }
            }
            System.DateTime serverTime = value.ServerTime;
            // ServerTime uses the length-delimited wire type because BclHelpers writes a DateTime
            // as a small nested message rather than a single number.
            ProtoBuf.ProtoWriter.WriteFieldHeader(102, WireType.String, writer);
            ProtoBuf.BclHelpers.WriteDateTime(serverTime, writer);
        }

        /// <summary>
        /// Rebuilds a FacebookGiftingCooldownResponse from the fields of the current message,
        /// filling value when one is passed in and creating an instance otherwise. Every branch,
        /// including the one for unknown fields, creates the object before doing its work, and the
        /// check after the loop covers a message with no fields, so the result is never null.
        /// </summary>
        static TorneVik.Common.Gifting.FacebookGiftingCooldownResponse Read(TorneVik.Common.Gifting.FacebookGiftingCooldownResponse value, ProtoBuf.ProtoReader reader)
        {
            int field;
            // ReadFieldHeader returns zero at the end of the current sub-item or stream, which
            // ends the loop; any positive number is a field to handle.
            while ((field = reader.ReadFieldHeader()) > 0)
            {
                SubItemToken token;
                if (field == 1)
                {
                    // NoteObject registers the new instance with the reader as soon as it exists,
                    // before any of its fields are filled in.
                    if ((object)value == null)
                    {
                        TorneVik.Common.Gifting.FacebookGiftingCooldownResponse created = new TorneVik.Common.Gifting.FacebookGiftingCooldownResponse();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        value = created;
                    }
                    // The Error already on the object is passed to the nested Read as its starting
                    // value instead of null.
                    TorneVik.Common.Error existingError = ((TorneVik.Common.Response)value).Error;
                    token = ProtoBuf.ProtoReader.StartSubItem(reader);
                    TorneVik.Common.Error readError = Read(existingError, reader);
                    ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    TorneVik.Common.Error error = readError;
                    // The property is reassigned only when the nested Read returns a non-null
                    // Error.
                    if ((object)error != null)
                    {
                        ((TorneVik.Common.Response)value).Error = error;
                    }
                }
                else if (field == 2)
                {
                    if ((object)value == null)
                    {
                        TorneVik.Common.Gifting.FacebookGiftingCooldownResponse created = new TorneVik.Common.Gifting.FacebookGiftingCooldownResponse();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        value = created;
                    }
                    // Reads the varint written for field 2 and stores it through the base-class
                    // cast.
                    bool isSuccess = reader.ReadBoolean();
                    ((TorneVik.Common.Response)value).IsSuccess = isSuccess;
                }
                else if (field == 3)
                {
                    if ((object)value == null)
                    {
                        TorneVik.Common.Gifting.FacebookGiftingCooldownResponse created = new TorneVik.Common.Gifting.FacebookGiftingCooldownResponse();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        value = created;
                    }
                    string trace = reader.ReadString();
                    // A null string leaves any Trace already on the object as it was.
                    if ((object)trace != null)
                    {
                        ((TorneVik.Common.Response)value).Trace = trace;
                    }
                }
                else if (field == 101)
                {
                    if ((object)value == null)
                    {
                        TorneVik.Common.Gifting.FacebookGiftingCooldownResponse created = new TorneVik.Common.Gifting.FacebookGiftingCooldownResponse();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        value = created;
                    }
                    // Entries go into the dictionary the object already holds; a new dictionary is
                    // made only when the property is null.
                    System.Collections.Generic.Dictionary<string, System.DateTime> friendsOnCooldown = value.FriendsOnCooldown;
                    System.Collections.Generic.Dictionary<string, System.DateTime> original = friendsOnCooldown;
                    if ((object)friendsOnCooldown == null)
                    {
                        friendsOnCooldown = new System.Collections.Generic.Dictionary<string, System.DateTime>();
                    }

                    // The current field number is kept so TryReadFieldHeader can go on consuming
                    // consecutive 101 fields in this one pass; it stops at the first different
                    // field, and a later 101 after other fields comes back into this branch and
                    // appends to the same dictionary.
                    int fieldNumber = reader.FieldNumber;
                    do
                    {
                        // Adding through ICollection calls Dictionary's Add, which throws on a key
                        // already present, so two entries for the same friend, or a key already in
                        // an existing dictionary, end the read with an exception rather than
                        // overwrite.
                        System.Collections.Generic.Dictionary<string, System.DateTime> target = friendsOnCooldown;
                        // Each entry is read starting from a default pair, so nothing carries over
                        // from the previous entry.
                        System.Collections.Generic.KeyValuePair<string, System.DateTime> empty = new System.Collections.Generic.KeyValuePair<string, System.DateTime>();
                        System.Collections.Generic.KeyValuePair<string, System.DateTime> seed = empty;
                        token = ProtoBuf.ProtoReader.StartSubItem(reader);
                        System.Collections.Generic.KeyValuePair<string, System.DateTime> entry = Read(seed, reader);
                        ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        ((System.Collections.Generic.ICollection<System.Collections.Generic.KeyValuePair<string, System.DateTime>>)target).Add(entry);
                    }
                    while (reader.TryReadFieldHeader(fieldNumber));
                    // original becomes null when the dictionary was already on the object and the
                    // new dictionary otherwise, so the setter runs only when one had to be
                    // created; for example a null FriendsOnCooldown followed by two 101 fields
                    // assigns a new two-entry dictionary.
                    original = ((object)original == (object)friendsOnCooldown ? null : friendsOnCooldown);
                    if ((object)original != null)
                    {
                        value.FriendsOnCooldown = original;
                    }
                }
                else if (field == 102)
                {
                    if ((object)value == null)
                    {
                        TorneVik.Common.Gifting.FacebookGiftingCooldownResponse created = new TorneVik.Common.Gifting.FacebookGiftingCooldownResponse();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        value = created;
                    }
                    // Reads the nested DateTime message written for field 102.
                    System.DateTime serverTime = ProtoBuf.BclHelpers.ReadDateTime(reader);
                    value.ServerTime = serverTime;
                }
                else
                {
                    if ((object)value == null)
                    {
                        TorneVik.Common.Gifting.FacebookGiftingCooldownResponse created = new TorneVik.Common.Gifting.FacebookGiftingCooldownResponse();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        value = created;
                    }
                    // A field number not mapped here is skipped, so a message carrying such fields
                    // still reads, with those fields dropped.
                    reader.SkipField();
                }
            }
            // Reached when the message had no fields at all; an empty message still yields a
            // default instance.
            if ((object)value == null)
            {
                TorneVik.Common.Gifting.FacebookGiftingCooldownResponse created = new TorneVik.Common.Gifting.FacebookGiftingCooldownResponse();
                ProtoBuf.ProtoReader.NoteObject(created, reader);
                value = created;
            }
            return value;
        }

        /// <summary>
        /// Writes the generic wrapper around a FacebookGiftingCooldownResponse: the same three
        /// inherited fields as the other response, then Data as a nested sub-item at 101. Data
        /// derives from Response itself, so its own Error, IsSuccess and Trace travel inside that
        /// sub-item, separate from the wrapper's. A null Data is omitted entirely.
        /// </summary>
        static void Write(TorneVik.Common.Response<TorneVik.Common.Gifting.FacebookGiftingCooldownResponse> value, ProtoBuf.ProtoWriter writer)
        {
            // The check compares against the closed generic type, so only Response of exactly this
            // argument passes.
            if (((object)value).GetType() != typeof(TorneVik.Common.Response<TorneVik.Common.Gifting.FacebookGiftingCooldownResponse>))
            {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(TorneVik.Common.Response<TorneVik.Common.Gifting.FacebookGiftingCooldownResponse>), ((object)value).GetType());
            }
            TorneVik.Common.Error error = ((TorneVik.Common.Response)value).Error;
            SubItemToken token;
            if ((object)error != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                token = ProtoBuf.ProtoWriter.StartSubItem(error, writer);
                Write(error, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
            bool isSuccess = ((TorneVik.Common.Response)value).IsSuccess;
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteBoolean(isSuccess, writer);
            string trace = ((TorneVik.Common.Response)value).Trace;
            if ((object)trace != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(trace, writer);
            }
            // Data goes through the FacebookGiftingCooldownResponse writer above, which in turn
            // writes its dictionary and ServerTime inside this sub-item.
            TorneVik.Common.Gifting.FacebookGiftingCooldownResponse data = value.Data;
            if ((object)data != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(101, WireType.String, writer);
                token = ProtoBuf.ProtoWriter.StartSubItem(data, writer);
                Write(data, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }

        /// <summary>
        /// Mirrors the writer above with the same lazy creation and NoteObject registration as the
        /// other readers, and returns a new wrapper when the message is empty.
        /// </summary>
        static TorneVik.Common.Response<TorneVik.Common.Gifting.FacebookGiftingCooldownResponse> Read(TorneVik.Common.Response<TorneVik.Common.Gifting.FacebookGiftingCooldownResponse> value, ProtoBuf.ProtoReader reader)
        {
            int field;
            while ((field = reader.ReadFieldHeader()) > 0)
            {
                SubItemToken token;
                if (field == 1)
                {
                    if ((object)value == null)
                    {
                        TorneVik.Common.Response<TorneVik.Common.Gifting.FacebookGiftingCooldownResponse> created = new TorneVik.Common.Response<TorneVik.Common.Gifting.FacebookGiftingCooldownResponse>();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        value = created;
                    }
                    // As in the reader above, the existing Error seeds the nested Read and is
                    // replaced only by a non-null result.
                    TorneVik.Common.Error existingError = ((TorneVik.Common.Response)value).Error;
                    token = ProtoBuf.ProtoReader.StartSubItem(reader);
                    TorneVik.Common.Error readError = Read(existingError, reader);
                    ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    TorneVik.Common.Error error = readError;
                    if ((object)error != null)
                    {
                        ((TorneVik.Common.Response)value).Error = error;
                    }
                }
                else if (field == 2)
                {
                    if ((object)value == null)
                    {
                        TorneVik.Common.Response<TorneVik.Common.Gifting.FacebookGiftingCooldownResponse> created = new TorneVik.Common.Response<TorneVik.Common.Gifting.FacebookGiftingCooldownResponse>();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        value = created;
                    }
                    bool isSuccess = reader.ReadBoolean();
                    ((TorneVik.Common.Response)value).IsSuccess = isSuccess;
                }
                else if (field == 3)
                {
                    if ((object)value == null)
                    {
                        TorneVik.Common.Response<TorneVik.Common.Gifting.FacebookGiftingCooldownResponse> created = new TorneVik.Common.Response<TorneVik.Common.Gifting.FacebookGiftingCooldownResponse>();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        value = created;
                    }
                    string trace = reader.ReadString();
                    if ((object)trace != null)
                    {
                        ((TorneVik.Common.Response)value).Trace = trace;
                    }
                }
                else if (field == 101)
                {
                    if ((object)value == null)
                    {
                        TorneVik.Common.Response<TorneVik.Common.Gifting.FacebookGiftingCooldownResponse> created = new TorneVik.Common.Response<TorneVik.Common.Gifting.FacebookGiftingCooldownResponse>();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        value = created;
                    }
                    // Field 101 passes the Data already attached to the
                    // FacebookGiftingCooldownResponse reader, which fills that object when it is
                    // non-null and creates one when it is null.
                    TorneVik.Common.Gifting.FacebookGiftingCooldownResponse existingData = value.Data;
                    token = ProtoBuf.ProtoReader.StartSubItem(reader);
                    TorneVik.Common.Gifting.FacebookGiftingCooldownResponse readData = Read(existingData, reader);
                    ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    TorneVik.Common.Gifting.FacebookGiftingCooldownResponse data = readData;
                    // Data is reassigned only when the nested Read returns non-null; since that
                    // reader never returns null, in practice it is set each time field 101
                    // appears.
                    if ((object)data != null)
                    {
                        value.Data = data;
                    }
                }
                else
                {
                    if ((object)value == null)
                    {
                        TorneVik.Common.Response<TorneVik.Common.Gifting.FacebookGiftingCooldownResponse> created = new TorneVik.Common.Response<TorneVik.Common.Gifting.FacebookGiftingCooldownResponse>();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        value = created;
                    }
                    // Unknown fields are skipped after the wrapper has been created, so the result
                    // is non-null even when none of fields 1, 2, 3 or 101 appear.
                    reader.SkipField();
                }
            }
            if ((object)value == null)
            {
                TorneVik.Common.Response<TorneVik.Common.Gifting.FacebookGiftingCooldownResponse> created = new TorneVik.Common.Response<TorneVik.Common.Gifting.FacebookGiftingCooldownResponse>();
                ProtoBuf.ProtoReader.NoteObject(created, reader);
                value = created;
            }
            return value;
        }

        /// <summary>
        /// Writes only FriendsAndGifts, one field 1 sub-message per key/value pair of strings. This
        /// request has no inherited members, so its dictionary sits at field 1 rather than in the
        /// 101 range the response types use.
        /// </summary>
        static void Write(TorneVik.Common.Gifting.FacebookGiftingSendRequest value, ProtoBuf.ProtoWriter writer)
        {
            if (((object)value).GetType() != typeof(TorneVik.Common.Gifting.FacebookGiftingSendRequest))
            {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(TorneVik.Common.Gifting.FacebookGiftingSendRequest), ((object)value).GetType());
            }
            System.Collections.Generic.Dictionary<string, string> friendsAndGifts = value.FriendsAndGifts;
            // A null or empty dictionary produces an empty message body.
            if ((object)friendsAndGifts != null)
            {
                System.Collections.Generic.Dictionary<string, string> entries = friendsAndGifts;
                foreach (System.Collections.Generic.KeyValuePair<string, string> entry in entries)
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                    // The string pair is a struct, so, as for the cooldown entries, no instance is
                    // handed to StartSubItem.
                    SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
                    Write(entry, writer);
                    ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                }
            }
        }

        /// <summary>
        /// Reads field 1 back into FriendsAndGifts, with every other field skipped. A message with
        /// no fields returns a new request whose dictionary is whatever the constructor leaves
        /// there.
        /// </summary>
        static TorneVik.Common.Gifting.FacebookGiftingSendRequest Read(TorneVik.Common.Gifting.FacebookGiftingSendRequest value, ProtoBuf.ProtoReader reader)
        {
            int field;
            while ((field = reader.ReadFieldHeader()) > 0)
            {
                if (field == 1)
                {
                    if ((object)value == null)
                    {
                        TorneVik.Common.Gifting.FacebookGiftingSendRequest created = new TorneVik.Common.Gifting.FacebookGiftingSendRequest();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        value = created;
                    }
                    System.Collections.Generic.Dictionary<string, string> friendsAndGifts = value.FriendsAndGifts;
                    System.Collections.Generic.Dictionary<string, string> original = friendsAndGifts;
                    if ((object)friendsAndGifts == null)
                    {
                        friendsAndGifts = new System.Collections.Generic.Dictionary<string, string>();
                    }

                    // The do/while drains a run of consecutive field 1 headers in one pass, one
                    // pair per sub-message.
                    int fieldNumber = reader.FieldNumber;
                    do
                    {
                        System.Collections.Generic.Dictionary<string, string> target = friendsAndGifts;
                        System.Collections.Generic.KeyValuePair<string, string> empty = new System.Collections.Generic.KeyValuePair<string, string>();
                        System.Collections.Generic.KeyValuePair<string, string> seed = empty;
                        ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                        // Each pair is read from a fresh default seed; as with the cooldown
                        // dictionary, Add throws when the key is already present.
                        System.Collections.Generic.KeyValuePair<string, string> entry = Read(seed, reader);
                        ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        ((System.Collections.Generic.ICollection<System.Collections.Generic.KeyValuePair<string, string>>)target).Add(entry);
                    }
                    while (reader.TryReadFieldHeader(fieldNumber));
                    // The setter runs only when a new dictionary was created because the property
                    // was null; otherwise pairs were added in place.
                    original = ((object)original == (object)friendsAndGifts ? null : friendsAndGifts);
                    if ((object)original != null)
                    {
                        value.FriendsAndGifts = original;
                    }
                }
                else
                {
                    if ((object)value == null)
                    {
                        TorneVik.Common.Gifting.FacebookGiftingSendRequest created = new TorneVik.Common.Gifting.FacebookGiftingSendRequest();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        value = created;
                    }
                    reader.SkipField();
                }
            }
            if ((object)value == null)
            {
                TorneVik.Common.Gifting.FacebookGiftingSendRequest created = new TorneVik.Common.Gifting.FacebookGiftingSendRequest();
                ProtoBuf.ProtoReader.NoteObject(created, reader);
                value = created;
            }
            return value;
        }

        /// <summary>
        /// Rewards are written as repeated field 1, one sub-message per LineItemAdjustmentDto in
        /// list order; Date is always written at field 2; Id goes to field 3 only when non-null.
        /// </summary>
        static void Write(TorneVik.Common.Gifting.ReceivedGiftDto value, ProtoBuf.ProtoWriter writer)
        {
            if (((object)value).GetType() != typeof(TorneVik.Common.Gifting.ReceivedGiftDto))
            {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(TorneVik.Common.Gifting.ReceivedGiftDto), ((object)value).GetType());
            }
            System.Collections.Generic.List<TorneVik.Common.LineItemAdjustmentDto> rewards = value.Rewards;
            if ((object)rewards != null)
            {
                System.Collections.Generic.List<TorneVik.Common.LineItemAdjustmentDto> items = rewards;
                foreach (TorneVik.Common.LineItemAdjustmentDto reward in items)
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                    // Unlike the dictionary entries, each reward is a reference type, so the
                    // instance itself is handed to StartSubItem.
                    SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(reward, writer);
                    Write(reward, writer);
                    ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                }
            }
            System.DateTime date = value.Date;
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            // An unset Date still goes out as the default DateTime, because there is no null check
            // for a value type.
            ProtoBuf.BclHelpers.WriteDateTime(date, writer);
            string id = value.Id;
            if ((object)id != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(id, writer);
            }
        }

        /// <summary>
        /// Reads a ReceivedGiftDto, appending rewards to the list already on the object and filling
        /// Date and Id. The result is never null.
        /// </summary>
        static TorneVik.Common.Gifting.ReceivedGiftDto Read(TorneVik.Common.Gifting.ReceivedGiftDto value, ProtoBuf.ProtoReader reader)
        {
            int field;
            while ((field = reader.ReadFieldHeader()) > 0)
            {
                if (field == 1)
                {
                    if ((object)value == null)
                    {
                        TorneVik.Common.Gifting.ReceivedGiftDto created = new TorneVik.Common.Gifting.ReceivedGiftDto();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        value = created;
                    }
                    System.Collections.Generic.List<TorneVik.Common.LineItemAdjustmentDto> rewards = value.Rewards;
                    System.Collections.Generic.List<TorneVik.Common.LineItemAdjustmentDto> original = rewards;
                    if ((object)rewards == null)
                    {
                        rewards = new System.Collections.Generic.List<TorneVik.Common.LineItemAdjustmentDto>();
                    }

                    // Consecutive field 1 headers are consumed in this loop, so rewards come back
                    // in the order they were written.
                    int fieldNumber = reader.FieldNumber;
                    do
                    {
                        System.Collections.Generic.List<TorneVik.Common.LineItemAdjustmentDto> target = rewards;
                        ProtoBuf.SubItemToken token;
                        token = ProtoBuf.ProtoReader.StartSubItem(reader);
                        // Each reward is read from a null seed, so every element is a new object
                        // rather than one reused from the list.
                        TorneVik.Common.LineItemAdjustmentDto reward = Read((TorneVik.Common.LineItemAdjustmentDto)null, reader);
                        ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        // Elements are appended, not matched by position, so reading into an
                        // object that already holds two rewards and receiving three gives a list
                        // of five.
                        target.Add(reward);
                    }
                    while (reader.TryReadFieldHeader(fieldNumber));
                    // The list is assigned back only when it had to be created because Rewards was
                    // null.
                    original = ((object)original == (object)rewards ? null : rewards);
                    if ((object)original != null)
                    {
                        value.Rewards = original;
                    }
                }
                else if (field == 2)
                {
                    if ((object)value == null)
                    {
                        TorneVik.Common.Gifting.ReceivedGiftDto created = new TorneVik.Common.Gifting.ReceivedGiftDto();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        value = created;
                    }
                    // Date is overwritten every time field 2 appears, so the last occurrence in
                    // the message wins.
                    System.DateTime date = ProtoBuf.BclHelpers.ReadDateTime(reader);
                    value.Date = date;
                }
                else if (field == 3)
                {
                    if ((object)value == null)
                    {
                        TorneVik.Common.Gifting.ReceivedGiftDto created = new TorneVik.Common.Gifting.ReceivedGiftDto();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        value = created;
                    }
                    string id = reader.ReadString();
                    // A null Id from the reader leaves any Id already on the object in place.
                    if ((object)id != null)
                    {
                        value.Id = id;
                    }
                }
                else
                {
                    if ((object)value == null)
                    {
                        TorneVik.Common.Gifting.ReceivedGiftDto created = new TorneVik.Common.Gifting.ReceivedGiftDto();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        value = created;
                    }
                    reader.SkipField();
                }
            }
            if ((object)value == null)
            {
                TorneVik.Common.Gifting.ReceivedGiftDto created = new TorneVik.Common.Gifting.ReceivedGiftDto();
                ProtoBuf.ProtoReader.NoteObject(created, reader);
                value = created;
            }
            return value;
        }

        /// <summary>
        /// ClubInfoUpdated has no serialized members, so after the type check nothing is written
        /// and the message body is empty.
        /// </summary>
        static void Write(TorneVik.Common.Clubs.PusherEvents.ClubInfoUpdated value, ProtoBuf.ProtoWriter writer)
        {
            if (((object)value).GetType() != typeof(TorneVik.Common.Clubs.PusherEvents.ClubInfoUpdated))
            {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(TorneVik.Common.Clubs.PusherEvents.ClubInfoUpdated), ((object)value).GetType());
            }
        }

        /// <summary>
        /// Every field is skipped, so whatever the message holds, the result is the passed-in
        /// object or a new ClubInfoUpdated with nothing set by this code.
        /// </summary>
        static TorneVik.Common.Clubs.PusherEvents.ClubInfoUpdated Read(TorneVik.Common.Clubs.PusherEvents.ClubInfoUpdated value, ProtoBuf.ProtoReader reader)
        {
            int field;
            while ((field = reader.ReadFieldHeader()) > 0)
            {
                if ((object)value == null)
                {
                    TorneVik.Common.Clubs.PusherEvents.ClubInfoUpdated created = new TorneVik.Common.Clubs.PusherEvents.ClubInfoUpdated();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    value = created;
                }
                reader.SkipField();
            }
            if ((object)value == null)
            {
                TorneVik.Common.Clubs.PusherEvents.ClubInfoUpdated created = new TorneVik.Common.Clubs.PusherEvents.ClubInfoUpdated();
                ProtoBuf.ProtoReader.NoteObject(created, reader);
                value = created;
            }
            return value;
        }

        /// <summary>
        /// Level is written as a varint at field 1 every time, including zero; under protobuf's
        /// int32 varint encoding a negative level takes ten bytes.
        /// </summary>
        static void Write(TorneVik.Common.Clubs.PusherEvents.ClubLeveledUp value, ProtoBuf.ProtoWriter writer)
        {
            if (((object)value).GetType() != typeof(TorneVik.Common.Clubs.PusherEvents.ClubLeveledUp))
            {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(TorneVik.Common.Clubs.PusherEvents.ClubLeveledUp), ((object)value).GetType());
            }
            int level = value.Level;
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(level, writer);
        }

        /// <summary>
        /// Reads Level from field 1 and skips any other field; a message without field 1 leaves
        /// Level at whatever the constructor sets.
        /// </summary>
        static TorneVik.Common.Clubs.PusherEvents.ClubLeveledUp Read(TorneVik.Common.Clubs.PusherEvents.ClubLeveledUp value, ProtoBuf.ProtoReader reader)
        {
            int field;
            while ((field = reader.ReadFieldHeader()) > 0)
            {
                if (field == 1)
                {
                    if ((object)value == null)
                    {
                        TorneVik.Common.Clubs.PusherEvents.ClubLeveledUp created = new TorneVik.Common.Clubs.PusherEvents.ClubLeveledUp();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        value = created;
                    }
                    // ReadInt32 takes the varint written by WriteInt32, so both sides must keep
                    // the Variant wire type for field 1.
                    int level = reader.ReadInt32();
                    value.Level = level;
                }
                else
                {
                    if ((object)value == null)
                    {
                        TorneVik.Common.Clubs.PusherEvents.ClubLeveledUp created = new TorneVik.Common.Clubs.PusherEvents.ClubLeveledUp();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        value = created;
                    }
                    reader.SkipField();
                }
            }
            if ((object)value == null)
            {
                TorneVik.Common.Clubs.PusherEvents.ClubLeveledUp created = new TorneVik.Common.Clubs.PusherEvents.ClubLeveledUp();
                ProtoBuf.ProtoReader.NoteObject(created, reader);
                value = created;
            }
            return value;
        }

        /// <summary>
        /// Writes UserId at field 1 and the Update and Role enums at fields 2 and 3. Each enum is
        /// translated member by member into a fixed wire number rather than cast to int, so the
        /// numbers on the wire depend only on these switches and not on the values the enums
        /// declare. For example, Update = Promoted and Role = Officer write 4 and 2.
        /// </summary>
        static void Write(TorneVik.Common.Clubs.PusherEvents.ClubMembershipUpdated value, ProtoBuf.ProtoWriter writer)
        {
            if (((object)value).GetType() != typeof(TorneVik.Common.Clubs.PusherEvents.ClubMembershipUpdated))
            {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(TorneVik.Common.Clubs.PusherEvents.ClubMembershipUpdated), ((object)value).GetType());
            }
            // UserId is always written, even when zero.
            int userId = value.UserId;
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(userId, writer);
            TorneVik.Common.Enums.ClubMembershipUpdates update = value.Update;
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            // The six named members map to wire values 0 through 5 in the order listed here; a
            // reader of field 2 has to use the same table.
            switch (update)
            {
                case TorneVik.Common.Enums.ClubMembershipUpdates.AskToJoin:
                    {
                        ProtoBuf.ProtoWriter.WriteInt32(0, writer);
                        break;
                    }
                case TorneVik.Common.Enums.ClubMembershipUpdates.Approved:
                    {
                        ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                        break;
                    }
                case TorneVik.Common.Enums.ClubMembershipUpdates.Rejected:
                    {
                        ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                        break;
                    }
                case TorneVik.Common.Enums.ClubMembershipUpdates.Invited:
                    {
                        ProtoBuf.ProtoWriter.WriteInt32(3, writer);
                        break;
                    }
                case TorneVik.Common.Enums.ClubMembershipUpdates.Promoted:
                    {
                        ProtoBuf.ProtoWriter.WriteInt32(4, writer);
                        break;
                    }
                case TorneVik.Common.Enums.ClubMembershipUpdates.Demoted:
                    {
                        ProtoBuf.ProtoWriter.WriteInt32(5, writer);
                        break;
                    }
                // A value that is not one of the six named members, such as an integer cast to the
                // enum, throws through ThrowEnumException instead of being written.
                default:
                    {
                        ProtoBuf.ProtoWriter.ThrowEnumException(writer, update);
                        break;
                    }
            }
            TorneVik.Common.Enums.ClubMembershipRoles role = value.Role;
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            // Roles map to 0 through 3, Guest lowest and Leader highest, and a reader of field 3
            // has to use the same table.
            switch (role)
            {
                case TorneVik.Common.Enums.ClubMembershipRoles.Guest:
                    {
                        ProtoBuf.ProtoWriter.WriteInt32(0, writer);
                        break;
                    }
                case TorneVik.Common.Enums.ClubMembershipRoles.Member:
                    {
                        ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                        break;
                    }
                case TorneVik.Common.Enums.ClubMembershipRoles.Officer:
                    {
                        ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                        break;
                    }
                case TorneVik.Common.Enums.ClubMembershipRoles.Leader:
                    {
                        ProtoBuf.ProtoWriter.WriteInt32(3, writer);
                        break;
                    }
                // As with Update, a Role value outside the four named members throws here rather
                // than reaching the stream.
                default:
                    {
                        ProtoBuf.ProtoWriter.ThrowEnumException(writer, role);
                        break;
                    }
            }
        }
    }
}
