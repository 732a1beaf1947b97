/*
 * Converts commodity catalogue, commodity response and purchase request types to and from the
 * protobuf wire format using protobuf-net's ProtoReader and ProtoWriter. There is one static Read
 * or Write overload per type, and the static type of the obj argument picks the overload. Nested
 * values call the overload for their own type between StartSubItem and EndSubItem. So a
 * Response<CommoditiesResponse> carries its CommoditiesResponse at field 101, which in turn
 * carries each BasicCommodityInfo at field 1. Read overloads merge into the object passed in, or
 * build one on the first field, and return a non-null instance even for an empty message. Where a
 * type has both overloads, their field numbers match and must be kept in step.
 */
using System;
using System.Collections.Generic;

namespace Pantheon.Client
{
    public sealed partial class Serializers : ProtoBuf.Meta.TypeModel
    {
        /// <summary>
        /// Decodes a purchase-create request field by field until the reader reports the end of the
        /// current message, assigning each known field as it arrives. Values for a field that
        /// appears more than once overwrite each other, so the last one wins.
        /// </summary>
        private static TorneVik.Common.BasePurchaseCreateRequest Read(TorneVik.Common.BasePurchaseCreateRequest obj, ProtoBuf.ProtoReader reader)
        {
            // Holds the decoded store across the switch. It starts at the enum default and is only
            // assigned from a recognised wire value, since anything else throws before it is used.
            TorneVik.Common.PlatformStore read_Store = default(TorneVik.Common.PlatformStore);
            int num;
            // ReadFieldHeader returns 0 at the end of the message or the enclosing sub-item, which
            // ends the loop. Each positive value is a field number to dispatch on.
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1: // isDebug
                        // The instance is created lazily on the first field of any number.
                        // NoteObject registers it with the reader so reference tracking can
                        // resolve it, which is why the same guard is repeated in every case.
                        if (obj == null) { obj = new TorneVik.Common.BasePurchaseCreateRequest(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                        var isDebug_tmp = reader.ReadBoolean();
                        obj.IsDebug = isDebug_tmp;
                        break;
                    case 2: // userId
                        if (obj == null) { obj = new TorneVik.Common.BasePurchaseCreateRequest(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                        var userId_tmp = reader.ReadInt32();
                        obj.UserId = userId_tmp;
                        break;
                    case 3: // store
                        if (obj == null) { obj = new TorneVik.Common.BasePurchaseCreateRequest(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                        var store_tmp = reader.ReadInt32();
                        // Wire integers map to enum members explicitly rather than by casting. For
                        // example, 2 yields IOS and 5 yields ForcedSource, while 7 reaches
                        // ThrowEnumException and the whole read fails instead of storing an
                        // out-of-range enum.
                        switch (store_tmp)
                        {
                            case 0: read_Store = TorneVik.Common.PlatformStore.None; break;
                            case 1: read_Store = TorneVik.Common.PlatformStore.Android; break;
                            case 2: read_Store = TorneVik.Common.PlatformStore.IOS; break;
                            case 3: read_Store = TorneVik.Common.PlatformStore.Windows; break;
                            case 4: read_Store = TorneVik.Common.PlatformStore.FreecoinBac; break;
                            case 5: read_Store = TorneVik.Common.PlatformStore.ForcedSource; break;
                            default: reader.ThrowEnumException(typeof(TorneVik.Common.PlatformStore), store_tmp); break;
                        }
                        obj.Store = read_Store;
                        break;
                    case 4: // storeUserId
                        if (obj == null) { obj = new TorneVik.Common.BasePurchaseCreateRequest(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                        var storeUserId_tmp = reader.ReadString();
                        // The null check leaves any value already on a passed-in object in place
                        // when no string comes back. The same pattern is used for the receipt data
                        // and signature below.
                        if (storeUserId_tmp != null) obj.StoreUserId = storeUserId_tmp;
                        break;
                    case 5: // storeReceiptData
                        if (obj == null) { obj = new TorneVik.Common.BasePurchaseCreateRequest(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                        var storeReceiptData_tmp = reader.ReadString();
                        if (storeReceiptData_tmp != null) obj.StoreReceiptData = storeReceiptData_tmp;
                        break;
                    case 6: // storeReceiptSignature
                        if (obj == null) { obj = new TorneVik.Common.BasePurchaseCreateRequest(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                        var storeReceiptSignature_tmp = reader.ReadString();
                        if (storeReceiptSignature_tmp != null) obj.StoreReceiptSignature = storeReceiptSignature_tmp;
                        break;
                    case 7: // autoRedeem
                        if (obj == null) { obj = new TorneVik.Common.BasePurchaseCreateRequest(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                        var autoRedeem_tmp = reader.ReadBoolean();
                        obj.AutoRedeem = autoRedeem_tmp;
                        break;
                    default:
                        {
                            if (obj == null) { obj = new TorneVik.Common.BasePurchaseCreateRequest(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                            // Unknown field numbers are skipped rather than rejected, so messages
                            // carrying extra fields still decode. Even then, the object is created
                            // first, so it exists for the final return.
                            reader.SkipField();
                            break;
                        }
                }
            }
            // An empty message with no fields still yields a fresh, registered instance, so
            // callers never receive null from this overload.
            if (obj == null) { obj = new TorneVik.Common.BasePurchaseCreateRequest(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
            return obj;
        }

        /// <summary>
        /// Encodes a BasicCommodityInfo in ascending field order 1 to 10, matching the cases of its
        /// Read overload below.
        /// </summary>
        private static void Write(TorneVik.Common.BasicCommodityInfo obj, ProtoBuf.ProtoWriter writer)
        {
            // Only the exact type is accepted; a derived instance throws rather than being written
            // with fields the schema cannot describe.
            if (((object)obj).GetType() != typeof(TorneVik.Common.BasicCommodityInfo)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(TorneVik.Common.BasicCommodityInfo), ((object)obj).GetType());
            var tmp = obj.CommodityId;
            // Non-nullable values are written unconditionally, so a CommodityId of 0 still
            // produces field 1 with value 0.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(tmp, writer);
            var tmp1 = obj.CommodityName;
            // Null strings are omitted entirely. On reading, the property is then simply not
            // assigned and keeps whatever the new object starts with.
            if (tmp1 != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(tmp1, writer);
            }
            var tmp2 = obj.CommodityMappedType;
            if (tmp2 != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(tmp2, writer);
            }
            var tmp3 = obj.CommodityMappedValue;
            if (tmp3 != null)
            {
                // Nullable ints are written only when they have a value, and GetValueOrDefault
                // after the null check just unwraps it. For example, a CommodityMappedValue of 12
                // becomes field 4 with varint 12, while null writes nothing.
                var tmp4 = tmp3.GetValueOrDefault();
                ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt32(tmp4, writer);
            }
            var tmp5 = obj.CommodityKey;
            if (tmp5 != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(tmp5, writer);
            }
            var tmp6 = obj.CategoryKey;
            if (tmp6 != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(tmp6, writer);
            }
            // IsConsumable is always written, false included, so a reader always sees field 7 from
            // this writer.
            var tmp7 = obj.IsConsumable;
            ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteBoolean(tmp7, writer);
            var tmp8 = obj.Cap;
            if (tmp8 != null)
            {
                var tmp9 = tmp8.GetValueOrDefault();
                ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt32(tmp9, writer);
            }
            var tmp10 = obj.RechargeAmount;
            if (tmp10 != null)
            {
                var tmp12 = tmp10.GetValueOrDefault();
                ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt32(tmp12, writer);
            }
            var tmp13 = obj.RechargeTime;
            if (tmp13 != null)
            {
                var tmp15 = tmp13.GetValueOrDefault();
                // The TimeSpan uses the length-delimited wire type because BclHelpers encodes it
                // as a small nested message. The Read overload decodes it at field 10 with
                // ReadTimeSpan.
                ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.String, writer);
                ProtoBuf.BclHelpers.WriteTimeSpan(tmp15, writer);
            }
        }
        /// <summary>
        /// Mirrors the BasicCommodityInfo writer: it merges fields into obj, or into a new instance
        /// created on the first field, and skips unknown numbers.
        /// </summary>
        private static TorneVik.Common.BasicCommodityInfo Read(TorneVik.Common.BasicCommodityInfo obj, ProtoBuf.ProtoReader reader)
        {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1: // commodityId
                        if (obj == null) { obj = new TorneVik.Common.BasicCommodityInfo(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                        var commodityId_tmp = reader.ReadInt32();
                        obj.CommodityId = commodityId_tmp;
                        break;
                    case 2: // commodityName
                        if (obj == null) { obj = new TorneVik.Common.BasicCommodityInfo(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                        var commodityName_tmp = reader.ReadString();
                        if (commodityName_tmp != null) obj.CommodityName = commodityName_tmp;
                        break;
                    case 3: // commodityMappedType
                        if (obj == null) { obj = new TorneVik.Common.BasicCommodityInfo(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                        var commodityMappedType_tmp = reader.ReadString();
                        if (commodityMappedType_tmp != null) obj.CommodityMappedType = commodityMappedType_tmp;
                        break;
                    case 4: // commodityMappedValue
                        if (obj == null) { obj = new TorneVik.Common.BasicCommodityInfo(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                        var commodityMappedValue_tmp = reader.ReadInt32();
                        // Any field 4 that is present sets the nullable property, including an
                        // explicit 0. Only an absent field leaves it unassigned, which matches the
                        // writer omitting null values.
                        obj.CommodityMappedValue = commodityMappedValue_tmp;
                        break;
                    case 5: // commodityKey
                        if (obj == null) { obj = new TorneVik.Common.BasicCommodityInfo(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                        var commodityKey_tmp = reader.ReadString();
                        if (commodityKey_tmp != null) obj.CommodityKey = commodityKey_tmp;
                        break;
                    case 6: // categoryKey
                        if (obj == null) { obj = new TorneVik.Common.BasicCommodityInfo(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                        var categoryKey_tmp = reader.ReadString();
                        if (categoryKey_tmp != null) obj.CategoryKey = categoryKey_tmp;
                        break;
                    case 7: // isConsumable
                        if (obj == null) { obj = new TorneVik.Common.BasicCommodityInfo(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                        var isConsumable_tmp = reader.ReadBoolean();
                        obj.IsConsumable = isConsumable_tmp;
                        break;
                    case 8: // cap
                        if (obj == null) { obj = new TorneVik.Common.BasicCommodityInfo(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                        var cap_tmp = reader.ReadInt32();
                        obj.Cap = cap_tmp;
                        break;
                    case 9: // rechargeAmount
                        if (obj == null) { obj = new TorneVik.Common.BasicCommodityInfo(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                        var rechargeAmount_tmp = reader.ReadInt32();
                        obj.RechargeAmount = rechargeAmount_tmp;
                        break;
                    case 10: // rechargeTime
                        if (obj == null) { obj = new TorneVik.Common.BasicCommodityInfo(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                        // ReadTimeSpan consumes the nested TimeSpan message for field 10 and
                        // returns the decoded span.
                        var rechargeTime_tmp = ProtoBuf.BclHelpers.ReadTimeSpan(reader);
                        obj.RechargeTime = rechargeTime_tmp;
                        break;
                    default:
                        {
                            if (obj == null) { obj = new TorneVik.Common.BasicCommodityInfo(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                            reader.SkipField();
                            break;
                        }
                }
            }
            if (obj == null) { obj = new TorneVik.Common.BasicCommodityInfo(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
            return obj;
        }

        /// <summary>
        /// Writes each list element as its own field-1 sub-message, as a repeated field. A null
        /// list and an empty list both write nothing, so a reader cannot tell the two apart.
        /// </summary>
        private static void Write(TorneVik.Common.CommoditiesResponse obj, ProtoBuf.ProtoWriter writer)
        {
            if (((object)obj).GetType() != typeof(TorneVik.Common.CommoditiesResponse)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(TorneVik.Common.CommoditiesResponse), ((object)obj).GetType());
            var tmp = obj.Commodities;
            if (tmp != null)
            {
                var tmp2 = tmp;
                foreach (var tmp3 in tmp2)
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                    // StartSubItem returns a token that EndSubItem needs to close the element's
                    // length-prefixed block. Each pair must enclose exactly one nested Write.
                    var tmp4 = ProtoBuf.ProtoWriter.StartSubItem(tmp3, writer);
                    Pantheon.Client.Serializers.Write(tmp3, writer);
                    ProtoBuf.ProtoWriter.EndSubItem(tmp4, writer);
                }
            }
        }
        /// <summary>
        /// Reads the repeated commodity list, appending decoded elements to any list the object
        /// already holds rather than replacing it.
        /// </summary>
        private static TorneVik.Common.CommoditiesResponse Read(TorneVik.Common.CommoditiesResponse obj, ProtoBuf.ProtoReader reader)
        {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1: // commodities
                        if (obj == null) { obj = new TorneVik.Common.CommoditiesResponse(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                        // The original list reference is kept in commodities_tmp2, so that after
                        // reading the code can tell whether a new list was created and must be
                        // attached.
                        var commodities_tmp = obj.Commodities;
                        var commodities_tmp2 = commodities_tmp;
                        if (commodities_tmp == null) commodities_tmp = new global::System.Collections.Generic.List<TorneVik.Common.BasicCommodityInfo>();
                        var commodities_tmp3 = reader.FieldNumber;
                        // The first element's header has already been consumed by the outer loop.
                        // TryReadFieldHeader then consumes the next header only if it has the same
                        // field number. For example, three consecutive field-1 items give three
                        // iterations, each reading a fresh BasicCommodityInfo (null is passed in)
                        // and adding it.
                        do { { TorneVik.Common.BasicCommodityInfo commodities_tmp4; var tmp5 = ProtoBuf.ProtoReader.StartSubItem(reader); commodities_tmp4 = Pantheon.Client.Serializers.Read((TorneVik.Common.BasicCommodityInfo)null, reader); ProtoBuf.ProtoReader.EndSubItem(tmp5, reader); commodities_tmp.Add(commodities_tmp4); } } while (reader.TryReadFieldHeader(commodities_tmp3));
                        // If the list read into is the one already on obj, nothing needs
                        // assigning. Otherwise the newly created list is stored. A later,
                        // non-adjacent field 1 reaches this case again and appends to that stored
                        // list.
                        commodities_tmp2 = ((object)commodities_tmp2 == (object)commodities_tmp ? null : commodities_tmp);
                        if (commodities_tmp2 != null) obj.Commodities = commodities_tmp2;
                        break;
                    default:
                        {
                            if (obj == null) { obj = new TorneVik.Common.CommoditiesResponse(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                            reader.SkipField();
                            break;
                        }
                }
            }
            if (obj == null) { obj = new TorneVik.Common.CommoditiesResponse(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
            return obj;
        }

        /// <summary>
        /// Writes the response envelope: the base Response fields at 1 to 3, reached through a cast
        /// to the non-generic Response, then the payload at field 101.
        /// </summary>
        private static void Write(TorneVik.Common.Response<TorneVik.Common.CommoditiesResponse> obj, ProtoBuf.ProtoWriter writer)
        {
            if (((object)obj).GetType() != typeof(TorneVik.Common.Response<TorneVik.Common.CommoditiesResponse>)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(TorneVik.Common.Response<TorneVik.Common.CommoditiesResponse>), ((object)obj).GetType());
            // Error is nested as a sub-message through the Write overload for its own type, and
            // only when it is non-null.
            var tmp = ((TorneVik.Common.Response)obj).Error;
            if (tmp != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                var tmp2 = ProtoBuf.ProtoWriter.StartSubItem(tmp, writer);
                Pantheon.Client.Serializers.Write(tmp, writer);
                ProtoBuf.ProtoWriter.EndSubItem(tmp2, writer);
            }
            // IsSuccess is always written, so a false result still appears on the wire as field 2.
            var tmp3 = ((TorneVik.Common.Response)obj).IsSuccess;
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteBoolean(tmp3, writer);
            var tmp4 = ((TorneVik.Common.Response)obj).Trace;
            if (tmp4 != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(tmp4, writer);
            }
            var tmp5 = obj.Data;
            if (tmp5 != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(101, ProtoBuf.WireType.String, writer);
                var tmp6 = ProtoBuf.ProtoWriter.StartSubItem(tmp5, writer);
                Pantheon.Client.Serializers.Write(tmp5, writer);
                ProtoBuf.ProtoWriter.EndSubItem(tmp6, writer);
            }
        }
        /// <summary>
        /// Decodes the envelope, merging the nested error and data into the instances obj already
        /// holds when it was passed in non-null.
        /// </summary>
        private static TorneVik.Common.Response<TorneVik.Common.CommoditiesResponse> Read(TorneVik.Common.Response<TorneVik.Common.CommoditiesResponse> obj, ProtoBuf.ProtoReader reader)
        {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1: // error
                        if (obj == null) { obj = new TorneVik.Common.Response<TorneVik.Common.CommoditiesResponse>(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                        // The current Error is handed to its Read overload so nested fields can
                        // merge into it. A non-null result then replaces the property.
                        var error_tmp = ((TorneVik.Common.Response)obj).Error;
                        var tmp = ProtoBuf.ProtoReader.StartSubItem(reader);
                        var error_tmp2 = Pantheon.Client.Serializers.Read(error_tmp, reader);
                        ProtoBuf.ProtoReader.EndSubItem(tmp, reader);
                        var tmp2 = error_tmp2;
                        if (tmp2 != null) ((TorneVik.Common.Response)obj).Error = tmp2;
                        break;
                    case 2: // isSuccess
                        if (obj == null) { obj = new TorneVik.Common.Response<TorneVik.Common.CommoditiesResponse>(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                        var isSuccess_tmp = reader.ReadBoolean();
                        ((TorneVik.Common.Response)obj).IsSuccess = isSuccess_tmp;
                        break;
                    case 3: // trace
                        if (obj == null) { obj = new TorneVik.Common.Response<TorneVik.Common.CommoditiesResponse>(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                        var trace_tmp = reader.ReadString();
                        if (trace_tmp != null) ((TorneVik.Common.Response)obj).Trace = trace_tmp;
                        break;
                    case 101: // data
                        if (obj == null) { obj = new TorneVik.Common.Response<TorneVik.Common.CommoditiesResponse>(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                        // The existing Data is passed to the CommoditiesResponse reader, which
                        // merges into it or builds a new one. Because that reader never returns
                        // null, Data is always set whenever field 101 is present.
                        var data_tmp = obj.Data;
                        var tmp3 = ProtoBuf.ProtoReader.StartSubItem(reader);
                        var data_tmp2 = Pantheon.Client.Serializers.Read(data_tmp, reader);
                        ProtoBuf.ProtoReader.EndSubItem(tmp3, reader);
                        var tmp4 = data_tmp2;
                        if (tmp4 != null) obj.Data = tmp4;
                        break;
                    default:
                        {
                            if (obj == null) { obj = new TorneVik.Common.Response<TorneVik.Common.CommoditiesResponse>(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                            // Unknown envelope fields, including any other numbers between 3 and
                            // 101, are skipped without failing the read.
                            reader.SkipField();
                            break;
                        }
                }
            }
            // An envelope with no fields at all still returns a new, registered instance, with
            // Error and Data left unassigned.
            if (obj == null) { obj = new TorneVik.Common.Response<TorneVik.Common.CommoditiesResponse>(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
            return obj;
        }

        /// <summary>
        /// Encodes a Commodity as fields 1 to 17 in ascending order. Id, CategoryId, IsExternal,
        /// System, Active, Consumable and HardCapped are always written; strings and nullable
        /// values are written only when present.
        /// </summary>
        private static void Write(TorneVik.Common.Commodity obj, ProtoBuf.ProtoWriter writer)
        {
            if (((object)obj).GetType() != typeof(TorneVik.Common.Commodity)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(TorneVik.Common.Commodity), ((object)obj).GetType());
            var tmp = obj.Id;
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(tmp, writer);
            var tmp1 = obj.Name;
            if (tmp1 != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(tmp1, writer);
            }
            var tmp2 = obj.PluralName;
            if (tmp2 != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(tmp2, writer);
            }
            var tmp3 = obj.CategoryId;
            // CategoryId is a plain int and goes out even when 0, unlike the nullable ids further
            // down.
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(tmp3, writer);
            var tmp4 = obj.IsExternal;
            ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteBoolean(tmp4, writer);
            var tmp5 = obj.MappedType;
            if (tmp5 != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(tmp5, writer);
            }
            var tmp6 = obj.MappedValue;
            if (tmp6 != null)
            {
                // Same unwrap pattern as above. A MappedValue of 3 becomes field 7 with varint 3,
                // while null omits field 7.
                var tmp7 = tmp6.GetValueOrDefault();
                ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt32(tmp7, writer);
            }
            var tmp8 = obj.Key;
            if (tmp8 != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(tmp8, writer);
            }
            var tmp9 = obj.Cap;
            if (tmp9 != null)
            {
                var tmp10 = tmp9.GetValueOrDefault();
                ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt32(tmp10, writer);
            }
            var tmp12 = obj.RechargeAmount;
            if (tmp12 != null)
            {
                var tmp13 = tmp12.GetValueOrDefault();
                ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt32(tmp13, writer);
            }
            var tmp15 = obj.RechargeTime;
            if (tmp15 != null)
            {
                // RechargeTime uses field 11 here, not 10 as in BasicCommodityInfo, so the two
                // types' field numbers differ from Cap onward and must not be mixed up.
                var tmp16 = tmp15.GetValueOrDefault();
                ProtoBuf.ProtoWriter.WriteFieldHeader(11, ProtoBuf.WireType.String, writer);
                ProtoBuf.BclHelpers.WriteTimeSpan(tmp16, writer);
            }
            var tmp18 = obj.Metadata;
            if (tmp18 != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(12, ProtoBuf.WireType.String, writer);
                // Metadata is written as a plain string at field 12, with no further structure
                // applied here.
                ProtoBuf.ProtoWriter.WriteString(tmp18, writer);
            }
            var tmp19 = obj.System;
            ProtoBuf.ProtoWriter.WriteFieldHeader(13, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteBoolean(tmp19, writer);
            var tmp20 = obj.Active;
            ProtoBuf.ProtoWriter.WriteFieldHeader(14, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteBoolean(tmp20, writer);
            var tmp21 = obj.Consumable;
            ProtoBuf.ProtoWriter.WriteFieldHeader(15, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteBoolean(tmp21, writer);
            var tmp22 = obj.CapIncreaseCommodityId;
            if (tmp22 != null)
            {
                // CapIncreaseCommodityId is written only when set. A null value omits field 16
                // entirely rather than writing 0.
                var tmp23 = tmp22.GetValueOrDefault();
                ProtoBuf.ProtoWriter.WriteFieldHeader(16, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt32(tmp23, writer);
            }
            var tmp24 = obj.HardCapped;
            // HardCapped ends the message at field 17 and, as a bool, is always emitted.
            ProtoBuf.ProtoWriter.WriteFieldHeader(17, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteBoolean(tmp24, writer);
        }
    }
}
