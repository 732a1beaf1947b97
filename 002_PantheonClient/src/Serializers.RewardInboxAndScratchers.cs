/*
 * Converts reward-inbox, scratcher and sit-and-go list messages, plus the Response<T> envelopes
 * around three of them, to and from the protobuf wire format through protobuf-net's ProtoWriter
 * and ProtoReader. Each type has a Write and Read pair. Write emits a field header and then the
 * value for each set member, nesting child messages between StartSubItem and EndSubItem calls that
 * go to the matching overload for the child type. Read loops over field headers, creates the
 * target object on the first field it meets, merges into any instance the caller passed, and skips
 * unknown fields. Repeated fields are appended to the existing collection, so reading into a
 * populated object merges rather than replaces.
 */
namespace Pantheon.Client
{
    using System;
    using System.Collections.Generic;
    using TorneVik.Client.Purchasing;
    using TorneVik.Client.Services;
    using TorneVik.Common;

    public sealed partial class Serializers : global::ProtoBuf.Meta.TypeModel
    {
        /// <summary>
        /// Writes the single string member as field 1. The value must not be null, because the type
        /// check below calls GetType on it.
        /// </summary>
        private static void Write(TorneVik.Common.RewardInboxItemTypeV2 value, global::ProtoBuf.ProtoWriter writer)
        {
            // Only the exact type is accepted. A derived instance would have members this method
            // does not write, so it is rejected through ThrowUnexpectedSubtype instead of being
            // written in part.
            if (((object)((object)value)).GetType() != typeof(global::TorneVik.Common.RewardInboxItemTypeV2))
            {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.RewardInboxItemTypeV2), ((object)value).GetType());
            }

            // A null InternalValue writes nothing at all. The reader then leaves the property at
            // whatever the constructor sets, so null and "field absent" cannot be told apart on
            // the wire.
            string s1 = value.InternalValue;
            if (s1 != null)
            {
                // WireType.String is the length-delimited wire type. Protobuf uses it for strings
                // as well as for nested messages.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(s1, writer);
            }
        }

        /// <summary>
        /// Reads field 1 into InternalValue. If value is non-null the fields are merged into it; if
        /// it is null a new instance is created. The result is never null, even for a message with
        /// no fields.
        /// </summary>
        private static global::TorneVik.Common.RewardInboxItemTypeV2 Read(global::TorneVik.Common.RewardInboxItemTypeV2 value, global::ProtoBuf.ProtoReader reader)
        {
            int i;
            // ReadFieldHeader returns 0 at the end of the current message or sub-item, which ends
            // the loop. Each iteration handles one field.
            while ((i = reader.ReadFieldHeader()) > 0)
            {
                if (i == 1)
                {
                    // The object is created lazily, on the first field seen, in this branch and in
                    // the unknown-field branch alike. So whatever field arrives first, value is
                    // never null when a member is assigned.
                    if ((object)value == null)
                    {
                        value = new global::TorneVik.Common.RewardInboxItemTypeV2();
                        // NoteObject registers the new instance with the reader right after
                        // construction, before any of its fields are read into it.
                        global::ProtoBuf.ProtoReader.NoteObject((object)value, reader);
                    }

                    // A null string leaves any existing InternalValue in place instead of clearing
                    // it.
                    string s1 = reader.ReadString();
                    if (s1 != null)
                    {
                        value.InternalValue = s1;
                    }
                    continue;
                }

                // Any field number other than 1 lands here. The object is still created so that a
                // message made only of unknown fields yields an instance rather than null.
                if ((object)value == null)
                {
                    value = new global::TorneVik.Common.RewardInboxItemTypeV2();
                    global::ProtoBuf.ProtoReader.NoteObject((object)value, reader);
                }
                // SkipField consumes the unknown field according to its wire type. This keeps the
                // reader aligned on the next header, so fields this code does not know about do
                // not break reading.
                reader.SkipField();
            }

            // Reached when the loop ran zero times, as for an empty message of length 0. The
            // caller then gets a fresh default instance.
            if ((object)value == null)
            {
                value = new global::TorneVik.Common.RewardInboxItemTypeV2();
                global::ProtoBuf.ProtoReader.NoteObject((object)value, reader);
            }
            return value;
        }

        /// <summary>
        /// Writes the UnclaimedRewards entries as repeated field 1 and then Version as field 2.
        /// Fields go out in ascending number order.
        /// </summary>
        private static void Write(TorneVik.Common.RewardInboxResponse value, global::ProtoBuf.ProtoWriter writer)
        {
            if (((object)((object)value)).GetType() != typeof(global::TorneVik.Common.RewardInboxResponse))
            {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.RewardInboxResponse), ((object)value).GetType());
            }

            // A null list writes nothing. An empty list also writes nothing, since the loop body
            // never runs, so the reader cannot tell the two apart.
            List<TorneVik.Common.RewardInboxEntryDto> l1 = value.UnclaimedRewards;
            if (l1 != null)
            {
                // The struct enumerator of List<T> is used directly, and it is disposed in the
                // finally block. Changing the list while it is being written makes MoveNext throw.
                List<TorneVik.Common.RewardInboxEntryDto>.Enumerator enum1 = l1.GetEnumerator();
                try
                {
                    while (enum1.MoveNext())
                    {
                        global::TorneVik.Common.RewardInboxEntryDto item1 = enum1.Current;

                        // Every element gets its own field-1 header and its own length-delimited
                        // block. Three entries produce three field-1 records.
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                        // The token returned by StartSubItem must be passed to the matching
                        // EndSubItem. The writer uses it to close the nested block and fix its
                        // length.
                        global::ProtoBuf.SubItemToken token1 = global::ProtoBuf.ProtoWriter.StartSubItem(item1, writer);
                        Write(item1, writer);
                        global::ProtoBuf.ProtoWriter.EndSubItem(token1, writer);
                    }
                }
                finally
                {
                    // Disposal runs even when a nested Write throws partway through the list.
                    enum1.Dispose();
                }
            }

            // Version is written only when non-null, as field 2 after all the entries.
            string s1 = value.Version;
            if (s1 != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(s1, writer);
            }
        }

        /// <summary>
        /// Reads repeated field 1 into UnclaimedRewards and field 2 into Version. Fields may arrive
        /// in any order, and a field-1 run that appears again later in the message is appended to
        /// the same list.
        /// </summary>
        private static global::TorneVik.Common.RewardInboxResponse Read(global::TorneVik.Common.RewardInboxResponse value, global::ProtoBuf.ProtoReader reader)
        {
            int i;
            while ((i = reader.ReadFieldHeader()) > 0)
            {
                if (i == 1)
                {
                    if ((object)value == null)
                    {
                        value = new global::TorneVik.Common.RewardInboxResponse();
                        global::ProtoBuf.ProtoReader.NoteObject((object)value, reader);
                    }

                    // l1 is the list the items are added to. It starts as the object's current
                    // list, so existing entries are kept and new ones are appended after them.
                    List<TorneVik.Common.RewardInboxEntryDto> l1 = value.UnclaimedRewards;
                    // item1 stays at its default for every element, so each nested Read gets no
                    // existing instance to merge into.
                    TorneVik.Common.RewardInboxEntryDto item1 = default(TorneVik.Common.RewardInboxEntryDto);
                    // l2 keeps the original reference. It is used after the loop to tell whether a
                    // new list was created and has to be assigned back.
                    List<TorneVik.Common.RewardInboxEntryDto> l2 = l1;

                    // A new list is allocated only when the object had none. Otherwise the
                    // existing list is filled in place.
                    if (l1 == null)
                    {
                        l1 = new List<TorneVik.Common.RewardInboxEntryDto>();
                    }

                    // The current field number is saved so the do-while can consume the following
                    // headers that carry the same number.
                    int i2 = reader.FieldNumber;
                    // The first element's header was already read by the outer loop, hence
                    // do-while. TryReadFieldHeader consumes the next header only when it matches
                    // i2; any other header is left for the outer ReadFieldHeader.
                    do
                    {
                        List<TorneVik.Common.RewardInboxEntryDto> l3 = l1;
                        global::ProtoBuf.SubItemToken token1 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                        TorneVik.Common.RewardInboxEntryDto item2 = Read(item1, reader);
                        global::ProtoBuf.ProtoReader.EndSubItem(token1, reader);
                        // Elements are added in wire order, whatever the nested Read returned for
                        // them.
                        l3.Add(item2);
                    } while (reader.TryReadFieldHeader(i2));

                    // If l1 is still the original list, the items went in place and l2 becomes
                    // null, so no assignment happens. Example: UnclaimedRewards starts null and
                    // two field-1 records arrive. l1 is a new list with 2 items, l2 was null, the
                    // references differ, and the new list is assigned.
                    l2 = ((object)l2 == (object)l1) ? null : l1;

                    // This assignment happens only on the first field-1 run when the property
                    // started null. A later run finds the assigned list and appends to it.
                    if (l2 != null)
                    {
                        value.UnclaimedRewards = l2;
                    }
                    continue;
                }

                // Field 2 overwrites Version, unless the string read back is null.
                if (i == 2)
                {
                    if ((object)value == null)
                    {
                        value = new global::TorneVik.Common.RewardInboxResponse();
                        global::ProtoBuf.ProtoReader.NoteObject((object)value, reader);
                    }

                    string s1 = reader.ReadString();
                    if (s1 != null)
                    {
                        value.Version = s1;
                    }
                    continue;
                }

                if ((object)value == null)
                {
                    value = new global::TorneVik.Common.RewardInboxResponse();
                    global::ProtoBuf.ProtoReader.NoteObject((object)value, reader);
                }
                // Unknown fields are skipped here after the object has been created.
                reader.SkipField();
            }

            if ((object)value == null)
            {
                value = new global::TorneVik.Common.RewardInboxResponse();
                global::ProtoBuf.ProtoReader.NoteObject((object)value, reader);
            }
            return value;
        }

        /// <summary>
        /// Writes the envelope: Error as field 1, IsSuccess as field 2, Trace as field 3, and the
        /// inbox payload in Data as field 101. Any other runtime type is rejected.
        /// </summary>
        private static void Write(TorneVik.Common.Response<TorneVik.Common.RewardInboxResponse> value, global::ProtoBuf.ProtoWriter writer)
        {
            if (((object)((object)value)).GetType() != typeof(TorneVik.Common.Response<TorneVik.Common.RewardInboxResponse>))
            {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(TorneVik.Common.Response<TorneVik.Common.RewardInboxResponse>), ((object)value).GetType());
            }

            // Error, IsSuccess and Trace are reached through a cast to the non-generic Response.
            // Only Data is accessed on the generic type.
            TorneVik.Common.Error e1 = ((TorneVik.Common.Response)(value)).Error;
            if ((object)e1 != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.SubItemToken token1 = global::ProtoBuf.ProtoWriter.StartSubItem(e1, writer);
                Write(e1, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token1, writer);
            }

            // IsSuccess is written unconditionally as a varint, even when it is false. A false
            // value therefore goes out as field 2 with value 0 rather than being left off.
            bool b1 = ((TorneVik.Common.Response)(value)).IsSuccess;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteBoolean(b1, writer);

            // Trace is written only when non-null.
            string s1 = ((TorneVik.Common.Response)(value)).Trace;
            if (s1 != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(s1, writer);
            }

            // Data is cast to RewardInboxResponse and written as a nested message under field 101.
            // A null Data writes nothing, so an error-only response carries just fields 1 to 3.
            TorneVik.Common.RewardInboxResponse r1 = (TorneVik.Common.RewardInboxResponse)value.Data;
            if ((object)r1 != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(101, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.SubItemToken token2 = global::ProtoBuf.ProtoWriter.StartSubItem(r1, writer);
                Write(r1, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token2, writer);
            }
        }

        /// <summary>
        /// Reads the envelope fields 1, 2, 3 and 101 in any order. Each nested message is merged
        /// into the member already present.
        /// </summary>
        private static global::TorneVik.Common.Response<TorneVik.Common.RewardInboxResponse> Read(TorneVik.Common.Response<TorneVik.Common.RewardInboxResponse> value, global::ProtoBuf.ProtoReader reader)
        {
            int i;
            while ((i = reader.ReadFieldHeader()) > 0)
            {
                if (i == 1)
                {
                    if ((object)value == null)
                    {
                        value = new TorneVik.Common.Response<TorneVik.Common.RewardInboxResponse>();
                        global::ProtoBuf.ProtoReader.NoteObject((object)value, reader);
                    }

                    // The current Error is handed to the nested Read so that it merges into it. If
                    // Error was null, the nested Read builds one instead.
                    TorneVik.Common.Error e1 = ((TorneVik.Common.Response)(value)).Error;
                    global::ProtoBuf.SubItemToken token1 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                    e1 = Read((TorneVik.Common.Error)e1, reader);
                    global::ProtoBuf.ProtoReader.EndSubItem(token1, reader);
                    // The returned Error is stored only when non-null, so an existing Error is
                    // never cleared by this field.
                    if ((object)e1 != null)
                    {
                        ((TorneVik.Common.Response)(value)).Error = e1;
                    }
                    continue;
                }

                if (i == 2)
                {
                    if ((object)value == null)
                    {
                        value = new TorneVik.Common.Response<TorneVik.Common.RewardInboxResponse>();
                        global::ProtoBuf.ProtoReader.NoteObject((object)value, reader);
                    }

                    // The boolean is always assigned. When field 2 appears more than once, the
                    // last value read wins.
                    bool b1 = reader.ReadBoolean();
                    ((TorneVik.Common.Response)(value)).IsSuccess = b1;
                    continue;
                }

                if (i == 3)
                {
                    if ((object)value == null)
                    {
                        value = new TorneVik.Common.Response<TorneVik.Common.RewardInboxResponse>();
                        global::ProtoBuf.ProtoReader.NoteObject((object)value, reader);
                    }

                    // A null Trace from the reader leaves the previous Trace in place.
                    string s1 = reader.ReadString();
                    if (s1 != null)
                    {
                        ((TorneVik.Common.Response)(value)).Trace = s1;
                    }
                    continue;
                }

                // Field 101 carries the Data payload. A response without it keeps whatever Data
                // the object already had, or the default for a new object.
                if (i == 101)
                {
                    if ((object)value == null)
                    {
                        value = new TorneVik.Common.Response<TorneVik.Common.RewardInboxResponse>();
                        global::ProtoBuf.ProtoReader.NoteObject((object)value, reader);
                    }

                    // The existing Data is passed in so that its fields merge with the incoming
                    // ones. Lists inside it are appended to, as in the RewardInboxResponse Read.
                    TorneVik.Common.RewardInboxResponse r1 = (TorneVik.Common.RewardInboxResponse)value.Data;
                    global::ProtoBuf.SubItemToken token1 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                    r1 = Read((TorneVik.Common.RewardInboxResponse)r1, reader);
                    global::ProtoBuf.ProtoReader.EndSubItem(token1, reader);
                    // Data is replaced only by a non-null result. The nested Read never returns
                    // null, so in practice this always assigns.
                    if ((object)r1 != null)
                    {
                        value.Data = r1;
                    }
                    continue;
                }

                if ((object)value == null)
                {
                    value = new TorneVik.Common.Response<TorneVik.Common.RewardInboxResponse>();
                    global::ProtoBuf.ProtoReader.NoteObject((object)value, reader);
                }
                // The envelope skips unknown field numbers, such as numbers between 4 and 100,
                // without failing.
                reader.SkipField();
            }

            if ((object)value == null)
            {
                value = new TorneVik.Common.Response<TorneVik.Common.RewardInboxResponse>();
                global::ProtoBuf.ProtoReader.NoteObject((object)value, reader);
            }
            return value;
        }

        /// <summary>
        /// Writes the Adjustments member as nested field 1 and nothing else. A null Adjustments
        /// produces an empty message.
        /// </summary>
        private static void Write(TorneVik.Common.RedeemScratcherResponse value, global::ProtoBuf.ProtoWriter writer)
        {
            if (((object)((object)value)).GetType() != typeof(global::TorneVik.Common.RedeemScratcherResponse))
            {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.RedeemScratcherResponse), ((object)value).GetType());
            }

            // The cast reads Adjustments as an InventoryAdjustmentDto so that the matching Write
            // overload is chosen.
            global::TorneVik.Common.InventoryAdjustmentDto n1 = (global::TorneVik.Common.InventoryAdjustmentDto)value.Adjustments;
            if ((object)n1 != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.SubItemToken token1 = global::ProtoBuf.ProtoWriter.StartSubItem(n1, writer);
                Write(n1, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token1, writer);
            }
        }

        /// <summary>
        /// Reads field 1 into Adjustments, merging into any existing adjustment object. Other
        /// fields are skipped.
        /// </summary>
        private static global::TorneVik.Common.RedeemScratcherResponse Read(global::TorneVik.Common.RedeemScratcherResponse value, global::ProtoBuf.ProtoReader reader)
        {
            int i;
            while ((i = reader.ReadFieldHeader()) > 0)
            {
                if (i == 1)
                {
                    if ((object)value == null)
                    {
                        value = new global::TorneVik.Common.RedeemScratcherResponse();
                        global::ProtoBuf.ProtoReader.NoteObject((object)value, reader);
                    }

                    // The current Adjustments is passed to the nested Read so that it merges in
                    // place instead of being replaced by a fresh object.
                    global::TorneVik.Common.InventoryAdjustmentDto n1 = (global::TorneVik.Common.InventoryAdjustmentDto)value.Adjustments;
                    global::ProtoBuf.SubItemToken token1 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                    n1 = Read((global::TorneVik.Common.InventoryAdjustmentDto)n1, reader);
                    global::ProtoBuf.ProtoReader.EndSubItem(token1, reader);
                    // Adjustments is assigned only when the nested Read gave a non-null result.
                    if ((object)n1 != null)
                    {
                        value.Adjustments = n1;
                    }
                    continue;
                }

                if ((object)value == null)
                {
                    value = new global::TorneVik.Common.RedeemScratcherResponse();
                    global::ProtoBuf.ProtoReader.NoteObject((object)value, reader);
                }
                // Unknown fields are skipped. The object is still created first, so the result is
                // never null.
                reader.SkipField();
            }

            if ((object)value == null)
            {
                value = new global::TorneVik.Common.RedeemScratcherResponse();
                global::ProtoBuf.ProtoReader.NoteObject((object)value, reader);
            }
            return value;
        }

        /// <summary>
        /// Writes the redeem response envelope. The field layout is the same as in the other
        /// Response&lt;T&gt; writers: Error 1, IsSuccess 2, Trace 3, Data 101.
        /// </summary>
        private static void Write(TorneVik.Common.Response<TorneVik.Common.RedeemScratcherResponse> value, global::ProtoBuf.ProtoWriter writer)
        {
            if (((object)((object)value)).GetType() != typeof(TorneVik.Common.Response<TorneVik.Common.RedeemScratcherResponse>))
            {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(TorneVik.Common.Response<TorneVik.Common.RedeemScratcherResponse>), ((object)value).GetType());
            }

            // Error is nested under field 1 only when present.
            global::TorneVik.Common.Error f1 = ((TorneVik.Common.Response)(value)).Error;
            if ((object)f1 != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.SubItemToken token1 = global::ProtoBuf.ProtoWriter.StartSubItem(f1, writer);
                Write(f1, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token1, writer);
            }

            // IsSuccess is always written, as in the other envelopes, so a reader always sees
            // field 2.
            bool b1 = ((TorneVik.Common.Response)(value)).IsSuccess;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteBoolean(b1, writer);

            string s1 = ((TorneVik.Common.Response)(value)).Trace;
            if (s1 != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(s1, writer);
            }

            // The redeem payload goes under field 101, nested between StartSubItem and EndSubItem.
            global::TorneVik.Common.RedeemScratcherResponse r1 = (global::TorneVik.Common.RedeemScratcherResponse)value.Data;
            if ((object)r1 != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(101, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.SubItemToken token2 = global::ProtoBuf.ProtoWriter.StartSubItem(r1, writer);
                Write(r1, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token2, writer);
            }
        }

        /// <summary>
        /// Reads a redeem envelope. Each known field creates the object when needed and then merges
        /// into the member already present.
        /// </summary>
        private static global::TorneVik.Common.Response<TorneVik.Common.RedeemScratcherResponse> Read(TorneVik.Common.Response<TorneVik.Common.RedeemScratcherResponse> value, global::ProtoBuf.ProtoReader reader)
        {
            int i;
            while ((i = reader.ReadFieldHeader()) > 0)
            {
                if (i == 1)
                {
                    if ((object)value == null)
                    {
                        value = new TorneVik.Common.Response<TorneVik.Common.RedeemScratcherResponse>();
                        global::ProtoBuf.ProtoReader.NoteObject((object)value, reader);
                    }

                    // The existing Error is handed to the nested Read so that its fields merge
                    // with the incoming ones.
                    global::TorneVik.Common.Error f1 = ((TorneVik.Common.Response)(value)).Error;
                    global::ProtoBuf.SubItemToken token1 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                    f1 = Read((TorneVik.Common.Error)f1, reader);
                    global::ProtoBuf.ProtoReader.EndSubItem(token1, reader);
                    if ((object)f1 != null)
                    {
                        ((TorneVik.Common.Response)(value)).Error = f1;
                    }
                    continue;
                }

                if (i == 2)
                {
                    if ((object)value == null)
                    {
                        value = new TorneVik.Common.Response<TorneVik.Common.RedeemScratcherResponse>();
                        global::ProtoBuf.ProtoReader.NoteObject((object)value, reader);
                    }

                    // Field 2 sets IsSuccess directly, with no null check, since a bool has no
                    // absent value.
                    bool b1 = reader.ReadBoolean();
                    ((TorneVik.Common.Response)(value)).IsSuccess = b1;
                    continue;
                }

                if (i == 3)
                {
                    if ((object)value == null)
                    {
                        value = new TorneVik.Common.Response<TorneVik.Common.RedeemScratcherResponse>();
                        global::ProtoBuf.ProtoReader.NoteObject((object)value, reader);
                    }

                    string s1 = reader.ReadString();
                    if (s1 != null)
                    {
                        ((TorneVik.Common.Response)(value)).Trace = s1;
                    }
                    continue;
                }

                if (i == 101)
                {
                    if ((object)value == null)
                    {
                        value = new TorneVik.Common.Response<TorneVik.Common.RedeemScratcherResponse>();
                        global::ProtoBuf.ProtoReader.NoteObject((object)value, reader);
                    }

                    // Data is merged through the RedeemScratcherResponse reader, which in turn
                    // merges into Adjustments.
                    global::TorneVik.Common.RedeemScratcherResponse r1 = (global::TorneVik.Common.RedeemScratcherResponse)value.Data;
                    global::ProtoBuf.SubItemToken token1 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                    r1 = Read((global::TorneVik.Common.RedeemScratcherResponse)r1, reader);
                    global::ProtoBuf.ProtoReader.EndSubItem(token1, reader);
                    if ((object)r1 != null)
                    {
                        value.Data = r1;
                    }
                    continue;
                }

                if ((object)value == null)
                {
                    value = new TorneVik.Common.Response<TorneVik.Common.RedeemScratcherResponse>();
                    global::ProtoBuf.ProtoReader.NoteObject((object)value, reader);
                }
                // Unknown fields are skipped after the envelope exists.
                reader.SkipField();
            }

            if ((object)value == null)
            {
                value = new TorneVik.Common.Response<TorneVik.Common.RedeemScratcherResponse>();
                global::ProtoBuf.ProtoReader.NoteObject((object)value, reader);
            }
            return value;
        }

        /// <summary>
        /// Writes the ScratcherInventoryAdjustments dictionary as repeated field 1. Each key and
        /// value pair becomes its own nested entry message.
        /// </summary>
        private static void Write(TorneVik.Common.ScratcherManifestResponse value, global::ProtoBuf.ProtoWriter writer)
        {
            if (((object)((object)value)).GetType() != typeof(global::TorneVik.Common.ScratcherManifestResponse))
            {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.ScratcherManifestResponse), ((object)value).GetType());
            }

            // A null dictionary and an empty dictionary both produce no field-1 records.
            Dictionary<string, TorneVik.Common.InventoryAdjustmentDto> d1 = value.ScratcherInventoryAdjustments;
            if (d1 != null)
            {
                // The dictionary's enumerator is used. Entries therefore go out in the
                // dictionary's enumeration order, not sorted by key.
                Dictionary<string, TorneVik.Common.InventoryAdjustmentDto>.Enumerator enum1 = d1.GetEnumerator();
                try
                {
                    while (enum1.MoveNext())
                    {
                        KeyValuePair<string, TorneVik.Common.InventoryAdjustmentDto> item1 = enum1.Current;

                        // Each pair gets its own field-1 header. A dictionary with two keys
                        // produces two field-1 records.
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                        // Null is passed as the instance because the entry is a KeyValuePair
                        // struct, not an object reference.
                        global::ProtoBuf.SubItemToken token1 = global::ProtoBuf.ProtoWriter.StartSubItem(null, writer);
                        // This resolves to the KeyValuePair<string, InventoryAdjustmentDto>
                        // overload of Write, which writes the key and value inside the nested
                        // block.
                        Write(item1, writer);
                        global::ProtoBuf.ProtoWriter.EndSubItem(token1, writer);
                    }
                }
                finally
                {
                    enum1.Dispose();
                }
            }
        }

        /// <summary>
        /// Reads repeated field 1 as key and value entries into ScratcherInventoryAdjustments.
        /// Entries are added to any dictionary the object already holds.
        /// </summary>
        private static global::TorneVik.Common.ScratcherManifestResponse Read(global::TorneVik.Common.ScratcherManifestResponse value, global::ProtoBuf.ProtoReader reader)
        {
            int i;
            while ((i = reader.ReadFieldHeader()) > 0)
            {
                if (i == 1)
                {
                    if ((object)value == null)
                    {
                        value = new global::TorneVik.Common.ScratcherManifestResponse();
                        global::ProtoBuf.ProtoReader.NoteObject((object)value, reader);
                    }

                    // d1 starts as the existing dictionary, so incoming entries are added
                    // alongside the ones already there.
                    Dictionary<string, TorneVik.Common.InventoryAdjustmentDto> d1 = value.ScratcherInventoryAdjustments;
                    KeyValuePair<string, TorneVik.Common.InventoryAdjustmentDto> item1 = default(KeyValuePair<string, TorneVik.Common.InventoryAdjustmentDto>);
                    Dictionary<string, TorneVik.Common.InventoryAdjustmentDto> d2 = d1;

                    if (d1 == null)
                    {
                        d1 = new Dictionary<string, TorneVik.Common.InventoryAdjustmentDto>();
                    }

                    // The field number is saved so that consecutive field-1 entries are read in
                    // one do-while run.
                    int i2 = reader.FieldNumber;
                    do
                    {
                        Dictionary<string, TorneVik.Common.InventoryAdjustmentDto> d3 = d1;
                        // item1 is reset to its default before every entry, so each entry is read
                        // from an empty pair and nothing carries over from the previous key.
                        item1 = default(System.Collections.Generic.KeyValuePair<string, TorneVik.Common.InventoryAdjustmentDto>);
                        KeyValuePair<string, TorneVik.Common.InventoryAdjustmentDto> item2 = item1;
                        global::ProtoBuf.SubItemToken token1 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                        // Each entry is read into a pair and then added through
                        // ICollection<KeyValuePair<,>>.Add. That Add throws ArgumentException when
                        // the key already exists in the dictionary, whether from earlier in the
                        // message or from the existing contents.
                        KeyValuePair<string, TorneVik.Common.InventoryAdjustmentDto> item3 = Read(item2, reader);
                        global::ProtoBuf.ProtoReader.EndSubItem(token1, reader);
                        ((ICollection<KeyValuePair<string, TorneVik.Common.InventoryAdjustmentDto>>)d3).Add(item3);
                    } while (reader.TryReadFieldHeader(i2));

                    // This is the same reference test as in the list readers. The property is
                    // assigned only when the dictionary was created here.
                    d2 = ((object)d2 == (object)d1) ? null : d1;

                    if (d2 != null)
                    {
                        // Later field-1 runs in the same message find this dictionary and add to
                        // it.
                        value.ScratcherInventoryAdjustments = d2;
                    }
                    continue;
                }

                if ((object)value == null)
                {
                    value = new global::TorneVik.Common.ScratcherManifestResponse();
                    global::ProtoBuf.ProtoReader.NoteObject((object)value, reader);
                }
                reader.SkipField();
            }

            if ((object)value == null)
            {
                value = new global::TorneVik.Common.ScratcherManifestResponse();
                global::ProtoBuf.ProtoReader.NoteObject((object)value, reader);
            }
            return value;
        }

        /// <summary>
        /// Writes the manifest envelope: Error 1, IsSuccess 2, Trace 3, and the
        /// ScratcherManifestResponse payload under field 101.
        /// </summary>
        private static void Write(TorneVik.Common.Response<TorneVik.Common.ScratcherManifestResponse> value, global::ProtoBuf.ProtoWriter writer)
        {
            if (((object)((object)value)).GetType() != typeof(TorneVik.Common.Response<TorneVik.Common.ScratcherManifestResponse>))
            {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(TorneVik.Common.Response<TorneVik.Common.ScratcherManifestResponse>), ((object)value).GetType());
            }

            // Error is written as a nested message only when it is set.
            global::TorneVik.Common.Error e1 = ((TorneVik.Common.Response)(value)).Error;
            if ((object)e1 != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.SubItemToken token1 = global::ProtoBuf.ProtoWriter.StartSubItem(e1, writer);
                Write(e1, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token1, writer);
            }

            // IsSuccess is always emitted, true or false.
            bool b1 = ((TorneVik.Common.Response)(value)).IsSuccess;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteBoolean(b1, writer);

            string s1 = ((TorneVik.Common.Response)(value)).Trace;
            if (s1 != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(s1, writer);
            }

            // A null Data leaves field 101 out. Otherwise the manifest and its dictionary entries
            // are nested inside it.
            global::TorneVik.Common.ScratcherManifestResponse s2 = (global::TorneVik.Common.ScratcherManifestResponse)value.Data;
            if ((object)s2 != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(101, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.SubItemToken token2 = global::ProtoBuf.ProtoWriter.StartSubItem(s2, writer);
                Write(s2, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token2, writer);
            }
        }

        /// <summary>
        /// Reads the manifest envelope. The field-101 payload is merged into the existing Data, so
        /// dictionary entries accumulate, and a repeated key throws as described in the manifest
        /// reader.
        /// </summary>
        private static global::TorneVik.Common.Response<TorneVik.Common.ScratcherManifestResponse> Read(TorneVik.Common.Response<TorneVik.Common.ScratcherManifestResponse> value, global::ProtoBuf.ProtoReader reader)
        {
            int i;
            while ((i = reader.ReadFieldHeader()) > 0)
            {
                if (i == 1)
                {
                    if ((object)value == null)
                    {
                        value = new TorneVik.Common.Response<TorneVik.Common.ScratcherManifestResponse>();
                        global::ProtoBuf.ProtoReader.NoteObject((object)value, reader);
                    }

                    // The existing Error is passed in to be merged, and it is kept when the result
                    // comes back null.
                    global::TorneVik.Common.Error e1 = ((TorneVik.Common.Response)(value)).Error;
                    global::ProtoBuf.SubItemToken token1 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                    e1 = Read((TorneVik.Common.Error)e1, reader);
                    global::ProtoBuf.ProtoReader.EndSubItem(token1, reader);
                    if ((object)e1 != null)
                    {
                        ((TorneVik.Common.Response)(value)).Error = e1;
                    }
                    continue;
                }

                if (i == 2)
                {
                    if ((object)value == null)
                    {
                        value = new TorneVik.Common.Response<TorneVik.Common.ScratcherManifestResponse>();
                        global::ProtoBuf.ProtoReader.NoteObject((object)value, reader);
                    }

                    // The last IsSuccess value read wins.
                    bool b1 = reader.ReadBoolean();
                    ((TorneVik.Common.Response)(value)).IsSuccess = b1;
                    continue;
                }

                if (i == 3)
                {
                    if ((object)value == null)
                    {
                        value = new TorneVik.Common.Response<TorneVik.Common.ScratcherManifestResponse>();
                        global::ProtoBuf.ProtoReader.NoteObject((object)value, reader);
                    }

                    string s1 = reader.ReadString();
                    if (s1 != null)
                    {
                        ((TorneVik.Common.Response)(value)).Trace = s1;
                    }
                    continue;
                }

                // Field 101 carries the manifest payload for this envelope.
                if (i == 101)
                {
                    if ((object)value == null)
                    {
                        value = new TorneVik.Common.Response<TorneVik.Common.ScratcherManifestResponse>();
                        global::ProtoBuf.ProtoReader.NoteObject((object)value, reader);
                    }

                    global::TorneVik.Common.ScratcherManifestResponse s2 = (global::TorneVik.Common.ScratcherManifestResponse)value.Data;
                    global::ProtoBuf.SubItemToken token1 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                    s2 = Read((global::TorneVik.Common.ScratcherManifestResponse)s2, reader);
                    global::ProtoBuf.ProtoReader.EndSubItem(token1, reader);
                    if ((object)s2 != null)
                    {
                        value.Data = s2;
                    }
                    continue;
                }

                if ((object)value == null)
                {
                    value = new TorneVik.Common.Response<TorneVik.Common.ScratcherManifestResponse>();
                    global::ProtoBuf.ProtoReader.NoteObject((object)value, reader);
                }
                // Unknown fields are skipped. The object is created first, so a message with only
                // unknown fields still returns an envelope.
                reader.SkipField();
            }

            if ((object)value == null)
            {
                value = new TorneVik.Common.Response<TorneVik.Common.ScratcherManifestResponse>();
                global::ProtoBuf.ProtoReader.NoteObject((object)value, reader);
            }
            return value;
        }

        /// <summary>
        /// Writes ActiveTiers as repeated field 1, each tier nested in its own length-delimited
        /// block. Nothing else is written.
        /// </summary>
        private static void Write(TorneVik.Common.SitAndGoListModel value, global::ProtoBuf.ProtoWriter writer)
        {
            if (((object)((object)value)).GetType() != typeof(global::TorneVik.Common.SitAndGoListModel))
            {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.SitAndGoListModel), ((object)value).GetType());
            }

            // A null list and an empty list both write nothing.
            List<TorneVik.Common.SitAndGoTierModel> l1 = value.ActiveTiers;
            if (l1 != null)
            {
                List<TorneVik.Common.SitAndGoTierModel>.Enumerator enum1 = l1.GetEnumerator();
                try
                {
                    while (enum1.MoveNext())
                    {
                        global::TorneVik.Common.SitAndGoTierModel item1 = enum1.Current;

                        // Each tier is written under its own field-1 header, through the
                        // SitAndGoTierModel Write overload.
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                        global::ProtoBuf.SubItemToken token1 = global::ProtoBuf.ProtoWriter.StartSubItem(item1, writer);
                        Write(item1, writer);
                        global::ProtoBuf.ProtoWriter.EndSubItem(token1, writer);
                    }
                }
                finally
                {
                    enum1.Dispose();
                }
            }
        }

        /// <summary>
        /// Reads repeated field 1 into ActiveTiers, appending to the existing list. Other fields
        /// are skipped.
        /// </summary>
        private static global::TorneVik.Common.SitAndGoListModel Read(global::TorneVik.Common.SitAndGoListModel value, global::ProtoBuf.ProtoReader reader)
        {
            int i;
            while ((i = reader.ReadFieldHeader()) > 0)
            {
                if (i == 1)
                {
                    if ((object)value == null)
                    {
                        value = new global::TorneVik.Common.SitAndGoListModel();
                        global::ProtoBuf.ProtoReader.NoteObject((object)value, reader);
                    }

                    // l1 is the existing tier list, if there is one. New tiers are appended after
                    // the tiers already present.
                    List<TorneVik.Common.SitAndGoTierModel> l1 = value.ActiveTiers;
                    TorneVik.Common.SitAndGoTierModel item1 = default(TorneVik.Common.SitAndGoTierModel);
                    List<TorneVik.Common.SitAndGoTierModel> l2 = l1;

                    if (l1 == null)
                    {
                        l1 = new List<TorneVik.Common.SitAndGoTierModel>();
                    }

                    // The field number is saved so that contiguous tier records are consumed by
                    // the inner do-while.
                    int i2 = reader.FieldNumber;
                    do
                    {
                        List<TorneVik.Common.SitAndGoTierModel> l3 = l1;
                        global::ProtoBuf.SubItemToken token1 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                        // item1 is never reassigned, so each tier Read receives the default and
                        // builds its element independently.
                        TorneVik.Common.SitAndGoTierModel item2 = Read(item1, reader);
                        global::ProtoBuf.ProtoReader.EndSubItem(token1, reader);
                        l3.Add(item2);
                    } while (reader.TryReadFieldHeader(i2));

                    // Example: ActiveTiers already holds 2 tiers and 3 arrive. l1 and l2 are the
                    // same list, so l2 becomes null and the list, now holding 5 tiers, stays in
                    // place.
                    l2 = ((object)l2 == (object)l1) ? null : l1;

                    if (l2 != null)
                    {
                        // This runs only when ActiveTiers was null before this run, and it
                        // attaches the newly built list.
                        value.ActiveTiers = l2;
                    }
                    continue;
                }

                if ((object)value == null)
                {
                    value = new global::TorneVik.Common.SitAndGoListModel();
                    global::ProtoBuf.ProtoReader.NoteObject((object)value, reader);
                }
                reader.SkipField();
            }

            if ((object)value == null)
            {
                // An empty message still returns a new, empty SitAndGoListModel rather than null.
                value = new global::TorneVik.Common.SitAndGoListModel();
                global::ProtoBuf.ProtoReader.NoteObject((object)value, reader);
            }
            return value;
        }
    }
}
