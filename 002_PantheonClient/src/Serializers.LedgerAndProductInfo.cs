/*
 * Converts inventory, ledger-entry-type, product and rank-reward objects to and from the protobuf
 * wire format with protobuf-net ProtoWriter and ProtoReader calls, one Write and one Read overload
 * per type on the shared Serializers type model. Each Write emits fields in ascending field-number
 * order, always writing non-nullable values and leaving out null strings, null lists and empty
 * nullable numbers. Each Read loops over field headers in whatever order they arrive, creates the
 * target object on the first field, skips unknown fields, and returns a fresh object when the
 * stream holds no fields. RankRewardModel's writer and reader pass each reward to the RewardModel
 * overloads, nesting every reward as its own length-prefixed sub-message.
 */
namespace Pantheon.Client {
    using ProtoBuf;
    using ProtoBuf.Meta;
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using TorneVik.Client.Purchasing;
    using TorneVik.Common;
    
    
    public sealed partial class Serializers : TypeModel {
        
        /// <summary>
        /// Writes an InventoryInfo as one flat message: fields 1 to 10 come from the properties
        /// reached through the BasicCommodityInfo cast, and fields 101 to 104 come from
        /// InventoryInfo's own properties, so the two groups share one field-number space without
        /// colliding.
        /// </summary>
        private static void Write(InventoryInfo value, ProtoWriter writer) {
            // Only the exact InventoryInfo type is accepted; an instance of any derived class is
            // rejected through ThrowUnexpectedSubtype before anything is written.
            if ((object)((object)value).GetType() != (object)typeof(InventoryInfo)) {
                TypeModel.ThrowUnexpectedSubtype(typeof(InventoryInfo), ((object)value).GetType());
            }
            int commodityId = ((BasicCommodityInfo)value).CommodityId;
            // Field 1 is written on every call, even when CommodityId is 0; with Variant wire type
            // its header is the single byte 0x08, that is (1 << 3) | 0.
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            // Small positive ids such as 42 take one varint byte, while a negative id is encoded
            // as a 10-byte sign-extended varint under the protobuf int32 rule.
            ProtoWriter.WriteInt32(commodityId, writer);
            string commodityName = ((BasicCommodityInfo)value).CommodityName;
            // A null name is left out of the stream entirely, while an empty string is still
            // written as a zero-length field, so an empty name reaches the reader as an empty
            // string and a null name leaves the reader's property untouched.
            if ((commodityName == null)) {
            }
            else {
                ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                ProtoWriter.WriteString(commodityName, writer);
            }
            // CommodityMappedType, CommodityKey and CategoryKey follow the same rule as the name:
            // written as fields 3, 5 and 6 only when not null.
            string mappedType = ((BasicCommodityInfo)value).CommodityMappedType;
            if ((mappedType == null)) {
            }
            else {
                ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
                ProtoWriter.WriteString(mappedType, writer);
            }
            // Nullable numbers are written only when they hold a value, so a CommodityMappedValue
            // of 0 is sent as field 4 with value 0 while a null one sends no field 4 at all.
            int? number = ((BasicCommodityInfo)value).CommodityMappedValue;
            if (number.HasValue) {
                int mappedValue = number.GetValueOrDefault();
                ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
                ProtoWriter.WriteInt32(mappedValue, writer);
            }
            string commodityKey = ((BasicCommodityInfo)value).CommodityKey;
            if ((commodityKey == null)) {
            }
            else {
                ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
                ProtoWriter.WriteString(commodityKey, writer);
            }
            string categoryKey = ((BasicCommodityInfo)value).CategoryKey;
            if ((categoryKey == null)) {
            }
            else {
                ProtoWriter.WriteFieldHeader(6, WireType.String, writer);
                ProtoWriter.WriteString(categoryKey, writer);
            }
            // IsConsumable has no absent state and is always written, false as varint 0 and true
            // as varint 1.
            bool isConsumable = ((BasicCommodityInfo)value).IsConsumable;
            ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
            ProtoWriter.WriteBoolean(isConsumable, writer);
            // The same nullable local is reused for Cap and RechargeAmount; each becomes field 8
            // or 9 only when it holds a value.
            number = ((BasicCommodityInfo)value).Cap;
            if (number.HasValue) {
                int cap = number.GetValueOrDefault();
                ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
                ProtoWriter.WriteInt32(cap, writer);
            }
            number = ((BasicCommodityInfo)value).RechargeAmount;
            if (number.HasValue) {
                int rechargeAmount = number.GetValueOrDefault();
                ProtoWriter.WriteFieldHeader(9, WireType.Variant, writer);
                ProtoWriter.WriteInt32(rechargeAmount, writer);
            }
            // TimeSpan and DateTime values go through BclHelpers as length-delimited nested
            // messages, which is why their headers use WireType.String rather than Variant.
            System.Nullable<TimeSpan> span = ((BasicCommodityInfo)value).RechargeTime;
            if (span.HasValue) {
                TimeSpan rechargeTime = span.GetValueOrDefault();
                ProtoWriter.WriteFieldHeader(10, WireType.String, writer);
                BclHelpers.WriteTimeSpan(rechargeTime, writer);
            }
            // Field numbers jump to 101 for InventoryInfo's own members; field 101 with Variant
            // wire type needs a two-byte header, since 101 << 3 = 808 encodes as 0xA8 0x06.
            // Quantity is written even when it is 0.
            int quantity = value.Quantity;
            ProtoWriter.WriteFieldHeader(101, WireType.Variant, writer);
            ProtoWriter.WriteInt32(quantity, writer);
            // The three dates are each optional and written only when set, in the order 102, 103,
            // 104.
            System.Nullable<System.DateTime> date = value.RechargeStartTime;
            if (date.HasValue) {
                System.DateTime rechargeStartTime = date.GetValueOrDefault();
                ProtoWriter.WriteFieldHeader(102, WireType.String, writer);
                BclHelpers.WriteDateTime(rechargeStartTime, writer);
            }
            date = value.ModifiedDate;
            if (date.HasValue) {
                System.DateTime modifiedDate = date.GetValueOrDefault();
                ProtoWriter.WriteFieldHeader(103, WireType.String, writer);
                BclHelpers.WriteDateTime(modifiedDate, writer);
            }
            date = value.CreationDate;
            if (date.HasValue) {
                System.DateTime creationDate = date.GetValueOrDefault();
                ProtoWriter.WriteFieldHeader(104, WireType.String, writer);
                BclHelpers.WriteDateTime(creationDate, writer);
            }
        }
        
        /// <summary>
        /// Reads InventoryInfo fields until ReadFieldHeader returns 0, which marks the end of the
        /// current message or sub-message. When value is passed in non-null, fields are merged into
        /// that instance; when it is null, an instance is created at the first field and registered
        /// with the reader through NoteObject before any property is set.
        /// </summary>
        private static InventoryInfo Read(InventoryInfo value, ProtoReader reader) {
            int field;
            // Fields may arrive in any order and may repeat; a repeated scalar field overwrites
            // the earlier value, so a stream carrying field 101 = 5 and then 101 = 7 leaves
            // Quantity at 7.
            while ((0 < (field = reader.ReadFieldHeader()))) {
                int intValue;
                switch (field) {
                // Every case repeats the same creation block, so whichever field comes first, the
                // object exists before its property is assigned.
                case 1: {
                    if ((value == null)) {
                        InventoryInfo info = new InventoryInfo();
                        ProtoReader.NoteObject(info, reader);
                        value = info;
                    }
                    intValue = reader.ReadInt32();
                    ((BasicCommodityInfo)value).CommodityId = intValue;
                    break;
                }
                case 2: {
                    if ((value == null)) {
                        InventoryInfo info = new InventoryInfo();
                        ProtoReader.NoteObject(info, reader);
                        value = info;
                    }
                    string commodityName = reader.ReadString();
                    // A null result from ReadString leaves the existing name in place instead of
                    // overwriting it.
                    if ((commodityName != null)) {
                        ((BasicCommodityInfo)value).CommodityName = commodityName;
                    }
                    break;
                }
                case 3: {
                    if ((value == null)) {
                        InventoryInfo info = new InventoryInfo();
                        ProtoReader.NoteObject(info, reader);
                        value = info;
                    }
                    string mappedType = reader.ReadString();
                    if ((mappedType != null)) {
                        ((BasicCommodityInfo)value).CommodityMappedType = mappedType;
                    }
                    break;
                }
                case 4: {
                    if ((value == null)) {
                        InventoryInfo info = new InventoryInfo();
                        ProtoReader.NoteObject(info, reader);
                        value = info;
                    }
                    // Wrapping the int in a Nullable marks the property as set whenever field 4 is
                    // present, including when the wire value is 0; if the field never arrives the
                    // property keeps whatever the instance already held.
                    System.Nullable<int> mappedValue = new System.Nullable<int>(reader.ReadInt32());
                    ((BasicCommodityInfo)value).CommodityMappedValue = mappedValue;
                    break;
                }
                case 5: {
                    if ((value == null)) {
                        InventoryInfo info = new InventoryInfo();
                        ProtoReader.NoteObject(info, reader);
                        value = info;
                    }
                    string commodityKey = reader.ReadString();
                    if ((commodityKey != null)) {
                        ((BasicCommodityInfo)value).CommodityKey = commodityKey;
                    }
                    break;
                }
                case 6: {
                    if ((value == null)) {
                        InventoryInfo info = new InventoryInfo();
                        ProtoReader.NoteObject(info, reader);
                        value = info;
                    }
                    string categoryKey = reader.ReadString();
                    if ((categoryKey != null)) {
                        ((BasicCommodityInfo)value).CategoryKey = categoryKey;
                    }
                    break;
                }
                case 7: {
                    if ((value == null)) {
                        InventoryInfo info = new InventoryInfo();
                        ProtoReader.NoteObject(info, reader);
                        value = info;
                    }
                    // ReadBoolean turns the varint into a bool; if field 7 never arrives,
                    // IsConsumable keeps its existing value.
                    bool isConsumable = reader.ReadBoolean();
                    ((BasicCommodityInfo)value).IsConsumable = isConsumable;
                    break;
                }
                case 8: {
                    if ((value == null)) {
                        InventoryInfo info = new InventoryInfo();
                        ProtoReader.NoteObject(info, reader);
                        value = info;
                    }
                    System.Nullable<int> cap = new System.Nullable<int>(reader.ReadInt32());
                    ((BasicCommodityInfo)value).Cap = cap;
                    break;
                }
                case 9: {
                    if ((value == null)) {
                        InventoryInfo info = new InventoryInfo();
                        ProtoReader.NoteObject(info, reader);
                        value = info;
                    }
                    System.Nullable<int> rechargeAmount = new System.Nullable<int>(reader.ReadInt32());
                    ((BasicCommodityInfo)value).RechargeAmount = rechargeAmount;
                    break;
                }
                case 10: {
                    if ((value == null)) {
                        InventoryInfo info = new InventoryInfo();
                        ProtoReader.NoteObject(info, reader);
                        value = info;
                    }
                    // BclHelpers.ReadTimeSpan consumes the nested message that WriteTimeSpan
                    // produced, so field 10 must arrive with the length-delimited wire type used
                    // by the writer.
                    System.Nullable<System.TimeSpan> rechargeTime = new System.Nullable<System.TimeSpan>(BclHelpers.ReadTimeSpan(reader));
                    ((BasicCommodityInfo)value).RechargeTime = rechargeTime;
                    break;
                }
                // Fields 101 to 104 set InventoryInfo's own members directly, without the
                // BasicCommodityInfo cast used for fields 1 to 10.
                case 101: {
                    if ((value == null)) {
                        InventoryInfo info = new InventoryInfo();
                        ProtoReader.NoteObject(info, reader);
                        value = info;
                    }
                    intValue = reader.ReadInt32();
                    value.Quantity = intValue;
                    break;
                }
                case 102: {
                    if ((value == null)) {
                        InventoryInfo info = new InventoryInfo();
                        ProtoReader.NoteObject(info, reader);
                        value = info;
                    }
                    // Each date is read from a BclHelpers nested message and wrapped in a
                    // Nullable, so a present field always sets the date and an absent one leaves
                    // it unchanged.
                    System.Nullable<System.DateTime> rechargeStartTime = new System.Nullable<System.DateTime>(BclHelpers.ReadDateTime(reader));
                    value.RechargeStartTime = rechargeStartTime;
                    break;
                }
                case 103: {
                    if ((value == null)) {
                        InventoryInfo info = new InventoryInfo();
                        ProtoReader.NoteObject(info, reader);
                        value = info;
                    }
                    System.Nullable<System.DateTime> modifiedDate = new System.Nullable<System.DateTime>(BclHelpers.ReadDateTime(reader));
                    value.ModifiedDate = modifiedDate;
                    break;
                }
                case 104: {
                    if ((value == null)) {
                        InventoryInfo info = new InventoryInfo();
                        ProtoReader.NoteObject(info, reader);
                        value = info;
                    }
                    System.Nullable<System.DateTime> creationDate = new System.Nullable<System.DateTime>(BclHelpers.ReadDateTime(reader));
                    value.CreationDate = creationDate;
                    break;
                }
                // Any field number not listed above is skipped with SkipField so the fields after
                // it still parse; the object is still created, so a message holding only unknown
                // fields yields an instance.
                default: {
                    if ((value == null)) {
                        InventoryInfo info = new InventoryInfo();
                        ProtoReader.NoteObject(info, reader);
                        value = info;
                    }
                    reader.SkipField();
                    break;
                }
                }
            }
            // A message with no fields at all still produces a registered, default-initialised
            // InventoryInfo, so this method never returns null.
            if ((value == null)) {
                InventoryInfo info = new InventoryInfo();
                ProtoReader.NoteObject(info, reader);
                value = info;
            }
            return value;
        }
        
        /// <summary>
        /// Writes InventoryItemType as field 1 through an explicit member-to-number table,
        /// PhysicalItem as 0 and Wallet as 1, so the wire numbers do not depend on the enum's
        /// underlying values.
        /// </summary>
        private static void Write(InventoryItemType value, ProtoWriter writer) {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            if ((value == InventoryItemType.PhysicalItem)) {
                ProtoWriter.WriteInt32(0, writer);
            }
            else if ((value == InventoryItemType.Wallet)) {
                ProtoWriter.WriteInt32(1, writer);
            }
            else {
                // Any other value, for example one cast from an integer outside the defined
                // members, is passed to ThrowEnumException instead of being written.
                ProtoWriter.ThrowEnumException(writer, value);
            }
        }
        
        /// <summary>
        /// Reads only the current field's value with ReadInt32; no field header is read here, so
        /// the caller must already have consumed it.
        /// </summary>
        private static InventoryItemType Read(InventoryItemType value, ProtoReader reader) {
            InventoryItemType result = default(InventoryItemType);
            // Decoding mirrors the writer's table: 0 becomes PhysicalItem, 1 becomes Wallet, and
            // any other number such as 2 is passed to ThrowEnumException.
            int raw = reader.ReadInt32();
            if ((raw == 0)) {
                result = InventoryItemType.PhysicalItem;
            }
            else if ((raw == 1)) {
                result = InventoryItemType.Wallet;
            }
            else {
                reader.ThrowEnumException(typeof(InventoryItemType), raw);
            }
            return result;
        }
        
        /// <summary>
        /// Writes a LedgerEntryType as up to three optional fields, InternalValue as field 1,
        /// TitanTransactionType as field 2 and LegacyValue as field 3; a value with all three unset
        /// produces an empty message.
        /// </summary>
        private static void Write(LedgerEntryType value, ProtoWriter writer) {
            // As with the other writers, only the exact LedgerEntryType type is accepted and a
            // derived instance goes to ThrowUnexpectedSubtype.
            if ((object)((object)value).GetType() != (object)typeof(LedgerEntryType)) {
                TypeModel.ThrowUnexpectedSubtype(typeof(LedgerEntryType), ((object)value).GetType());
            }
            string internalValue = value.InternalValue;
            if ((internalValue == null)) {
            }
            else {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                ProtoWriter.WriteString(internalValue, writer);
            }
            string transactionType = value.TitanTransactionType;
            if ((transactionType == null)) {
            }
            else {
                ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                ProtoWriter.WriteString(transactionType, writer);
            }
            // LegacyValue is written as a varint only when it has a value; a LegacyValue set to 0
            // is still written.
            int? number = value.LegacyValue;
            if (number.HasValue) {
                int legacyValue = number.GetValueOrDefault();
                ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
                ProtoWriter.WriteInt32(legacyValue, writer);
            }
        }
        
        /// <summary>
        /// Reads the three LedgerEntryType fields in any order, merging into value when one is
        /// passed and otherwise creating and registering a new instance at the first field.
        /// </summary>
        private static LedgerEntryType Read(LedgerEntryType value, ProtoReader reader) {
            int field;
            while ((0 < (field = reader.ReadFieldHeader()))) {
                switch (field) {
                case 1: {
                    if ((value == null)) {
                        LedgerEntryType entryType = new LedgerEntryType();
                        ProtoReader.NoteObject(entryType, reader);
                        value = entryType;
                    }
                    // A null string from the reader leaves InternalValue as it was.
                    string internalValue = reader.ReadString();
                    if ((internalValue != null)) {
                        value.InternalValue = internalValue;
                    }
                    break;
                }
                case 2: {
                    if ((value == null)) {
                        LedgerEntryType entryType = new LedgerEntryType();
                        ProtoReader.NoteObject(entryType, reader);
                        value = entryType;
                    }
                    string transactionType = reader.ReadString();
                    if ((transactionType != null)) {
                        value.TitanTransactionType = transactionType;
                    }
                    break;
                }
                case 3: {
                    if ((value == null)) {
                        LedgerEntryType entryType = new LedgerEntryType();
                        ProtoReader.NoteObject(entryType, reader);
                        value = entryType;
                    }
                    System.Nullable<int> legacyValue = new System.Nullable<int>(reader.ReadInt32());
                    value.LegacyValue = legacyValue;
                    break;
                }
                default: {
                    if ((value == null)) {
                        LedgerEntryType entryType = new LedgerEntryType();
                        ProtoReader.NoteObject(entryType, reader);
                        value = entryType;
                    }
                    reader.SkipField();
                    break;
                }
                }
            }
            // An empty message still yields a new, registered LedgerEntryType.
            if ((value == null)) {
                LedgerEntryType entryType = new LedgerEntryType();
                ProtoReader.NoteObject(entryType, reader);
                value = entryType;
            }
            return value;
        }
        
        /// <summary>
        /// Uses the same field numbers and wire types as the LedgerEntryType writer, so bytes
        /// written from a LedgerEntryTypeDto can be read by the LedgerEntryType reader and the
        /// other way round.
        /// </summary>
        private static void Write(LedgerEntryTypeDto value, ProtoWriter writer) {
            if ((object)((object)value).GetType() != (object)typeof(LedgerEntryTypeDto)) {
                TypeModel.ThrowUnexpectedSubtype(typeof(LedgerEntryTypeDto), ((object)value).GetType());
            }
            string internalValue = value.InternalValue;
            if ((internalValue == null)) {
            }
            else {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                ProtoWriter.WriteString(internalValue, writer);
            }
            string transactionType = value.TitanTransactionType;
            if ((transactionType == null)) {
            }
            else {
                ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                ProtoWriter.WriteString(transactionType, writer);
            }
            int? number = value.LegacyValue;
            if (number.HasValue) {
                int legacyValue = number.GetValueOrDefault();
                ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
                ProtoWriter.WriteInt32(legacyValue, writer);
            }
        }
        
        /// <summary>
        /// Mirrors the LedgerEntryType reader field for field: later repeats overwrite earlier
        /// ones, unknown fields are skipped, and an empty message yields a new instance.
        /// </summary>
        private static LedgerEntryTypeDto Read(LedgerEntryTypeDto value, ProtoReader reader) {
            int field;
            while ((0 < (field = reader.ReadFieldHeader()))) {
                switch (field) {
                case 1: {
                    if ((value == null)) {
                        LedgerEntryTypeDto dto = new LedgerEntryTypeDto();
                        ProtoReader.NoteObject(dto, reader);
                        value = dto;
                    }
                    string internalValue = reader.ReadString();
                    if ((internalValue != null)) {
                        value.InternalValue = internalValue;
                    }
                    break;
                }
                case 2: {
                    if ((value == null)) {
                        LedgerEntryTypeDto dto = new LedgerEntryTypeDto();
                        ProtoReader.NoteObject(dto, reader);
                        value = dto;
                    }
                    string transactionType = reader.ReadString();
                    if ((transactionType != null)) {
                        value.TitanTransactionType = transactionType;
                    }
                    break;
                }
                case 3: {
                    if ((value == null)) {
                        LedgerEntryTypeDto dto = new LedgerEntryTypeDto();
                        ProtoReader.NoteObject(dto, reader);
                        value = dto;
                    }
                    System.Nullable<int> legacyValue = new System.Nullable<int>(reader.ReadInt32());
                    value.LegacyValue = legacyValue;
                    break;
                }
                default: {
                    if ((value == null)) {
                        LedgerEntryTypeDto dto = new LedgerEntryTypeDto();
                        ProtoReader.NoteObject(dto, reader);
                        value = dto;
                    }
                    reader.SkipField();
                    break;
                }
                }
            }
            if ((value == null)) {
                LedgerEntryTypeDto dto = new LedgerEntryTypeDto();
                ProtoReader.NoteObject(dto, reader);
                value = dto;
            }
            return value;
        }
        
        /// <summary>
        /// Writes ProductInfo as fields 1 to 9 in order; Id, Price, Quantity and IsOnSale are
        /// always written, while Sku, Title, SubTitle, BannerType and BannerText are left out when
        /// null.
        /// </summary>
        private static void Write(ProductInfo value, ProtoWriter writer) {
            if ((object)((object)value).GetType() != (object)typeof(ProductInfo)) {
                TypeModel.ThrowUnexpectedSubtype(typeof(ProductInfo), ((object)value).GetType());
            }
            int id = value.Id;
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(id, writer);
            string sku = value.Sku;
            if ((sku == null)) {
            }
            else {
                ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                ProtoWriter.WriteString(sku, writer);
            }
            string title = value.Title;
            if ((title == null)) {
            }
            else {
                ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
                ProtoWriter.WriteString(title, writer);
            }
            string subTitle = value.SubTitle;
            if ((subTitle == null)) {
            }
            else {
                ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
                ProtoWriter.WriteString(subTitle, writer);
            }
            // Protobuf has no decimal scalar, so BclHelpers writes Price as a nested message under
            // a String-typed header; it is written even when the price is 0.
            decimal price = value.Price;
            ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
            BclHelpers.WriteDecimal(price, writer);
            int quantity = value.Quantity;
            ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
            ProtoWriter.WriteInt32(quantity, writer);
            // BannerType is emitted only when set, so a banner type of 0 and no banner type differ
            // on the wire.
            int? number = value.BannerType;
            if (number.HasValue) {
                int bannerType = number.GetValueOrDefault();
                ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
                ProtoWriter.WriteInt32(bannerType, writer);
            }
            string bannerText = value.BannerText;
            if ((bannerText == null)) {
            }
            else {
                ProtoWriter.WriteFieldHeader(8, WireType.String, writer);
                ProtoWriter.WriteString(bannerText, writer);
            }
            // IsOnSale is always written, so false is sent explicitly as varint 0.
            bool isOnSale = value.IsOnSale;
            ProtoWriter.WriteFieldHeader(9, WireType.Variant, writer);
            ProtoWriter.WriteBoolean(isOnSale, writer);
        }
        
        /// <summary>
        /// Reads ProductInfo fields in stream order with the same lazy creation and last-value-wins
        /// behaviour as the other readers; for example, a stream carrying only field 3 = "Gold"
        /// yields a new ProductInfo whose Title is "Gold" and whose other members keep the values
        /// the constructor gave them.
        /// </summary>
        private static ProductInfo Read(ProductInfo value, ProtoReader reader) {
            int field;
            while ((0 < (field = reader.ReadFieldHeader()))) {
                int intValue;
                switch (field) {
                case 1: {
                    if ((value == null)) {
                        ProductInfo product = new ProductInfo();
                        ProtoReader.NoteObject(product, reader);
                        value = product;
                    }
                    intValue = reader.ReadInt32();
                    value.Id = intValue;
                    break;
                }
                case 2: {
                    if ((value == null)) {
                        ProductInfo product = new ProductInfo();
                        ProtoReader.NoteObject(product, reader);
                        value = product;
                    }
                    string sku = reader.ReadString();
                    if ((sku != null)) {
                        value.Sku = sku;
                    }
                    break;
                }
                case 3: {
                    if ((value == null)) {
                        ProductInfo product = new ProductInfo();
                        ProtoReader.NoteObject(product, reader);
                        value = product;
                    }
                    string title = reader.ReadString();
                    if ((title != null)) {
                        value.Title = title;
                    }
                    break;
                }
                case 4: {
                    if ((value == null)) {
                        ProductInfo product = new ProductInfo();
                        ProtoReader.NoteObject(product, reader);
                        value = product;
                    }
                    string subTitle = reader.ReadString();
                    if ((subTitle != null)) {
                        value.SubTitle = subTitle;
                    }
                    break;
                }
                case 5: {
                    if ((value == null)) {
                        ProductInfo product = new ProductInfo();
                        ProtoReader.NoteObject(product, reader);
                        value = product;
                    }
                    // BclHelpers.ReadDecimal consumes the nested message written by WriteDecimal,
                    // so field 5 must arrive with the length-delimited wire type.
                    decimal price = BclHelpers.ReadDecimal(reader);
                    value.Price = price;
                    break;
                }
                case 6: {
                    if ((value == null)) {
                        ProductInfo product = new ProductInfo();
                        ProtoReader.NoteObject(product, reader);
                        value = product;
                    }
                    intValue = reader.ReadInt32();
                    value.Quantity = intValue;
                    break;
                }
                case 7: {
                    if ((value == null)) {
                        ProductInfo product = new ProductInfo();
                        ProtoReader.NoteObject(product, reader);
                        value = product;
                    }
                    // A present field 7 always sets BannerType to a value, even 0; only its
                    // absence leaves the property as it was.
                    System.Nullable<int> bannerType = new System.Nullable<int>(reader.ReadInt32());
                    value.BannerType = bannerType;
                    break;
                }
                case 8: {
                    if ((value == null)) {
                        ProductInfo product = new ProductInfo();
                        ProtoReader.NoteObject(product, reader);
                        value = product;
                    }
                    string bannerText = reader.ReadString();
                    if ((bannerText != null)) {
                        value.BannerText = bannerText;
                    }
                    break;
                }
                case 9: {
                    if ((value == null)) {
                        ProductInfo product = new ProductInfo();
                        ProtoReader.NoteObject(product, reader);
                        value = product;
                    }
                    bool isOnSale = reader.ReadBoolean();
                    value.IsOnSale = isOnSale;
                    break;
                }
                default: {
                    if ((value == null)) {
                        ProductInfo product = new ProductInfo();
                        ProtoReader.NoteObject(product, reader);
                        value = product;
                    }
                    // Unrecognised fields are skipped so later known fields still parse.
                    reader.SkipField();
                    break;
                }
                }
            }
            // Guarantees a non-null result when the message carries no fields.
            if ((value == null)) {
                ProductInfo product = new ProductInfo();
                ProtoReader.NoteObject(product, reader);
                value = product;
            }
            return value;
        }
        
        /// <summary>
        /// Writes a RankRewardModel: each reward becomes its own field-1 entry holding a
        /// length-prefixed RewardModel sub-message, followed by RankThreshold as field 2 and
        /// RankMethod as field 3. The rewards are repeated, unpacked entries, because each one is a
        /// nested message.
        /// </summary>
        private static void Write(RankRewardModel value, ProtoWriter writer) {
            if ((object)((object)value).GetType() != (object)typeof(RankRewardModel)) {
                TypeModel.ThrowUnexpectedSubtype(typeof(RankRewardModel), ((object)value).GetType());
            }
            System.Collections.Generic.List<RewardModel> rewards = value.Rewards;
            // Both a null and an empty Rewards list produce no field-1 entries; a list of three
            // rewards produces three separate field-1 entries in list order.
            if ((rewards == null)) {
            }
            else {
                // List<T>.Enumerator is a struct, disposed in the finally block so disposal
                // happens even if writing a reward throws.
                System.Collections.Generic.List<RewardModel>.Enumerator enumerator = rewards.GetEnumerator();
                try {
                    while (enumerator.MoveNext()) {
                        RewardModel reward = enumerator.Current;
                        ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                        // StartSubItem and EndSubItem bracket the nested write so the writer can
                        // emit the length prefix for the reward's bytes.
                        ProtoBuf.SubItemToken token = ProtoWriter.StartSubItem(reward, writer);
                        Pantheon.Client.Serializers.Write(reward, writer);
                        ProtoWriter.EndSubItem(token, writer);
                    }
                }
                finally {
                    enumerator.Dispose();
                }
            }
            // RankThreshold is always written as field 2, including when it is 0.
            int rankThreshold = value.RankThreshold;
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt32(rankThreshold, writer);
            // RankMethod is mapped by an explicit table, HighestRanked to 0 and MostPoints to 1,
            // and any other value is passed to ThrowEnumException.
            LeaderboardRankMethod rankMethod = value.RankMethod;
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            if ((rankMethod == LeaderboardRankMethod.HighestRanked)) {
                ProtoWriter.WriteInt32(0, writer);
            }
            else if ((rankMethod == LeaderboardRankMethod.MostPoints)) {
                ProtoWriter.WriteInt32(1, writer);
            }
            else {
                ProtoWriter.ThrowEnumException(writer, rankMethod);
            }
        }
        
        /// <summary>
        /// Reads a RankRewardModel, merging into value when one is supplied; rankMethod lives
        /// outside the loop and stays at the enum's default until a field 3 arrives.
        /// </summary>
        private static RankRewardModel Read(RankRewardModel value, ProtoReader reader) {
            LeaderboardRankMethod rankMethod = default(LeaderboardRankMethod);
            int field;
            while ((0 < (field = reader.ReadFieldHeader()))) {
                int intValue;
                switch (field) {
                case 1: {
                    if ((value == null)) {
                        RankRewardModel model = new RankRewardModel();
                        ProtoReader.NoteObject(model, reader);
                        value = model;
                    }
                    // An existing Rewards list is reused and appended to, so merging into a model
                    // that already has rewards adds the new ones after them; a new list is created
                    // only when Rewards is null.
                    System.Collections.Generic.List<RewardModel> rewards = value.Rewards;
                    System.Collections.Generic.List<RewardModel> originalRewards = rewards;
                    if ((rewards == null)) {
                        rewards = new System.Collections.Generic.List<RewardModel>();
                    }
                    // The loop reads one reward per pass and uses TryReadFieldHeader with the same
                    // field number to keep consuming back-to-back field-1 entries without
                    // returning to the switch.
                    intValue = reader.FieldNumber;
                    do {
                        // Each reward is a length-prefixed sub-message; StartSubItem confines
                        // reading to those bytes, and the RewardModel reader is given null so it
                        // builds a fresh reward.
                        ProtoBuf.SubItemToken token = ProtoReader.StartSubItem(reader);
                        RewardModel reward = Pantheon.Client.Serializers.Read((RewardModel)null, reader);
                        ProtoReader.EndSubItem(token, reader);
                        rewards.Add(reward);
                    } while (reader.TryReadFieldHeader(intValue));
                    // The list is assigned to the model only when it is newly created, because a
                    // reused list already holds the added rewards. With Rewards initially null and
                    // a stream of field 1, field 1, field 2, field 1, this case first reads two
                    // rewards and assigns the new list, then on the later field 1 reuses that list
                    // and ends with three rewards.
                    originalRewards = ((object)originalRewards == (object)rewards) ? null : rewards;
                    if ((originalRewards != null)) {
                        value.Rewards = originalRewards;
                    }
                    break;
                }
                case 2: {
                    if ((value == null)) {
                        RankRewardModel model = new RankRewardModel();
                        ProtoReader.NoteObject(model, reader);
                        value = model;
                    }
                    intValue = reader.ReadInt32();
                    value.RankThreshold = intValue;
                    break;
                }
                case 3: {
                    if ((value == null)) {
                        RankRewardModel model = new RankRewardModel();
                        ProtoReader.NoteObject(model, reader);
                        value = model;
                    }
                    // Decoding mirrors the writer: 0 is HighestRanked, 1 is MostPoints, and any
                    // other number goes to ThrowEnumException.
                    intValue = reader.ReadInt32();
                    if ((intValue == 0)) {
                        rankMethod = LeaderboardRankMethod.HighestRanked;
                    }
                    else if ((intValue == 1)) {
                        rankMethod = LeaderboardRankMethod.MostPoints;
                    }
                    else {
                        reader.ThrowEnumException(typeof(LeaderboardRankMethod), intValue);
                    }
                    value.RankMethod = rankMethod;
                    break;
                }
                // Unknown fields are skipped so the rank fields after them still parse.
                default: {
                    if ((value == null)) {
                        RankRewardModel model = new RankRewardModel();
                        ProtoReader.NoteObject(model, reader);
                        value = model;
                    }
                    reader.SkipField();
                    break;
                }
                }
            }
            // An empty message yields a new registered RankRewardModel whose Rewards stay as the
            // constructor set them.
            if ((value == null)) {
                RankRewardModel model = new RankRewardModel();
                ProtoReader.NoteObject(model, reader);
                value = model;
            }
            return value;
        }
    }
}
