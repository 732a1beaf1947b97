/*
 * Converts commodity, inventory and in-app-purchase response objects to and from the protobuf wire
 * format, with private static Write and Read overloads on the partial Serializers type model. C#
 * overload resolution on the declared parameter type picks which overload handles each nested
 * value, so a Write for a response calls the Write for its element type, and a Read calls the
 * matching Read. Nested messages are bracketed by StartSubItem and EndSubItem on the shared writer
 * or reader, which handle the length prefix around each nested body. The writer or reader passed
 * in is the only state the methods share. Every Read loops over field headers until the current
 * message or sub-item ends, and returns a non-null instance.
 */
namespace Pantheon.Client
{
    using global::System;
    using global::System.Collections.Generic;
    using global::ProtoBuf;
    using global::ProtoBuf.Meta;

    public sealed partial class Serializers : TypeModel
    {
                /// <summary>
                /// Fills a Response wrapper around CommodityListAllResponse, creating it on the
                /// first field if the caller passed null. Error (1) and Data (101) are nested
                /// messages, IsSuccess (2) is a varint boolean and Trace (3) is a string.
                /// </summary>
                private static global::TorneVik.Common.Response<global::TorneVik.Common.CommodityListAllResponse> Read(global::TorneVik.Common.Response<global::TorneVik.Common.CommodityListAllResponse> instance, ProtoReader source)
        {
            int fieldNumber;
            // ReadFieldHeader returns 0 when the current message or sub-item has no more bytes,
            // which ends the loop. Each pass handles exactly one field.
            while((fieldNumber = source.ReadFieldHeader()) > 0)
            {
                switch(fieldNumber)
                {
                    case 1:
                        // The instance is created lazily in every case and registered with
                        // NoteObject before any property is set, so the reader knows about the
                        // object before its fields are filled in.
                        if(instance == null) ProtoReader.NoteObject(instance = new global::TorneVik.Common.Response<global::TorneVik.Common.CommodityListAllResponse>(), source);
                        {
                            // The existing Error object is handed to the nested Read, so a second
                            // occurrence of field 1 fills in the same object rather than replacing
                            // it.
                            var val = instance.Error;
                            // StartSubItem reads the length prefix and limits the nested Read to
                            // that many bytes. EndSubItem must follow with the same token to
                            // restore the outer limit, or the outer loop would read past or short
                            // of the sub-message.
                            var tok = ProtoReader.StartSubItem(source);
                            val = (Read(val, source));
                            ProtoReader.EndSubItem(tok, source);
                            // Only a non-null result replaces the property, so a value already
                            // present survives if the nested Read yields nothing.
                            if (val != null) instance.Error = val;
                        }
                        break;
                    case 2:
                        if(instance == null) ProtoReader.NoteObject(instance = new global::TorneVik.Common.Response<global::TorneVik.Common.CommodityListAllResponse>(), source);
                        {
                            // A varint 0 or 1. Unlike the reference fields there is no null check,
                            // so the last occurrence wins.
                            var val = source.ReadBoolean();
                            instance.IsSuccess = val;
                        }
                        break;
                    case 3:
                        if(instance == null) ProtoReader.NoteObject(instance = new global::TorneVik.Common.Response<global::TorneVik.Common.CommodityListAllResponse>(), source);
                        {
                            var val = source.ReadString();
                            if (val != null) instance.Trace = val;
                        }
                        break;
                    case 101:
                        if(instance == null) ProtoReader.NoteObject(instance = new global::TorneVik.Common.Response<global::TorneVik.Common.CommodityListAllResponse>(), source);
                        {
                            // Data is read the same way as Error, merging into any existing
                            // payload object. On the wire its tag is (101 << 3) | 2 = 810, which
                            // takes two varint bytes, 0xAA 0x06.
                            var val = instance.Data;
                            var tok = ProtoReader.StartSubItem(source);
                            val = (Read(val, source));
                            ProtoReader.EndSubItem(tok, source);
                            if (val != null) instance.Data = val;
                        }
                        break;
                    default:
                        // An unknown field still forces the instance into existence, so a message
                        // with only unknown fields yields an empty object, not null.
                        if(instance == null) ProtoReader.NoteObject(instance = new global::TorneVik.Common.Response<global::TorneVik.Common.CommodityListAllResponse>(), source);
                        // SkipField discards the payload according to its wire type, so fields
                        // added by a newer sender do not break this reader.
                        source.SkipField();
                        break;
                }
            }
            // This covers an empty message: with no fields at all the loop never runs, and this
            // line still supplies a default instance.
            if(instance == null) ProtoReader.NoteObject(instance = new global::TorneVik.Common.Response<global::TorneVik.Common.CommodityListAllResponse>(), source);
            return instance;
        }
        /// <summary>
        /// Writes Commodities as repeated field 1, ActiveSale as field 2 and UserPurchaseCounts as
        /// repeated map entries in field 3. Null members are omitted entirely.
        /// </summary>
        private static void Write(global::TorneVik.Common.CommodityListResponse instance, ProtoBuf.ProtoWriter dest)
        {
            // Only the exact declared type is accepted. An instance of a derived type is passed to
            // ThrowUnexpectedSubtype instead of being written with the base layout.
            if ((((object)instance).GetType() != typeof(global::TorneVik.Common.CommodityListResponse))) ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.CommodityListResponse), ((object)instance).GetType());
            if(instance.Commodities != null)
            {
                var tmp = instance.Commodities;
                // Each element gets its own field-1 header and length-delimited body. For two
                // commodities the output is 0x0A, length, body, then 0x0A, length, body, with no
                // surrounding list marker.
                foreach(var subItem in (IList<global::TorneVik.Common.CommodityInfoDto>)tmp)
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
                    // The element is passed to StartSubItem along with the writer. The returned
                    // token must go back to EndSubItem after the nested Write so the body length
                    // can be settled.
                    SubItemToken tok = ProtoBuf.ProtoWriter.StartSubItem(subItem, dest);
                    Write(subItem, dest);
                    ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
                }
            }
            // ActiveSale is written only when set. A null sale leaves no trace on the wire, and
            // the reader then keeps whatever the instance already held.
            if(instance.ActiveSale != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
                SubItemToken tok = ProtoBuf.ProtoWriter.StartSubItem(instance.ActiveSale, dest);
                Write(instance.ActiveSale, dest);
                ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
            }
            if(instance.UserPurchaseCounts != null)
            {
                var tmp = instance.UserPurchaseCounts;
                // Each key/value pair becomes its own field-3 entry, written as a nested message
                // by the KeyValuePair Write overload.
                foreach(var subItem in (Dictionary<int, int>)tmp)
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, dest);
                    // No object is handed to StartSubItem for a map entry, unlike the
                    // reference-type elements above, because the entry is a pair value rather than
                    // an object.
                    SubItemToken tok = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
                    Write(subItem, dest);
                    ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
                }
            }
        }
        /// <summary>
        /// Rebuilds a CommodityListResponse, appending repeated commodities and map entries to any
        /// collections the instance already holds.
        /// </summary>
        private static global::TorneVik.Common.CommodityListResponse Read(global::TorneVik.Common.CommodityListResponse instance, ProtoReader source)
        {
            int fieldNumber;
            while((fieldNumber = source.ReadFieldHeader()) > 0)
            {
                switch(fieldNumber)
                {
                    case 1:
                        if(instance == null) ProtoReader.NoteObject(instance = new global::TorneVik.Common.CommodityListResponse(), source);
                        {
                            // The current list is kept in tmpItems so the code can tell afterwards
                            // whether a new list had to be created.
                            var val = instance.Commodities;
                            var tmpItems = val;
                            // A new list is created only when the property is null. Otherwise
                            // incoming items are appended to the existing list, not substituted
                            // for it.
                            if(val == null) val = new List<global::TorneVik.Common.CommodityInfoDto>();
                            // FieldNumber is the field whose header was just read (1 here).
                            // TryReadFieldHeader uses it to keep consuming entries only while the
                            // next header has that same number.
                            int lastField = source.FieldNumber;
                            // Runs once for the header already read, then again for each directly
                            // following field-1 header. Three consecutive commodities are read in
                            // one pass of this case, and a later non-adjacent one re-enters the
                            // case and appends to the same list.
                            do {
                                { SubItemToken tok = ProtoReader.StartSubItem(source); val.Add(Read((global::TorneVik.Common.CommodityInfoDto)null, source)); ProtoReader.EndSubItem(tok, source); }
                            } while (source.TryReadFieldHeader(lastField));
                            // The property is assigned only when a new list was created above. A
                            // list that already existed was filled in place and needs no
                            // assignment.
                            if ((tmpItems != val)) instance.Commodities = (tmpItems == val ? null : val);
                        }
                        break;
                    case 2:
                        if(instance == null) ProtoReader.NoteObject(instance = new global::TorneVik.Common.CommodityListResponse(), source);
                        {
                            // ActiveSale is merged like any nested message: the existing object,
                            // if any, is passed down and filled in.
                            var val = instance.ActiveSale;
                            var tok = ProtoReader.StartSubItem(source);
                            val = (Read(val, source));
                            ProtoReader.EndSubItem(tok, source);
                            if (val != null) instance.ActiveSale = val;
                        }
                        break;
                    case 3:
                        if(instance == null) ProtoReader.NoteObject(instance = new global::TorneVik.Common.CommodityListResponse(), source);
                        {
                            // Map entries are read like the repeated fields, but each entry is a
                            // pair added through the ICollection interface of the dictionary.
                            var val = instance.UserPurchaseCounts;
                            var tmpItems = val;
                            // A new dictionary is made only when none exists. Adding through
                            // ICollection means a key already in the dictionary makes the Add fail
                            // rather than overwrite.
                            if(val == null) val = new Dictionary<int, int>();
                            int lastField = source.FieldNumber;
                            do {
                                { SubItemToken tok = ProtoReader.StartSubItem(source); ((ICollection<KeyValuePair<int, int>>)val).Add(Read(default(KeyValuePair<int, int>), source)); ProtoReader.EndSubItem(tok, source); }
                            } while (source.TryReadFieldHeader(lastField));
                            if ((tmpItems != val)) instance.UserPurchaseCounts = (tmpItems == val ? null : val);
                        }
                        break;
                    default:
                        if(instance == null) ProtoReader.NoteObject(instance = new global::TorneVik.Common.CommodityListResponse(), source);
                        source.SkipField();
                        break;
                }
            }
            if(instance == null) ProtoReader.NoteObject(instance = new global::TorneVik.Common.CommodityListResponse(), source);
            return instance;
        }
        /// <summary>
        /// Writes a key/value string pair as fields 1 and 2, each length-delimited with tags 0x0A
        /// and 0x12. Either is left out when null.
        /// </summary>
        private static void Write(global::TorneVik.Common.CommodityMetadata instance, ProtoBuf.ProtoWriter dest)
        {
            if ((((object)instance).GetType() != typeof(global::TorneVik.Common.CommodityMetadata))) ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.CommodityMetadata), ((object)instance).GetType());
            if(instance.Key != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(instance.Key, dest);
            }
            if(instance.Value != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(instance.Value, dest);
            }
        }
        /// <summary>
        /// Reads the Key and Value strings back. Unknown fields are skipped, and an empty message
        /// yields an instance with neither set.
        /// </summary>
        private static global::TorneVik.Common.CommodityMetadata Read(global::TorneVik.Common.CommodityMetadata instance, ProtoReader source)
        {
            int fieldNumber;
            while((fieldNumber = source.ReadFieldHeader()) > 0)
            {
                switch(fieldNumber)
                {
                    case 1:
                        if(instance == null) ProtoReader.NoteObject(instance = new global::TorneVik.Common.CommodityMetadata(), source);
                        {
                            var val = source.ReadString();
                            if (val != null) instance.Key = val;
                        }
                        break;
                    case 2:
                        if(instance == null) ProtoReader.NoteObject(instance = new global::TorneVik.Common.CommodityMetadata(), source);
                        {
                            var val = source.ReadString();
                            if (val != null) instance.Value = val;
                        }
                        break;
                    default:
                        if(instance == null) ProtoReader.NoteObject(instance = new global::TorneVik.Common.CommodityMetadata(), source);
                        source.SkipField();
                        break;
                }
            }
            if(instance == null) ProtoReader.NoteObject(instance = new global::TorneVik.Common.CommodityMetadata(), source);
            return instance;
        }
        /// <summary>
        /// Writes the Prices list as repeated field 1, each element a nested CommodityInfoDto
        /// message.
        /// </summary>
        private static void Write(global::TorneVik.Common.IAPGetResponse instance, ProtoBuf.ProtoWriter dest)
        {
            if ((((object)instance).GetType() != typeof(global::TorneVik.Common.IAPGetResponse))) ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.IAPGetResponse), ((object)instance).GetType());
            if(instance.Prices != null)
            {
                var tmp = instance.Prices;
                // Here the property is cast to List rather than IList, so the loop goes through
                // List's own enumerator.
                foreach(var subItem in (List<global::TorneVik.Common.CommodityInfoDto>)tmp)
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
                    SubItemToken tok = ProtoBuf.ProtoWriter.StartSubItem(subItem, dest);
                    Write(subItem, dest);
                    ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
                }
            }
        }
        /// <summary>
        /// Reads repeated field 1 into Prices, reusing an existing list and reading consecutive
        /// entries in one pass.
        /// </summary>
        private static global::TorneVik.Common.IAPGetResponse Read(global::TorneVik.Common.IAPGetResponse instance, ProtoReader source)
        {
            int fieldNumber;
            while((fieldNumber = source.ReadFieldHeader()) > 0)
            {
                switch(fieldNumber)
                {
                    case 1:
                        if(instance == null) ProtoReader.NoteObject(instance = new global::TorneVik.Common.IAPGetResponse(), source);
                        {
                            var val = instance.Prices;
                            var tmpItems = val;
                            if(val == null) val = new List<global::TorneVik.Common.CommodityInfoDto>();
                            int lastField = source.FieldNumber;
                            do {
                                { SubItemToken tok = ProtoReader.StartSubItem(source); val.Add(Read((global::TorneVik.Common.CommodityInfoDto)null, source)); ProtoReader.EndSubItem(tok, source); }
                            } while (source.TryReadFieldHeader(lastField));
                            // Prices is reassigned only when a list was created during this read.
                            if ((tmpItems != val)) instance.Prices = (tmpItems == val ? null : val);
                        }
                        break;
                    default:
                        if(instance == null) ProtoReader.NoteObject(instance = new global::TorneVik.Common.IAPGetResponse(), source);
                        source.SkipField();
                        break;
                }
            }
            if(instance == null) ProtoReader.NoteObject(instance = new global::TorneVik.Common.IAPGetResponse(), source);
            return instance;
        }
        /// <summary>
        /// Writes two optional strings and an integer quantity. The keys are skipped when null, but
        /// Quantity has no such check.
        /// </summary>
        private static void Write(global::TorneVik.Common.IncentiveModel instance, ProtoBuf.ProtoWriter dest)
        {
            if ((((object)instance).GetType() != typeof(global::TorneVik.Common.IncentiveModel))) ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.IncentiveModel), ((object)instance).GetType());
            if(instance.CommodityKey != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(instance.CommodityKey, dest);
            }
            if(instance.CategoryKey != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(instance.CategoryKey, dest);
            }
            // Quantity is written on every call, so a quantity of 0 still costs two bytes, 0x18
            // 0x00. A negative value is encoded by WriteInt32 as a full-width varint.
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(instance.Quantity, dest);
        }
        /// <summary>
        /// Reads CommodityKey, CategoryKey and Quantity. A message without field 3 leaves Quantity
        /// at whatever value the instance already had, or the default for a new one.
        /// </summary>
        private static global::TorneVik.Common.IncentiveModel Read(global::TorneVik.Common.IncentiveModel instance, ProtoReader source)
        {
            int fieldNumber;
            while((fieldNumber = source.ReadFieldHeader()) > 0)
            {
                switch(fieldNumber)
                {
                    case 1:
                        if(instance == null) ProtoReader.NoteObject(instance = new global::TorneVik.Common.IncentiveModel(), source);
                        {
                            var val = source.ReadString();
                            if (val != null) instance.CommodityKey = val;
                        }
                        break;
                    case 2:
                        if(instance == null) ProtoReader.NoteObject(instance = new global::TorneVik.Common.IncentiveModel(), source);
                        {
                            var val = source.ReadString();
                            if (val != null) instance.CategoryKey = val;
                        }
                        break;
                    case 3:
                        if(instance == null) ProtoReader.NoteObject(instance = new global::TorneVik.Common.IncentiveModel(), source);
                        {
                            // If field 3 appears more than once, the last value replaces earlier
                            // ones.
                            var val = source.ReadInt32();
                            instance.Quantity = val;
                        }
                        break;
                    default:
                        if(instance == null) ProtoReader.NoteObject(instance = new global::TorneVik.Common.IncentiveModel(), source);
                        source.SkipField();
                        break;
                }
            }
            if(instance == null) ProtoReader.NoteObject(instance = new global::TorneVik.Common.IncentiveModel(), source);
            return instance;
        }
        /// <summary>
        /// Writes Gifts as repeated field 1 and Items as repeated field 2. Both lists hold
        /// InventoryInfo and use the same element Write, so only the field number tells them apart.
        /// </summary>
        private static void Write(global::TorneVik.Common.InventoryGetResponse instance, ProtoBuf.ProtoWriter dest)
        {
            if ((((object)instance).GetType() != typeof(global::TorneVik.Common.InventoryGetResponse))) ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.InventoryGetResponse), ((object)instance).GetType());
            if(instance.Gifts != null)
            {
                var tmp = instance.Gifts;
                foreach(var subItem in (IList<global::TorneVik.Common.InventoryInfo>)tmp)
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
                    SubItemToken tok = ProtoBuf.ProtoWriter.StartSubItem(subItem, dest);
                    Write(subItem, dest);
                    ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
                }
            }
            // Items is handled independently of Gifts, so either list may be null and omitted
            // while the other is written.
            if(instance.Items != null)
            {
                var tmp = instance.Items;
                foreach(var subItem in (IList<global::TorneVik.Common.InventoryInfo>)tmp)
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
                    SubItemToken tok = ProtoBuf.ProtoWriter.StartSubItem(subItem, dest);
                    Write(subItem, dest);
                    ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
                }
            }
        }
        /// <summary>
        /// Reads the two inventory lists. Entries of field 1 go to Gifts and field 2 to Items, each
        /// appended to any list already present.
        /// </summary>
        private static global::TorneVik.Common.InventoryGetResponse Read(global::TorneVik.Common.InventoryGetResponse instance, ProtoReader source)
        {
            int fieldNumber;
            while((fieldNumber = source.ReadFieldHeader()) > 0)
            {
                switch(fieldNumber)
                {
                    case 1:
                        if(instance == null) ProtoReader.NoteObject(instance = new global::TorneVik.Common.InventoryGetResponse(), source);
                        {
                            // Same pattern as the commodity lists: reuse or create the list, then
                            // read consecutive field-1 entries.
                            var val = instance.Gifts;
                            var tmpItems = val;
                            if(val == null) val = new List<global::TorneVik.Common.InventoryInfo>();
                            int lastField = source.FieldNumber;
                            do {
                                { SubItemToken tok = ProtoReader.StartSubItem(source); val.Add(Read((global::TorneVik.Common.InventoryInfo)null, source)); ProtoReader.EndSubItem(tok, source); }
                            } while (source.TryReadFieldHeader(lastField));
                            if ((tmpItems != val)) instance.Gifts = (tmpItems == val ? null : val);
                        }
                        break;
                    case 2:
                        if(instance == null) ProtoReader.NoteObject(instance = new global::TorneVik.Common.InventoryGetResponse(), source);
                        {
                            // Field 2 gets its own list and its own run of consecutive headers.
                            // Interleaved Gifts and Items entries alternate between the two cases
                            // without losing order within each list.
                            var val = instance.Items;
                            var tmpItems = val;
                            if(val == null) val = new List<global::TorneVik.Common.InventoryInfo>();
                            int lastField = source.FieldNumber;
                            do {
                                { SubItemToken tok = ProtoReader.StartSubItem(source); val.Add(Read((global::TorneVik.Common.InventoryInfo)null, source)); ProtoReader.EndSubItem(tok, source); }
                            } while (source.TryReadFieldHeader(lastField));
                            if ((tmpItems != val)) instance.Items = (tmpItems == val ? null : val);
                        }
                        break;
                    default:
                        if(instance == null) ProtoReader.NoteObject(instance = new global::TorneVik.Common.InventoryGetResponse(), source);
                        source.SkipField();
                        break;
                }
            }
            if(instance == null) ProtoReader.NoteObject(instance = new global::TorneVik.Common.InventoryGetResponse(), source);
            return instance;
        }
        /// <summary>
        /// Writes the Response wrapper for InventoryGetResponse in field order 1, 2, 3, 101,
        /// matching the cases in the Read below.
        /// </summary>
        private static void Write(global::TorneVik.Common.Response<global::TorneVik.Common.InventoryGetResponse> instance, ProtoBuf.ProtoWriter dest)
        {
            if ((((object)instance).GetType() != typeof(global::TorneVik.Common.Response<global::TorneVik.Common.InventoryGetResponse>))) ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.Response<global::TorneVik.Common.InventoryGetResponse>), ((object)instance).GetType());
            // Error is nested and length-delimited, and is written only when present.
            if(instance.Error != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
                SubItemToken tok = ProtoBuf.ProtoWriter.StartSubItem(instance.Error, dest);
                Write(instance.Error, dest);
                ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
            }
            // IsSuccess has no null check and is written every time: true as 0x10 0x01, false as
            // 0x10 0x00.
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteBoolean(instance.IsSuccess, dest);
            // Trace is a plain string field and is left out when null.
            if(instance.Trace != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(instance.Trace, dest);
            }
            if(instance.Data != null)
            {
                // Field 101 with the length-delimited wire type. The payload is the inventory
                // response written by its own overload above.
                ProtoBuf.ProtoWriter.WriteFieldHeader(101, ProtoBuf.WireType.String, dest);
                SubItemToken tok = ProtoBuf.ProtoWriter.StartSubItem(instance.Data, dest);
                Write(instance.Data, dest);
                ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
            }
        }
        /// <summary>
        /// Reads the inventory Response wrapper with the same layout as the commodity-list wrapper
        /// at the top of the file. Only the Data payload type differs.
        /// </summary>
        private static global::TorneVik.Common.Response<global::TorneVik.Common.InventoryGetResponse> Read(global::TorneVik.Common.Response<global::TorneVik.Common.InventoryGetResponse> instance, ProtoReader source)
        {
            int fieldNumber;
            while((fieldNumber = source.ReadFieldHeader()) > 0)
            {
                switch(fieldNumber)
                {
                    case 1:
                        if(instance == null) ProtoReader.NoteObject(instance = new global::TorneVik.Common.Response<global::TorneVik.Common.InventoryGetResponse>(), source);
                        {
                            // The existing Error, if any, is passed in and filled in, following
                            // the merge behavior of the other nested fields.
                            var val = instance.Error;
                            var tok = ProtoReader.StartSubItem(source);
                            val = (Read(val, source));
                            ProtoReader.EndSubItem(tok, source);
                            if (val != null) instance.Error = val;
                        }
                        break;
                    case 2:
                        if(instance == null) ProtoReader.NoteObject(instance = new global::TorneVik.Common.Response<global::TorneVik.Common.InventoryGetResponse>(), source);
                        {
                            // A plain boolean assignment, with no null check needed.
                            var val = source.ReadBoolean();
                            instance.IsSuccess = val;
                        }
                        break;
                    case 3:
                        if(instance == null) ProtoReader.NoteObject(instance = new global::TorneVik.Common.Response<global::TorneVik.Common.InventoryGetResponse>(), source);
                        {
                            var val = source.ReadString();
                            if (val != null) instance.Trace = val;
                        }
                        break;
                    case 101:
                        if(instance == null) ProtoReader.NoteObject(instance = new global::TorneVik.Common.Response<global::TorneVik.Common.InventoryGetResponse>(), source);
                        {
                            // Data is read by the InventoryGetResponse Read, which appends to any
                            // Gifts or Items lists the existing payload already holds.
                            var val = instance.Data;
                            var tok = ProtoReader.StartSubItem(source);
                            val = (Read(val, source));
                            ProtoReader.EndSubItem(tok, source);
                            if (val != null) instance.Data = val;
                        }
                        break;
                    // Fields not listed here, including anything between 4 and 100, are skipped
                    // after the instance is created.
                    default:
                        if(instance == null) ProtoReader.NoteObject(instance = new global::TorneVik.Common.Response<global::TorneVik.Common.InventoryGetResponse>(), source);
                        source.SkipField();
                        break;
                }
            }
            // Ensures an empty wrapper message still produces a non-null Response.
            if(instance == null) ProtoReader.NoteObject(instance = new global::TorneVik.Common.Response<global::TorneVik.Common.InventoryGetResponse>(), source);
            return instance;
        }
    }
}
#pragma warning restore CS1591, CS0612, CS3021
