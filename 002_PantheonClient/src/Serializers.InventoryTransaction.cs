/*
 * Converts inventory response envelopes, inventory transactions, line items, adjustments,
 * redemption token requests and product id lists to and from the protobuf wire format, using a
 * hand-written overload for each type. Write methods emit each set field under a fixed field
 * number, and Read methods rebuild or merge an object field by field. Nested messages call the
 * matching Write or Read overload for the nested type between StartSubItem and EndSubItem calls,
 * so one top-level call walks the whole object graph. Each Write call must have a matching
 * EndSubItem for its StartSubItem, or the reader and writer lose track of where sub-messages end.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using TorneVik.Common;

namespace Pantheon.Client
{
    public sealed partial class Serializers : TypeModel
    {
        /// <summary>
        /// Reads the envelope fields into the passed instance, or into a new one when it is null;
        /// fields it already holds and that are absent from the stream keep their current values.
        /// </summary>
        private static Response<InventoryResponse> Read(Response<InventoryResponse> a, ProtoReader b)
        {
            int c;
            // Returns zero or less at the end of the current sub-item or stream, which ends the
            // loop.
            while ((c = b.ReadFieldHeader()) > 0)
            {
                if (c == 1)
                {
                    // Creates the instance on the first field and registers it with the reader
                    // through NoteObject, so reference tracking sees the same object that later
                    // fields fill in.
                    if (null == a)
                        ProtoReader.NoteObject(a = new Response<InventoryResponse>(), b);
                    var f = a.Error;
                    // The current Error value goes to the nested Read so that it is merged into,
                    // not replaced; the token from StartSubItem must be handed back to EndSubItem
                    // to restore the reader's position limits.
                    var t = ProtoReader.StartSubItem(b);
                    var v = Read(f, b);
                    ProtoReader.EndSubItem(t, b);
                    // A null result leaves the existing Error in place.
                    if (null != v)
                        a.Error = v;
                }
                else if (c == 2)
                {
                    if (null == a)
                        ProtoReader.NoteObject(a = new Response<InventoryResponse>(), b);
                    var v = b.ReadBoolean();
                    // If field 2 appears more than once, the last value read is kept.
                    a.IsSuccess = v;
                }
                else if (c == 3)
                {
                    if (null == a)
                        ProtoReader.NoteObject(a = new Response<InventoryResponse>(), b);
                    var v = b.ReadString();
                    if (null != v)
                        a.Trace = v;
                }
                else if (c == 101)
                {
                    if (null == a)
                        ProtoReader.NoteObject(a = new Response<InventoryResponse>(), b);
                    var f = a.Data;
                    var t = ProtoReader.StartSubItem(b);
                    var v = Read(f, b);
                    ProtoReader.EndSubItem(t, b);
                    if (null != v)
                        a.Data = v;
                }
                else
                {
                    // Field numbers other than 1, 2, 3 and 101 are skipped, so a message from a
                    // sender with extra fields still reads.
                    if (null == a)
                        ProtoReader.NoteObject(a = new Response<InventoryResponse>(), b);
                    b.SkipField();
                }
            }
            // Input with no fields still yields an empty, registered instance rather than null.
            if (null == a)
                ProtoReader.NoteObject(a = new Response<InventoryResponse>(), b);
            return a;
        }
        /// <summary>
        /// Writes Inventory as field 1 and Adjustments as field 2, each as a length-prefixed
        /// sub-message; a property that is null is left out of the output.
        /// </summary>
        private static void Write(InventoryTransactionResponse a, ProtoWriter b)
        {
            // Only the exact type is accepted, because a subclass's extra members would have no
            // field numbers here; a derived instance throws.
            if (a.GetType() != typeof(InventoryTransactionResponse))
                TypeModel.ThrowUnexpectedSubtype(typeof(InventoryTransactionResponse), a.GetType());
            var c = a.Inventory;
            if (null != c)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, b);
                // Each Write call receives the nested value itself, so the overload chosen depends
                // on the property's type.
                var key = ProtoWriter.StartSubItem(c, b);
                Write(c, b);
                ProtoWriter.EndSubItem(key, b);
            }
            var c1 = a.Adjustments;
            if (null != c1)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.String, b);
                var key = ProtoWriter.StartSubItem(c1, b);
                Write(c1, b);
                ProtoWriter.EndSubItem(key, b);
            }
        }
        /// <summary>
        /// Mirrors the Write above: field 1 fills Inventory and field 2 fills Adjustments, each
        /// merged into any value already on the instance.
        /// </summary>
        private static InventoryTransactionResponse Read(InventoryTransactionResponse a, ProtoReader b)
        {
            int c;
            while ((c = b.ReadFieldHeader()) > 0)
            {
                if (c == 1)
                {
                    if (null == a)
                        ProtoReader.NoteObject(a = new InventoryTransactionResponse(), b);
                    // For example, an instance that already holds an Inventory keeps that object,
                    // and the stream's line items are merged into it.
                    var f = a.Inventory;
                    var t = ProtoReader.StartSubItem(b);
                    var v = Read(f, b);
                    ProtoReader.EndSubItem(t, b);
                    if (null != v)
                        a.Inventory = v;
                }
                else if (c == 2)
                {
                    if (null == a)
                        ProtoReader.NoteObject(a = new InventoryTransactionResponse(), b);
                    var f = a.Adjustments;
                    var t = ProtoReader.StartSubItem(b);
                    var v = Read(f, b);
                    ProtoReader.EndSubItem(t, b);
                    if (null != v)
                        a.Adjustments = v;
                }
                else
                {
                    if (null == a)
                        ProtoReader.NoteObject(a = new InventoryTransactionResponse(), b);
                    b.SkipField();
                }
            }
            if (null == a)
                ProtoReader.NoteObject(a = new InventoryTransactionResponse(), b);
            return a;
        }
        /// <summary>
        /// Writes the envelope: Error as field 1, IsSuccess as field 2, Trace as field 3 and Data
        /// as field 101.
        /// </summary>
        private static void Write(Response<InventoryTransactionResponse> a, ProtoWriter b)
        {
            if (a.GetType() != typeof(Response<InventoryTransactionResponse>))
                TypeModel.ThrowUnexpectedSubtype(typeof(Response<InventoryTransactionResponse>), a.GetType());
            var c = a.Error;
            if (null != c)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, b);
                var key = ProtoWriter.StartSubItem(c, b);
                Write(c, b);
                ProtoWriter.EndSubItem(key, b);
            }
            {
                // IsSuccess is written even when false, so a reader always sees an explicit value.
                var v = a.IsSuccess;
                ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
                ProtoWriter.WriteBoolean(v, b);
            }
            // A null Trace is left out, while an empty string is still written.
            var c1 = a.Trace;
            if (null != c1)
            {
                ProtoWriter.WriteFieldHeader(3, WireType.String, b);
                ProtoWriter.WriteString(c1, b);
            }
            var c2 = a.Data;
            if (null != c2)
            {
                // Data uses field 101, the same number the Read overloads match on.
                ProtoWriter.WriteFieldHeader(101, WireType.String, b);
                var key = ProtoWriter.StartSubItem(c2, b);
                Write(c2, b);
                ProtoWriter.EndSubItem(key, b);
            }
        }
        /// <summary>
        /// Same field handling as the InventoryResponse envelope reader, but with
        /// InventoryTransactionResponse as the Data type.
        /// </summary>
        private static Response<InventoryTransactionResponse> Read(Response<InventoryTransactionResponse> a, ProtoReader b)
        {
            int c;
            while ((c = b.ReadFieldHeader()) > 0)
            {
                if (c == 1)
                {
                    if (null == a)
                        ProtoReader.NoteObject(a = new Response<InventoryTransactionResponse>(), b);
                    var f = a.Error;
                    var t = ProtoReader.StartSubItem(b);
                    var v = Read(f, b);
                    ProtoReader.EndSubItem(t, b);
                    if (null != v)
                        a.Error = v;
                }
                else if (c == 2)
                {
                    if (null == a)
                        ProtoReader.NoteObject(a = new Response<InventoryTransactionResponse>(), b);
                    var v = b.ReadBoolean();
                    a.IsSuccess = v;
                }
                else if (c == 3)
                {
                    if (null == a)
                        ProtoReader.NoteObject(a = new Response<InventoryTransactionResponse>(), b);
                    var v = b.ReadString();
                    if (null != v)
                        a.Trace = v;
                }
                else if (c == 101)
                {
                    if (null == a)
                        ProtoReader.NoteObject(a = new Response<InventoryTransactionResponse>(), b);
                    var f = a.Data;
                    var t = ProtoReader.StartSubItem(b);
                    var v = Read(f, b);
                    ProtoReader.EndSubItem(t, b);
                    if (null != v)
                        a.Data = v;
                }
                else
                {
                    if (null == a)
                        ProtoReader.NoteObject(a = new Response<InventoryTransactionResponse>(), b);
                    b.SkipField();
                }
            }
            if (null == a)
                ProtoReader.NoteObject(a = new Response<InventoryTransactionResponse>(), b);
            return a;
        }
        /// <summary>
        /// Count and Modified are always written, zero and default dates included; the two nullable
        /// dates are written only when they have a value.
        /// </summary>
        private static void Write(UserInventoryLineItemDto a, ProtoWriter b)
        {
            if (a.GetType() != typeof(UserInventoryLineItemDto))
                TypeModel.ThrowUnexpectedSubtype(typeof(UserInventoryLineItemDto), a.GetType());
            {
                var v = a.Count;
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
                ProtoWriter.WriteInt32(v, b);
            }
            {
                // BclHelpers writes a DateTime as a nested message, hence the String
                // (length-delimited) wire type.
                var v = a.Modified;
                ProtoWriter.WriteFieldHeader(2, WireType.String, b);
                BclHelpers.WriteDateTime(v, b);
            }
            // Comparing a Nullable with null checks HasValue, so GetValueOrDefault below always
            // returns the stored date.
            if (null != a.RechargeDate)
            {
                var v = a.RechargeDate.GetValueOrDefault();
                ProtoWriter.WriteFieldHeader(3, WireType.String, b);
                BclHelpers.WriteDateTime(v, b);
            }
            if (null != a.Created)
            {
                var v = a.Created.GetValueOrDefault();
                ProtoWriter.WriteFieldHeader(4, WireType.String, b);
                BclHelpers.WriteDateTime(v, b);
            }
        }
        /// <summary>
        /// A nullable date missing from the stream keeps whatever value the instance already had,
        /// which is null for a new instance.
        /// </summary>
        private static UserInventoryLineItemDto Read(UserInventoryLineItemDto a, ProtoReader b)
        {
            int c;
            while ((c = b.ReadFieldHeader()) > 0)
            {
                if (c == 1)
                {
                    if (null == a)
                        ProtoReader.NoteObject(a = new UserInventoryLineItemDto(), b);
                    var v = b.ReadInt32();
                    a.Count = v;
                }
                else if (c == 2)
                {
                    if (null == a)
                        ProtoReader.NoteObject(a = new UserInventoryLineItemDto(), b);
                    var v = ProtoBuf.BclHelpers.ReadDateTime(b);
                    a.Modified = v;
                }
                else if (c == 3)
                {
                    if (null == a)
                        ProtoReader.NoteObject(a = new UserInventoryLineItemDto(), b);
                    var v = ProtoBuf.BclHelpers.ReadDateTime(b);
                    // The date read is stored as a value, so the property is no longer null after
                    // field 3 appears.
                    a.RechargeDate = v;
                }
                else if (c == 4)
                {
                    if (null == a)
                        ProtoReader.NoteObject(a = new UserInventoryLineItemDto(), b);
                    var v = ProtoBuf.BclHelpers.ReadDateTime(b);
                    a.Created = v;
                }
                else
                {
                    if (null == a)
                        ProtoReader.NoteObject(a = new UserInventoryLineItemDto(), b);
                    b.SkipField();
                }
            }
            if (null == a)
                ProtoReader.NoteObject(a = new UserInventoryLineItemDto(), b);
            return a;
        }
        /// <summary>
        /// Each entry is written as a separate field 1, in the dictionary's enumeration order, with
        /// the key and value pair inside its own sub-message.
        /// </summary>
        private static void Write(Dictionary<string, UserInventoryLineItemDto> a, ProtoWriter b)
        {
            if (a.GetType() != typeof(Dictionary<string, UserInventoryLineItemDto>))
                TypeModel.ThrowUnexpectedSubtype(typeof(Dictionary<string, UserInventoryLineItemDto>), a.GetType());
            foreach (System.Collections.Generic.KeyValuePair<string, UserInventoryLineItemDto> value in a)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, b);
                // Null is passed because a KeyValuePair is a struct and has no object identity for
                // the writer to track.
                var key = ProtoWriter.StartSubItem(null, b);
                Write(value, b);
                ProtoWriter.EndSubItem(key, b);
            }
        }
        /// <summary>
        /// Reads repeated field 1 entries and adds each one to the dictionary, creating the
        /// dictionary on the first entry or at the end if the stream is empty.
        /// </summary>
        private static Dictionary<string, UserInventoryLineItemDto> Read(Dictionary<string, UserInventoryLineItemDto> a, ProtoReader b)
        {
            int c;
            while ((c = b.ReadFieldHeader()) > 0)
            {
                if (c == 1)
                {
                    if (null == a)
                        ProtoReader.NoteObject(a = new Dictionary<string, UserInventoryLineItemDto>(), b);
                    if (null == a)
                        a = new Dictionary<string, UserInventoryLineItemDto>();
                    // Remembers field number 1 so the loop below can take every following entry
                    // with the same number without going back to the outer loop.
                    var key = b.FieldNumber;
                    // For example, headers 1, 1, 2 give two entries here; TryReadFieldHeader then
                    // fails on field 2, which the outer loop reads and skips.
                    do
                    {
                        var t = a;
                        System.Collections.Generic.KeyValuePair<string, UserInventoryLineItemDto> vv = default(System.Collections.Generic.KeyValuePair<string, UserInventoryLineItemDto>);
                        var z = vv;
                        // Each entry starts from a default pair and is read as its own
                        // sub-message.
                        var ff = ProtoReader.StartSubItem(b);
                        var v = Read(z, b);
                        ProtoReader.EndSubItem(ff, b);
                        ((ICollection<KeyValuePair<string, UserInventoryLineItemDto>>)t).Add(v);
                    } while (b.TryReadFieldHeader(key));
                    // Skips the SkipField below, because the entries have already been read.
                    continue;
                }
                // Any field other than 1 is skipped.
                if (null == a)
                    ProtoReader.NoteObject(a = new Dictionary<string, UserInventoryLineItemDto>(), b);
                b.SkipField();
            }
            if (null == a)
                ProtoReader.NoteObject(a = new Dictionary<string, UserInventoryLineItemDto>(), b);
            return a;
        }
        /// <summary>
        /// Writes CommodityKey as field 1 only when it is not null, and always writes Quantity as
        /// field 2, including zero and negative values.
        /// </summary>
        private static void Write(LineItemAdjustmentDto a, ProtoWriter b)
        {
            if (a.GetType() != typeof(LineItemAdjustmentDto))
                TypeModel.ThrowUnexpectedSubtype(typeof(LineItemAdjustmentDto), a.GetType());
            {
                var v = a.CommodityKey;
                if (null != v)
                {
                    ProtoWriter.WriteFieldHeader(1, WireType.String, b);
                    ProtoWriter.WriteString(v, b);
                }
            }
            {
                var v = a.Quantity;
                ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
                // WriteInt32 encodes a negative value as a ten-byte varint, so a negative Quantity
                // is valid but costs more bytes than a small positive one.
                ProtoWriter.WriteInt32(v, b);
            }
        }
        /// <summary>
        /// Field 1 sets CommodityKey and field 2 sets Quantity; with repeated fields the last value
        /// wins.
        /// </summary>
        private static LineItemAdjustmentDto Read(LineItemAdjustmentDto a, ProtoReader b)
        {
            int c;
            while ((c = b.ReadFieldHeader()) > 0)
            {
                if (c == 1)
                {
                    if (null == a)
                        ProtoReader.NoteObject(a = new LineItemAdjustmentDto(), b);
                    var v = b.ReadString();
                    if (null != v)
                        a.CommodityKey = v;
                }
                else if (c == 2)
                {
                    if (null == a)
                        ProtoReader.NoteObject(a = new LineItemAdjustmentDto(), b);
                    var v = b.ReadInt32();
                    a.Quantity = v;
                }
                else
                {
                    if (null == a)
                        ProtoReader.NoteObject(a = new LineItemAdjustmentDto(), b);
                    b.SkipField();
                }
            }
            if (null == a)
                ProtoReader.NoteObject(a = new LineItemAdjustmentDto(), b);
            return a;
        }
        /// <summary>
        /// The request carries a single string field; when the key is null the message body is
        /// empty.
        /// </summary>
        private static void Write(RedemptionTokenRequest a, ProtoWriter b)
        {
            if (a.GetType() != typeof(RedemptionTokenRequest))
                TypeModel.ThrowUnexpectedSubtype(typeof(RedemptionTokenRequest), a.GetType());
            {
                var v = a.RedemptionTokenCommodityKey;
                if (null != v)
                {
                    ProtoWriter.WriteFieldHeader(1, WireType.String, b);
                    ProtoWriter.WriteString(v, b);
                }
            }
        }
        /// <summary>
        /// Reads field 1 into RedemptionTokenCommodityKey and skips every other field.
        /// </summary>
        private static RedemptionTokenRequest Read(RedemptionTokenRequest a, ProtoReader b)
        {
            int c;
            while ((c = b.ReadFieldHeader()) > 0)
            {
                if (c == 1)
                {
                    if (null == a)
                        ProtoReader.NoteObject(a = new RedemptionTokenRequest(), b);
                    var v = b.ReadString();
                    if (null != v)
                        a.RedemptionTokenCommodityKey = v;
                }
                else
                {
                    if (null == a)
                        ProtoReader.NoteObject(a = new RedemptionTokenRequest(), b);
                    b.SkipField();
                }
            }
            if (null == a)
                ProtoReader.NoteObject(a = new RedemptionTokenRequest(), b);
            return a;
        }
        /// <summary>
        /// Each product id is written as its own field 1 entry rather than as one packed block,
        /// followed by Version as field 2 when it is not null.
        /// </summary>
        private static void Write(ProductIdsResponseDto a, ProtoWriter b)
        {
            if (a.GetType() != typeof(ProductIdsResponseDto))
                TypeModel.ThrowUnexpectedSubtype(typeof(ProductIdsResponseDto), a.GetType());
            {
                var v = a.ProductIds;
                if (null != v)
                {
                    // An empty list writes nothing, so on reading it cannot be told apart from a
                    // null list.
                    foreach (var v1 in v)
                    {
                        ProtoWriter.WriteFieldHeader(1, WireType.String, b);
                        ProtoWriter.WriteString(v1, b);
                    }
                }
            }
            {
                var v = a.Version;
                if (null != v)
                {
                    ProtoWriter.WriteFieldHeader(2, WireType.String, b);
                    ProtoWriter.WriteString(v, b);
                }
            }
        }
        /// <summary>
        /// Repeated field 1 entries are appended to ProductIds, and field 2 sets Version.
        /// </summary>
        private static ProductIdsResponseDto Read(ProductIdsResponseDto a, ProtoReader b)
        {
            int c;
            while ((c = b.ReadFieldHeader()) > 0)
            {
                if (c == 1)
                {
                    if (null == a)
                        ProtoReader.NoteObject(a = new ProductIdsResponseDto(), b);
                    // vv keeps the original list reference so the code can tell later whether a
                    // new list was created.
                    var v = a.ProductIds;
                    var vv = v;
                    // A new list is created only when the instance has none; otherwise the
                    // existing list is appended to.
                    if (null == v)
                        v = new System.Collections.Generic.List<string>();
                    // Consecutive field 1 headers are consumed in the do-while below, so one pass
                    // of the outer loop reads a whole run of ids.
                    var key = b.FieldNumber;
                    do
                    {
                        v.Add(b.ReadString());
                    } while (b.TryReadFieldHeader(key));
                    // The property is assigned only when a new list was created; for example, an
                    // existing list ["a"] plus ids "b" and "c" becomes ["a", "b", "c"] in place,
                    // with no assignment.
                    vv = ReferenceEquals(vv, v) ? null : v;
                    if (null != vv)
                        a.ProductIds = vv;
                }
                else if (c == 2)
                {
                    if (null == a)
                        ProtoReader.NoteObject(a = new ProductIdsResponseDto(), b);
                    var v = b.ReadString();
                    if (null != v)
                        a.Version = v;
                }
                else
                {
                    if (null == a)
                        ProtoReader.NoteObject(a = new ProductIdsResponseDto(), b);
                    b.SkipField();
                }
            }
            if (null == a)
                ProtoReader.NoteObject(a = new ProductIdsResponseDto(), b);
            return a;
        }
        /// <summary>
        /// Writes the envelope in the same layout as the InventoryTransactionResponse envelope,
        /// with ProductIdsResponseDto as Data under field 101.
        /// </summary>
        private static void Write(Response<ProductIdsResponseDto> a, ProtoWriter b)
        {
            if (a.GetType() != typeof(Response<ProductIdsResponseDto>))
                TypeModel.ThrowUnexpectedSubtype(typeof(Response<ProductIdsResponseDto>), a.GetType());
            var c = a.Error;
            if (null != c)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, b);
                var key = ProtoWriter.StartSubItem(c, b);
                Write(c, b);
                ProtoWriter.EndSubItem(key, b);
            }
            {
                var v = a.IsSuccess;
                ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
                ProtoWriter.WriteBoolean(v, b);
            }
            var c1 = a.Trace;
            if (null != c1)
            {
                ProtoWriter.WriteFieldHeader(3, WireType.String, b);
                ProtoWriter.WriteString(c1, b);
            }
            // Data is written last, after the envelope's status fields, and is left out entirely
            // when null.
            var c2 = a.Data;
            if (null != c2)
            {
                ProtoWriter.WriteFieldHeader(101, WireType.String, b);
                var key = ProtoWriter.StartSubItem(c2, b);
                Write(c2, b);
                ProtoWriter.EndSubItem(key, b);
            }
        }
    }
}
