/*
 * Encodes and decodes the commodity catalogue response to and from protocol buffer wire format,
 * using protobuf-net writer and reader calls with one Write and one Read overload per type. The
 * outer Write for the wrapped response puts the error, success flag, trace and payload on the
 * wire. It then descends through the response's two dictionaries and optional sale into per-item
 * writers such as the one for each commodity entry. The Read methods mirror this: each loops over
 * field headers, creates its object on the first field and registers it with the reader. Nested
 * values are bracketed by StartSubItem and EndSubItem tokens, which must be ended in the order
 * they were started.
 */
namespace Pantheon.Client
{
    using System;
    using System.Collections.Generic;
    using ProtoBuf;
    using ProtoBuf.Meta;
    using TorneVik.Common;

    public sealed partial class Serializers : ProtoBuf.Meta.TypeModel
    {
        /// <summary>
        /// Writes one commodity entry field by field in ascending field-number order. Nullable
        /// values and strings are emitted only when non-null, so a missing field on the wire means
        /// null, while plain ints and bools are written even when they are zero or false. For
        /// example, an entry with MappedValue null, Name "Gold", Quantity 0 and ItemType Consumable
        /// produces no field 1, field 10 holding "Gold", field 11 holding varint 0 and field 24
        /// holding varint 2.
        /// </summary>
        static void Write(CommodityInfoDto obj, ProtoBuf.ProtoWriter writer)
        {
            // Only the exact type is accepted; a derived instance throws here, because its extra
            // members would have no field numbers in this layout.
            if (obj.GetType() != typeof(CommodityInfoDto)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(CommodityInfoDto), obj.GetType());
            if (obj.MappedValue != null)
            {
                // The null check above guarantees a value is present, so GetValueOrDefault returns
                // the real value and never substitutes zero.
                ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
                ProtoWriter.WriteInt32(obj.MappedValue.GetValueOrDefault(), writer);
            }
            if (obj.MappedType != null)
            {
                ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
                ProtoWriter.WriteString(obj.MappedType, writer);
            }
            ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
            ProtoWriter.WriteInt32(obj.PriceCategoryId, writer);
            ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
            ProtoWriter.WriteInt32(obj.CommodityPriceId, writer);
            ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
            ProtoWriter.WriteInt32(obj.CommodityId, writer);
            if (obj.CommodityKey != null)
            {
                ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.String, writer);
                ProtoWriter.WriteString(obj.CommodityKey, writer);
            }
            if (obj.CategoryKey != null)
            {
                ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.String, writer);
                ProtoWriter.WriteString(obj.CategoryKey, writer);
            }
            ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Variant, writer);
            ProtoWriter.WriteInt32(obj.CommodityCategoryId, writer);
            if (obj.CommodityCategoryName != null)
            {
                ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.String, writer);
                ProtoWriter.WriteString(obj.CommodityCategoryName, writer);
            }
            if (obj.Name != null)
            {
                ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.String, writer);
                ProtoWriter.WriteString(obj.Name, writer);
            }
            ProtoWriter.WriteFieldHeader(11, ProtoBuf.WireType.Variant, writer);
            ProtoWriter.WriteInt32(obj.Quantity, writer);
            ProtoWriter.WriteFieldHeader(12, ProtoBuf.WireType.Variant, writer);
            ProtoWriter.WriteInt32(obj.SortOrder, writer);
            ProtoWriter.WriteFieldHeader(13, ProtoBuf.WireType.Variant, writer);
            ProtoWriter.WriteInt32(obj.DenominationCommodityId, writer);
            if (obj.DenominationCommodityName != null)
            {
                ProtoWriter.WriteFieldHeader(14, ProtoBuf.WireType.String, writer);
                ProtoWriter.WriteString(obj.DenominationCommodityName, writer);
            }
            if (obj.DenominationCommodityKey != null)
            {
                ProtoWriter.WriteFieldHeader(15, ProtoBuf.WireType.String, writer);
                ProtoWriter.WriteString(obj.DenominationCommodityKey, writer);
            }
            if (obj.DenominationCommodityCategoryKey != null)
            {
                ProtoWriter.WriteFieldHeader(16, ProtoBuf.WireType.String, writer);
                ProtoWriter.WriteString(obj.DenominationCommodityCategoryKey, writer);
            }
            ProtoWriter.WriteFieldHeader(17, ProtoBuf.WireType.String, writer);
            // Price is a decimal, which has no native protobuf scalar, so BclHelpers writes it as
            // a length-delimited nested value; that is why the header uses WireType.String rather
            // than Variant.
            BclHelpers.WriteDecimal(obj.Price, writer);
            if (obj.IAPSku != null)
            {
                ProtoWriter.WriteFieldHeader(18, ProtoBuf.WireType.String, writer);
                ProtoWriter.WriteString(obj.IAPSku, writer);
            }
            if (obj.ABVariantId != null)
            {
                ProtoWriter.WriteFieldHeader(19, ProtoBuf.WireType.Variant, writer);
                ProtoWriter.WriteInt32(obj.ABVariantId.GetValueOrDefault(), writer);
            }
            if (obj.BannerType != null)
            {
                ProtoWriter.WriteFieldHeader(20, ProtoBuf.WireType.Variant, writer);
                ProtoWriter.WriteInt32(obj.BannerType.GetValueOrDefault(), writer);
            }
            if (obj.BannerText != null)
            {
                ProtoWriter.WriteFieldHeader(21, ProtoBuf.WireType.String, writer);
                ProtoWriter.WriteString(obj.BannerText, writer);
            }
            ProtoWriter.WriteFieldHeader(22, ProtoBuf.WireType.Variant, writer);
            ProtoWriter.WriteBoolean(obj.IsOnSale, writer);
            if (obj.Subtitle != null)
            {
                ProtoWriter.WriteFieldHeader(23, ProtoBuf.WireType.String, writer);
                ProtoWriter.WriteString(obj.Subtitle, writer);
            }
            // The enum goes out as fixed wire numbers rather than its CLR value: Banner becomes 0
            // and Consumable becomes 2. Any other member throws, so a new member needs a new case
            // here, in the standalone enum writer and in both readers.
            ProtoWriter.WriteFieldHeader(24, ProtoBuf.WireType.Variant, writer);
            switch (obj.ItemType)
            {
                case CommodityItemType.Banner: ProtoWriter.WriteInt32((Int32)0, writer); break;
                case CommodityItemType.Consumable: ProtoWriter.WriteInt32((Int32)2, writer); break;
                default: ProtoWriter.ThrowEnumException(writer, obj.ItemType); break;
            }
            // Field numbers 25 and 29 are not written by this method; an incoming stream that
            // carries them falls into the reader's default branch and is skipped.
            if (obj.Cap != null)
            {
                ProtoWriter.WriteFieldHeader(26, ProtoBuf.WireType.Variant, writer);
                ProtoWriter.WriteInt32(obj.Cap.GetValueOrDefault(), writer);
            }
            if (obj.RechargeAmount != null)
            {
                ProtoWriter.WriteFieldHeader(27, ProtoBuf.WireType.Variant, writer);
                ProtoWriter.WriteInt32(obj.RechargeAmount.GetValueOrDefault(), writer);
            }
            if (obj.RechargeTime != null)
            {
                ProtoWriter.WriteFieldHeader(28, ProtoBuf.WireType.String, writer);
                // TimeSpan is likewise written by BclHelpers as a nested length-delimited value,
                // which matches the String wire type in the header.
                BclHelpers.WriteTimeSpan(obj.RechargeTime.GetValueOrDefault(), writer);
            }
            ProtoWriter.WriteFieldHeader(30, ProtoBuf.WireType.Variant, writer);
            ProtoWriter.WriteBoolean(obj.IsConsumable, writer);
            if (obj.MaxPurchasesPerUser != null)
            {
                ProtoWriter.WriteFieldHeader(31, ProtoBuf.WireType.Variant, writer);
                ProtoWriter.WriteInt32(obj.MaxPurchasesPerUser.GetValueOrDefault(), writer);
            }
        }
        /// <summary>
        /// Fills obj, or a new entry when obj is null, from fields until ReadFieldHeader returns 0
        /// at the end of the current message or sub-item. Fields may arrive in any order, and a
        /// field seen twice overwrites the earlier value. Fields absent from the stream leave
        /// whatever obj already held, so a caller can merge into an existing instance.
        /// </summary>
        static CommodityInfoDto Read(CommodityInfoDto obj, ProtoBuf.ProtoReader reader)
        {
            Int32 field;
            CommodityItemType fieldValue;
            while ((field = reader.ReadFieldHeader()) > 0) switch (field)
            {
                case 1:
                    // The object is created only when the first field arrives and is passed to
                    // NoteObject straight away, which registers it with the reader before its
                    // members are filled; every branch repeats this two-step.
                    if (obj == null) ProtoReader.NoteObject(obj = new CommodityInfoDto(), reader);
                    obj.MappedValue = reader.ReadInt32();
                    break;
                case 2:
                    if (obj == null) ProtoReader.NoteObject(obj = new CommodityInfoDto(), reader);
                    // A null string from the reader leaves the current value untouched rather than
                    // clearing it.
                    string str0 = reader.ReadString(); if (str0 != null) obj.MappedType = str0;
                    break;
                case 3:
                    if (obj == null) ProtoReader.NoteObject(obj = new CommodityInfoDto(), reader);
                    obj.PriceCategoryId = reader.ReadInt32();
                    break;
                case 4:
                    if (obj == null) ProtoReader.NoteObject(obj = new CommodityInfoDto(), reader);
                    obj.CommodityPriceId = reader.ReadInt32();
                    break;
                case 5:
                    if (obj == null) ProtoReader.NoteObject(obj = new CommodityInfoDto(), reader);
                    obj.CommodityId = reader.ReadInt32();
                    break;
                case 6:
                    if (obj == null) ProtoReader.NoteObject(obj = new CommodityInfoDto(), reader);
                    string str6 = reader.ReadString(); if (str6 != null) obj.CommodityKey = str6;
                    break;
                case 7:
                    if (obj == null) ProtoReader.NoteObject(obj = new CommodityInfoDto(), reader);
                    string str7 = reader.ReadString(); if (str7 != null) obj.CategoryKey = str7;
                    break;
                case 8:
                    if (obj == null) ProtoReader.NoteObject(obj = new CommodityInfoDto(), reader);
                    obj.CommodityCategoryId = reader.ReadInt32();
                    break;
                case 9:
                    if (obj == null) ProtoReader.NoteObject(obj = new CommodityInfoDto(), reader);
                    string str9 = reader.ReadString(); if (str9 != null) obj.CommodityCategoryName = str9;
                    break;
                case 10:
                    if (obj == null) ProtoReader.NoteObject(obj = new CommodityInfoDto(), reader);
                    string str10 = reader.ReadString(); if (str10 != null) obj.Name = str10;
                    break;
                case 11:
                    if (obj == null) ProtoReader.NoteObject(obj = new CommodityInfoDto(), reader);
                    obj.Quantity = reader.ReadInt32();
                    break;
                case 12:
                    if (obj == null) ProtoReader.NoteObject(obj = new CommodityInfoDto(), reader);
                    obj.SortOrder = reader.ReadInt32();
                    break;
                case 13:
                    if (obj == null) ProtoReader.NoteObject(obj = new CommodityInfoDto(), reader);
                    obj.DenominationCommodityId = reader.ReadInt32();
                    break;
                case 14:
                    if (obj == null) ProtoReader.NoteObject(obj = new CommodityInfoDto(), reader);
                    string str14 = reader.ReadString(); if (str14 != null) obj.DenominationCommodityName = str14;
                    break;
                case 15:
                    if (obj == null) ProtoReader.NoteObject(obj = new CommodityInfoDto(), reader);
                    string str15 = reader.ReadString(); if (str15 != null) obj.DenominationCommodityKey = str15;
                    break;
                case 16:
                    if (obj == null) ProtoReader.NoteObject(obj = new CommodityInfoDto(), reader);
                    string str16 = reader.ReadString(); if (str16 != null) obj.DenominationCommodityCategoryKey = str16;
                    break;
                case 17:
                    if (obj == null) ProtoReader.NoteObject(obj = new CommodityInfoDto(), reader);
                    // Decoded by BclHelpers from the nested decimal the writer produced for field
                    // 17.
                    obj.Price = BclHelpers.ReadDecimal(reader);
                    break;
                case 18:
                    if (obj == null) ProtoReader.NoteObject(obj = new CommodityInfoDto(), reader);
                    string str18 = reader.ReadString(); if (str18 != null) obj.IAPSku = str18;
                    break;
                case 19:
                    if (obj == null) ProtoReader.NoteObject(obj = new CommodityInfoDto(), reader);
                    obj.ABVariantId = reader.ReadInt32();
                    break;
                case 20:
                    if (obj == null) ProtoReader.NoteObject(obj = new CommodityInfoDto(), reader);
                    obj.BannerType = reader.ReadInt32();
                    break;
                case 21:
                    if (obj == null) ProtoReader.NoteObject(obj = new CommodityInfoDto(), reader);
                    string str21 = reader.ReadString(); if (str21 != null) obj.BannerText = str21;
                    break;
                case 22:
                    if (obj == null) ProtoReader.NoteObject(obj = new CommodityInfoDto(), reader);
                    obj.IsOnSale = reader.ReadBoolean();
                    break;
                case 23:
                    if (obj == null) ProtoReader.NoteObject(obj = new CommodityInfoDto(), reader);
                    string str23 = reader.ReadString(); if (str23 != null) obj.Subtitle = str23;
                    break;
                case 24:
                    if (obj == null) ProtoReader.NoteObject(obj = new CommodityInfoDto(), reader);
                    // Reverses the writer's mapping: 0 gives Banner, 2 gives Consumable, and any
                    // other number, such as 1, throws. The default assignment after the throw call
                    // only satisfies definite assignment for fieldValue.
                    Int32 itemTypeValue = reader.ReadInt32();
                    switch (itemTypeValue)
                    {
                        case (Int32)0: fieldValue = CommodityItemType.Banner; break;
                        case (Int32)2: fieldValue = CommodityItemType.Consumable; break;
                        default: reader.ThrowEnumException(typeof(CommodityItemType), itemTypeValue); fieldValue = default(CommodityItemType); break;
                    }
                    obj.ItemType = fieldValue;
                    break;
                case 26:
                    if (obj == null) ProtoReader.NoteObject(obj = new CommodityInfoDto(), reader);
                    obj.Cap = reader.ReadInt32();
                    break;
                case 27:
                    if (obj == null) ProtoReader.NoteObject(obj = new CommodityInfoDto(), reader);
                    obj.RechargeAmount = reader.ReadInt32();
                    break;
                case 28:
                    if (obj == null) ProtoReader.NoteObject(obj = new CommodityInfoDto(), reader);
                    obj.RechargeTime = BclHelpers.ReadTimeSpan(reader);
                    break;
                case 30:
                    if (obj == null) ProtoReader.NoteObject(obj = new CommodityInfoDto(), reader);
                    obj.IsConsumable = reader.ReadBoolean();
                    break;
                case 31:
                    if (obj == null) ProtoReader.NoteObject(obj = new CommodityInfoDto(), reader);
                    obj.MaxPurchasesPerUser = reader.ReadInt32();
                    break;
                default:
                    if (obj == null) ProtoReader.NoteObject(obj = new CommodityInfoDto(), reader);
                    // Unknown field numbers, including 25 and 29, are consumed and discarded, so
                    // the fields after them still line up.
                    reader.SkipField();
                    break;
            }
            // An empty message yields a fresh default entry rather than null.
            if (obj == null) ProtoReader.NoteObject(obj = new CommodityInfoDto(), reader);
            return obj;
        }
        /// <summary>
        /// Writes the enum as field 1 using the same 0/2 mapping as the commodity entry, and throws
        /// for any other member.
        /// </summary>
        static void Write(CommodityItemType obj, ProtoBuf.ProtoWriter writer)
        {
            ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
            switch (obj)
            {
                case CommodityItemType.Banner: ProtoWriter.WriteInt32((Int32)0, writer); break;
                case CommodityItemType.Consumable: ProtoWriter.WriteInt32((Int32)2, writer); break;
                default: ProtoWriter.ThrowEnumException(writer, obj); break;
            }
        }
        /// <summary>
        /// Reads a single int32 from the reader's current position without reading a field header,
        /// maps it with the same 0/2 table, and ignores the obj argument.
        /// </summary>
        static CommodityItemType Read(CommodityItemType obj, ProtoBuf.ProtoReader reader)
        {
            CommodityItemType fieldValue;
            Int32 value = reader.ReadInt32();
            switch (value)
            {
                case (Int32)0: fieldValue = CommodityItemType.Banner; break;
                case (Int32)2: fieldValue = CommodityItemType.Consumable; break;
                default: reader.ThrowEnumException(typeof(CommodityItemType), value); fieldValue = default(CommodityItemType); break;
            }
            return fieldValue;
        }
        /// <summary>
        /// Writes the response body. Each dictionary entry becomes its own length-delimited record
        /// under the dictionary's field number, so a PriceCategories holding keys 1 and 5 produces
        /// two consecutive field-1 records, each passed to the key/value pair writer. A null or
        /// empty dictionary writes nothing.
        /// </summary>
        static void Write(CommodityListAllResponse obj, ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(CommodityListAllResponse)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(CommodityListAllResponse), obj.GetType());
            if (obj.PriceCategories != null)
            {
                foreach (var item in obj.PriceCategories)
                {
                    ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                    // The pair is a value type with no identity to track, so StartSubItem receives
                    // null instead of the instance. The returned token must be handed to
                    // EndSubItem after the nested write so that the record's length is completed.
                    var tok = ProtoWriter.StartSubItem(null, writer);
                    Write(item, writer);
                    ProtoWriter.EndSubItem(tok, writer);
                }
            }
            if (obj.ActiveSale != null)
            {
                ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
                // Unlike the pairs, the sale object itself is passed to StartSubItem, so the
                // writer can track that instance while it is being nested.
                var saleTok = ProtoWriter.StartSubItem(obj.ActiveSale, writer);
                Write(obj.ActiveSale, writer);
                ProtoWriter.EndSubItem(saleTok, writer);
            }
            if (obj.UserPurchaseCounts != null)
            {
                foreach (var item1 in obj.UserPurchaseCounts)
                {
                    ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
                    var tok = ProtoWriter.StartSubItem(null, writer);
                    Write(item1, writer);
                    ProtoWriter.EndSubItem(tok, writer);
                }
            }
        }
        /// <summary>
        /// Reads the response body, merging into obj when one is given. Each dictionary is reused
        /// if it is already present and created otherwise, and it keeps receiving entries across
        /// repeated fields.
        /// </summary>
        static CommodityListAllResponse Read(CommodityListAllResponse obj, ProtoBuf.ProtoReader reader)
        {
            Int32 field;
            while ((field = reader.ReadFieldHeader()) > 0) switch (field)
            {
                case 1:
                    if (obj == null) ProtoReader.NoteObject(obj = new CommodityListAllResponse(), reader);
                    var dict = obj.PriceCategories ?? new Dictionary<Int32, System.Collections.Generic.List<TorneVik.Common.CommodityInfoDto>>();
                    // TryReadFieldHeader consumes the next header only when it carries this same
                    // number, so the do/while drains a run of consecutive map entries in one pass.
                    // A later entry with the same number that arrives after other fields re-enters
                    // this case and is added to the same dictionary.
                    Int32 newFieldNumber = reader.FieldNumber;
                    do
                    {
                        // Each entry is a nested message, read by the pair reader between its own
                        // start and end tokens and then added through ICollection.Add. For a
                        // Dictionary created here, a key that appears twice throws
                        // ArgumentException instead of replacing the first value.
                        var tok = ProtoReader.StartSubItem(reader);
                        var pair = Read(default(KeyValuePair<Int32, System.Collections.Generic.List<TorneVik.Common.CommodityInfoDto>>), reader);
                        ProtoReader.EndSubItem(tok, reader);
                        ((ICollection<KeyValuePair<Int32, System.Collections.Generic.List<TorneVik.Common.CommodityInfoDto>>>)dict).Add(pair);
                    }
                    while (reader.TryReadFieldHeader(newFieldNumber));
                    // The property is assigned only when a new dictionary was created; when
                    // entries were merged into the existing one, the setter is not called.
                    if (dict != obj.PriceCategories) obj.PriceCategories = dict;
                    break;
                case 2:
                    if (obj == null) ProtoReader.NoteObject(obj = new CommodityListAllResponse(), reader);
                    var saleTok = ProtoReader.StartSubItem(reader);
                    // The current ActiveSale is passed in so its reader can merge into it, and the
                    // property is replaced only when a non-null result comes back.
                    var sale = Read(obj.ActiveSale, reader);
                    ProtoReader.EndSubItem(saleTok, reader);
                    if (sale != null) obj.ActiveSale = sale;
                    break;
                case 3:
                    if (obj == null) ProtoReader.NoteObject(obj = new CommodityListAllResponse(), reader);
                    // Uses the same run-draining pattern as field 1, for the purchase-count map
                    // whose keys and values are both int32.
                    var dict1 = obj.UserPurchaseCounts ?? new Dictionary<Int32, Int32>();
                    Int32 newFieldNumber1 = reader.FieldNumber;
                    do
                    {
                        var tok1 = ProtoReader.StartSubItem(reader);
                        var pair1 = Read(default(KeyValuePair<Int32, Int32>), reader);
                        ProtoReader.EndSubItem(tok1, reader);
                        ((ICollection<KeyValuePair<Int32, Int32>>)dict1).Add(pair1);
                    }
                    while (reader.TryReadFieldHeader(newFieldNumber1));
                    if (dict1 != obj.UserPurchaseCounts) obj.UserPurchaseCounts = dict1;
                    break;
                default:
                    if (obj == null) ProtoReader.NoteObject(obj = new CommodityListAllResponse(), reader);
                    reader.SkipField();
                    break;
            }
            // As with the entry reader, an empty body yields an empty response object, with both
            // dictionaries and the sale left null.
            if (obj == null) ProtoReader.NoteObject(obj = new CommodityListAllResponse(), reader);
            return obj;
        }
        /// <summary>
        /// Writes the envelope around the response. IsSuccess is written on every call, even when
        /// false, while Error, Trace and Data are written only when non-null. The payload uses
        /// field 101, which is separate from the envelope's own fields 1 to 3.
        /// </summary>
        static void Write(Response<CommodityListAllResponse> obj, ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(Response<CommodityListAllResponse>)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Response<CommodityListAllResponse>), obj.GetType());
            if (obj.Error != null)
            {
                ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                // Error is nested as a length-delimited sub-message and bracketed by a token, like
                // the other nested values.
                var tok = ProtoWriter.StartSubItem(obj.Error, writer);
                Write(obj.Error, writer);
                ProtoWriter.EndSubItem(tok, writer);
            }
            ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
            ProtoWriter.WriteBoolean(obj.IsSuccess, writer);
            if (obj.Trace != null)
            {
                ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
                ProtoWriter.WriteString(obj.Trace, writer);
            }
            if (obj.Data != null)
            {
                ProtoWriter.WriteFieldHeader(101, ProtoBuf.WireType.String, writer);
                // The payload object is passed to StartSubItem and then written by the
                // response-body writer, so its dictionaries and sale end up inside this single
                // length-delimited field-101 record.
                var dataTok = ProtoWriter.StartSubItem(obj.Data, writer);
                Write(obj.Data, writer);
                ProtoWriter.EndSubItem(dataTok, writer);
            }
        }
    }
}
