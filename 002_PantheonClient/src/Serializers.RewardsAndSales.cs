/*
 * Encodes and decodes a group of reward, sale, storefront and purchase types in protocol-buffer
 * wire format through protobuf-net's ProtoWriter and ProtoReader, with one static Write and Read
 * overload per type, picked by the parameter type. Writers first require the exact runtime type,
 * then emit each member under a fixed field number and wire type, and leave out null reference
 * members. Readers loop over field headers and create the target on the first field, registering
 * it with NoteObject. They skip field numbers they do not know and return a new instance even when
 * no fields arrive. Nested objects and map entries sit between StartSubItem and EndSubItem, and
 * each token must be closed in the order it was opened. Enums travel as explicit integers, and any
 * value without a mapping throws.
 */
using ProtoBuf.Meta;
using ProtoBuf;
using System;
using System.Collections.Generic;
using Pantheon.Client;
using TorneVik.Client.Purchasing;
using TorneVik.Common;
namespace Pantheon.Client {
    public sealed partial class Serializers : TypeModel {
        /// <summary>
        /// Writes the enum as a varint under field 1. Each member is matched by name to a fixed
        /// wire number from 0 to 6, so reordering or renumbering the C# members does not change
        /// what goes on the wire, but adding a member without a case here makes it throw.
        /// </summary>
        static void Write(global::TorneVik.Common.ReferenceAction value, ProtoWriter writer) {
            // The header comes before the switch, so if the value later fails to map, the header
            // has already been emitted when the exception is raised.
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            switch (value) {
                case TorneVik.Common.ReferenceAction.TitanBoard: ProtoWriter.WriteInt32((int)0, writer); break;
                case TorneVik.Common.ReferenceAction.TitanBoardList: ProtoWriter.WriteInt32((int)1, writer); break;
                case TorneVik.Common.ReferenceAction.TitanPvpGame: ProtoWriter.WriteInt32((int)2, writer); break;
                case TorneVik.Common.ReferenceAction.TitanPvpGameList: ProtoWriter.WriteInt32((int)3, writer); break;
                case TorneVik.Common.ReferenceAction.TitanPvpSimpleChallenge: ProtoWriter.WriteInt32((int)4, writer); break;
                case TorneVik.Common.ReferenceAction.TitanSwitchGameType: ProtoWriter.WriteInt32((int)5, writer); break;
                case TorneVik.Common.ReferenceAction.TitanBwg: ProtoWriter.WriteInt32((int)6, writer); break;
                // Any value outside the seven named members, such as a cast integer, ends here and
                // the write fails instead of sending an unknown number.
                default: ProtoWriter.ThrowEnumException(writer, value); break;
            }
        }
        /// <summary>
        /// Reads the varint straight from the current field without consuming a header, so the
        /// caller must already have read the header of the field that holds it. The value parameter
        /// is not consulted, and the result depends only on the raw number.
        /// </summary>
        static global::TorneVik.Common.ReferenceAction Read(global::TorneVik.Common.ReferenceAction value, ProtoReader reader) {
            // This default is never returned as it stands: every case below either assigns result
            // or throws.
            global::TorneVik.Common.ReferenceAction result = default(global::TorneVik.Common.ReferenceAction);
            int raw = reader.ReadInt32();
            switch (raw) {
                case (int)0: result = TorneVik.Common.ReferenceAction.TitanBoard; break;
                case (int)1: result = TorneVik.Common.ReferenceAction.TitanBoardList; break;
                case (int)2: result = TorneVik.Common.ReferenceAction.TitanPvpGame; break;
                case (int)3: result = TorneVik.Common.ReferenceAction.TitanPvpGameList; break;
                case (int)4: result = TorneVik.Common.ReferenceAction.TitanPvpSimpleChallenge; break;
                case (int)5: result = TorneVik.Common.ReferenceAction.TitanSwitchGameType; break;
                case (int)6: result = TorneVik.Common.ReferenceAction.TitanBwg; break;
                // A raw number outside 0–6, for example 9, throws here instead of producing an
                // undefined enum value.
                default: reader.ThrowEnumException(typeof(global::TorneVik.Common.ReferenceAction), raw); break;
            }
            return result;
        }
        /// <summary>
        /// Writes up to three optional fields, and an empty object produces no bytes at all. Field
        /// 3 is written only when LegacyValue has a value, so a null and an absent field look the
        /// same on the wire.
        /// </summary>
        static void Write(TorneVik.Common.ReferenceType value, ProtoWriter writer) {
            // Only the exact type is accepted, and a derived instance throws because these fields
            // would not cover its extra members. A null value throws from GetType before any byte
            // is written.
            if ((object)value.GetType() != typeof(global::TorneVik.Common.ReferenceType)) TypeModel.ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.ReferenceType), value.GetType());
            global::System.String internalValue = value.InternalValue;
            if(internalValue != null) {
                // Field 1 with wire type 2 (length-delimited) gives the header byte (1 << 3) | 2 =
                // 0x0A, followed by the UTF-8 length and bytes.
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                ProtoWriter.WriteString(internalValue, writer);
            }
            global::System.String titanGameType = value.TitanGameType;
            if(titanGameType != null) {
                ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                ProtoWriter.WriteString(titanGameType, writer);
            }
            // With LegacyValue = 7 the writer emits header 0x18 (field 3, varint) and then 0x07.
            // With LegacyValue = 0 it still emits both bytes, which is how a stored zero stays
            // different from null.
            global::System.Nullable<global::System.Int32> legacyValue = value.LegacyValue;
            if(legacyValue != null) {
                global::System.Int32 legacy = legacyValue.GetValueOrDefault();
                ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
                ProtoWriter.WriteInt32(legacy, writer);
            }
        }
        /// <summary>
        /// Merges fields into the supplied instance, or into a new one when value is null. The loop
        /// ends when ReadFieldHeader returns 0 at the end of the current message or sub-item.
        /// </summary>
        static global::TorneVik.Common.ReferenceType Read(global::TorneVik.Common.ReferenceType value, ProtoReader reader) {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
                switch (fieldNumber) {
                    case 1:
                        // The object is created only when the first field arrives and is
                        // registered through NoteObject, so that reference-tracked data in the
                        // stream can point to this same instance. The same block repeats in every
                        // case because any field may be the first one seen.
                        if (value == null) {
                            global::TorneVik.Common.ReferenceType created = new global::TorneVik.Common.ReferenceType();
                            ProtoReader.NoteObject(created, reader);
                            value = created;
                        }
                        global::System.String internalValue = reader.ReadString();
                        // A null string from the reader leaves the existing value in place instead
                        // of clearing it.
                        if(internalValue != null)
                            value.InternalValue = internalValue;
                        continue;
                    case 2:
                        if (value == null) {
                            global::TorneVik.Common.ReferenceType created = new global::TorneVik.Common.ReferenceType();
                            ProtoReader.NoteObject(created, reader);
                            value = created;
                        }
                        global::System.String titanGameType = reader.ReadString();
                        if(titanGameType != null)
                            value.TitanGameType = titanGameType;
                        continue;
                    case 3:
                        if (value == null) {
                            global::TorneVik.Common.ReferenceType created = new global::TorneVik.Common.ReferenceType();
                            ProtoReader.NoteObject(created, reader);
                            value = created;
                        }
                        // The nullable built from ReadInt32 always has a value, so a wire 0 sets
                        // LegacyValue to 0 and not to null. When field 3 is absent, the property
                        // keeps whatever the instance already held.
                        global::System.Nullable<global::System.Int32> legacyValue = new global::System.Nullable<global::System.Int32>(reader.ReadInt32());
                        value.LegacyValue = legacyValue;
                        continue;
                    // Any field number other than 1–3 is skipped along with its payload, so data
                    // written with extra fields still decodes, but those values are lost.
                    default:
                        if (value == null) {
                            global::TorneVik.Common.ReferenceType created = new global::TorneVik.Common.ReferenceType();
                            ProtoReader.NoteObject(created, reader);
                            value = created;
                        }
                        reader.SkipField();
                        continue;
                }
            // An empty message, with no fields at all, still yields a registered instance holding
            // its constructor defaults, so this method never returns null.
            if(value == null) {
                global::TorneVik.Common.ReferenceType created = new global::TorneVik.Common.ReferenceType();
                ProtoReader.NoteObject(created, reader);
                value = created;
            }
            return value;
        }
        /// <summary>
        /// CommodityKey and CategoryKey are optional. Quantity and ItemType are always written, so
        /// even a default RewardModel encodes at least those two fields. No field 4 is written, and
        /// the reader skips a field 4 as unknown.
        /// </summary>
        static void Write(TorneVik.Common.RewardModel value, ProtoWriter writer) {
            if ((object)value.GetType() != typeof(global::TorneVik.Common.RewardModel)) TypeModel.ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.RewardModel), value.GetType());
            global::System.String commodityKey = value.CommodityKey;
            if(commodityKey != null) {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                ProtoWriter.WriteString(commodityKey, writer);
            }
            global::System.String categoryKey = value.CategoryKey;
            if(categoryKey != null) {
                ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                ProtoWriter.WriteString(categoryKey, writer);
            }
            // Quantity is written even when it is 0: field 3 gives header 0x18, and Quantity = 3
            // adds 0x03. A negative int32 takes the standard ten-byte varint.
            global::System.Int32 quantity = value.Quantity;
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteInt32(quantity, writer);
            global::TorneVik.Common.CommodityItemType itemType = value.ItemType;
            // Field 5 as a varint gives header (5 << 3) | 0 = 0x28. It is emitted before the
            // switch, so an unmapped ItemType throws after the header is already out.
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
            // Only two members map, to wire numbers 0 and 2, and no member is written as 1. Any
            // other ItemType value throws.
            switch (itemType) {
                case global::TorneVik.Common.CommodityItemType.CommodityTypeUnspecified: ProtoWriter.WriteInt32((int)0, writer); break;
                case global::TorneVik.Common.CommodityItemType.CommodityTypeTitanBomb: ProtoWriter.WriteInt32((int)2, writer); break;
                default: ProtoWriter.ThrowEnumException(writer, itemType); break;
            }
        }
        /// <summary>
        /// Field numbers 1, 2, 3 and 5 map to the four members written above, and every other
        /// number is skipped. Quantity and ItemType are assigned directly on each occurrence, so if
        /// a field repeats, the last value read wins.
        /// </summary>
        static global::TorneVik.Common.RewardModel Read(global::TorneVik.Common.RewardModel value, ProtoReader reader) {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
                switch (fieldNumber) {
                    case 1:
                        if (value == null) {
                            global::TorneVik.Common.RewardModel created = new global::TorneVik.Common.RewardModel();
                            ProtoReader.NoteObject(created, reader);
                            value = created;
                        }
                        global::System.String commodityKey = reader.ReadString();
                        if(commodityKey != null)
                            value.CommodityKey = commodityKey;
                        continue;
                    case 2:
                        if (value == null) {
                            global::TorneVik.Common.RewardModel created = new global::TorneVik.Common.RewardModel();
                            ProtoReader.NoteObject(created, reader);
                            value = created;
                        }
                        global::System.String categoryKey = reader.ReadString();
                        if(categoryKey != null)
                            value.CategoryKey = categoryKey;
                        continue;
                    case 3:
                        if (value == null) {
                            global::TorneVik.Common.RewardModel created = new global::TorneVik.Common.RewardModel();
                            ProtoReader.NoteObject(created, reader);
                            value = created;
                        }
                        value.Quantity = reader.ReadInt32();
                        continue;
                    case 5:
                        if (value == null) {
                            global::TorneVik.Common.RewardModel created = new global::TorneVik.Common.RewardModel();
                            ProtoReader.NoteObject(created, reader);
                            value = created;
                        }
                        // The enum translation mirrors the writer: raw 0 and 2 map to the two
                        // members, while a raw 1, or any other number, throws instead of setting
                        // ItemType.
                        int raw = reader.ReadInt32();
                        switch (raw) {
                            case (int)0: value.ItemType = global::TorneVik.Common.CommodityItemType.CommodityTypeUnspecified; break;
                            case (int)2: value.ItemType = global::TorneVik.Common.CommodityItemType.CommodityTypeTitanBomb; break;
                            default: reader.ThrowEnumException(typeof(global::TorneVik.Common.CommodityItemType), raw); break;
                        }
                        continue;
                    default:
                        if (value == null) {
                            global::TorneVik.Common.RewardModel created = new global::TorneVik.Common.RewardModel();
                            ProtoReader.NoteObject(created, reader);
                            value = created;
                        }
                        reader.SkipField();
                        continue;
                }
            if(value == null) {
                global::TorneVik.Common.RewardModel created = new global::TorneVik.Common.RewardModel();
                ProtoReader.NoteObject(created, reader);
                value = created;
            }
            return value;
        }
        /// <summary>
        /// Each dictionary entry becomes its own length-delimited field 1 holding a nested
        /// key/value message, in the dictionary's enumeration order. A null dictionary writes
        /// nothing, and an empty one also writes nothing, so the reader cannot tell the two apart.
        /// </summary>
        static void Write(TorneVik.Common.StorefrontVariablesRequest value, ProtoWriter writer) {
            if ((object)value.GetType() != typeof(global::TorneVik.Common.StorefrontVariablesRequest)) TypeModel.ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.StorefrontVariablesRequest), value.GetType());
            global::System.Collections.Generic.Dictionary<global::System.String, global::System.String> values = value.StorefrontVariableValues;
            if(values != null) {
                global::System.Collections.Generic.Dictionary<global::System.String, global::System.String> items = values;
                foreach (var pair in items) {
                    ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                    // The pair is a struct, so no object instance is given to StartSubItem, and no
                    // recursion check is made for the entry. The token must be passed to
                    // EndSubItem after the pair's own Write so that the length prefix can be
                    // completed.
                    SubItemToken token = ProtoWriter.StartSubItem(null, writer);
                    // Delegates to the KeyValuePair overload of Write, which encodes the key and
                    // value inside the sub-item opened just above.
                    Write(pair, writer);
                    ProtoWriter.EndSubItem(token, writer);
                }
            }
        }
        /// <summary>
        /// Decodes storefront variables into StorefrontVariableValues. Runs of field 1 entries are
        /// gathered in one pass of the inner loop, and field 1 entries separated by other fields
        /// re-enter case 1 and add to the same dictionary.
        /// </summary>
        static global::TorneVik.Common.StorefrontVariablesRequest Read(global::TorneVik.Common.StorefrontVariablesRequest value, ProtoReader reader) {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
                switch (fieldNumber) {
                    case 1:
                        if (value == null) {
                            global::TorneVik.Common.StorefrontVariablesRequest created = new global::TorneVik.Common.StorefrontVariablesRequest();
                            ProtoReader.NoteObject(created, reader);
                            value = created;
                        }
                        // When the object already holds a dictionary, entries are added to it in
                        // place. Otherwise a new dictionary is built and assigned at the end.
                        global::System.Collections.Generic.Dictionary<global::System.String, global::System.String> values = value.StorefrontVariableValues;
                        global::System.Collections.Generic.Dictionary<global::System.String, global::System.String> originalValues = values;
                        if(values == null)
                            values = new global::System.Collections.Generic.Dictionary<global::System.String, global::System.String>();
                        // The current field number is captured so that TryReadFieldHeader below
                        // consumes the next header only when it is another field 1. A different
                        // header is left for the outer while loop to handle.
                        int repeatedField = reader.FieldNumber;
                        do {
                            global::System.Collections.Generic.Dictionary<global::System.String, global::System.String> target = values;
                            global::System.Collections.Generic.KeyValuePair<global::System.String, global::System.String> pair;
                            pair = default(global::System.Collections.Generic.KeyValuePair<global::System.String, global::System.String>);
                            // Each entry starts from a default pair and is filled by the
                            // KeyValuePair overload of Read within its own sub-item. Its token
                            // must be closed before the next entry is read.
                            global::System.Collections.Generic.KeyValuePair<global::System.String, global::System.String> seed = pair;
                            SubItemToken token = ProtoReader.StartSubItem(reader);
                            global::System.Collections.Generic.KeyValuePair<global::System.String, global::System.String> item = Read(seed, reader);
                            ProtoReader.EndSubItem(token, reader);
                            // Dictionary.Add throws on a key already present, so a stream carrying
                            // the key "a" twice, or a key that is already in an existing
                            // dictionary, fails the whole read. A null key also makes Add throw.
                            target.Add(item.Key, item.Value);
                        } while (reader.TryReadFieldHeader(repeatedField));
                        // With a null property, values is the new dictionary, the references
                        // differ, and it is assigned. With an existing dictionary, the references
                        // match, values becomes null, and no reassignment is needed because the
                        // entries went into it directly.
                        values = (object)originalValues == (object)values ? null : values;
                        if(values != null)
                            value.StorefrontVariableValues = values;
                        continue;
                    default:
                        if (value == null) {
                            global::TorneVik.Common.StorefrontVariablesRequest created = new global::TorneVik.Common.StorefrontVariablesRequest();
                            ProtoReader.NoteObject(created, reader);
                            value = created;
                        }
                        reader.SkipField();
                        continue;
                }
            if(value == null) {
                global::TorneVik.Common.StorefrontVariablesRequest created = new global::TorneVik.Common.StorefrontVariablesRequest();
                ProtoReader.NoteObject(created, reader);
                value = created;
            }
            return value;
        }
        /// <summary>
        /// Fields 1 and 2 are always written, and SaleMessage is optional. The field numbers differ
        /// from UserSaleAssignment, so the two types' bytes cannot be read as each other.
        /// </summary>
        static void Write(TorneVik.Common.TimeLimitedSaleModel value, ProtoWriter writer) {
            if ((object)value.GetType() != typeof(global::TorneVik.Common.TimeLimitedSaleModel)) TypeModel.ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.TimeLimitedSaleModel), value.GetType());
            System.DateTime startTime = value.StartTime;
            // The DateTime is written by BclHelpers as a nested message, hence the
            // length-delimited wire type. It is emitted even for default(DateTime).
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            BclHelpers.WriteDateTime(startTime, writer);
            // The duration is a plain int32 count in seconds. A value of 3600 encodes as header
            // 0x10 followed by the two-byte varint 0x90 0x1C.
            global::System.Int32 durationSeconds = value.DurationSeconds;
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt32(durationSeconds, writer);
            global::System.String saleMessage = value.SaleMessage;
            if(saleMessage != null) {
                ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
                ProtoWriter.WriteString(saleMessage, writer);
            }
        }
        /// <summary>
        /// StartTime and DurationSeconds are overwritten on each occurrence. SaleMessage is
        /// assigned only when the string read is not null, and every other number is skipped.
        /// </summary>
        static global::TorneVik.Common.TimeLimitedSaleModel Read(global::TorneVik.Common.TimeLimitedSaleModel value, ProtoReader reader) {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
                switch (fieldNumber) {
                    case 1:
                        if (value == null) {
                            global::TorneVik.Common.TimeLimitedSaleModel created = new global::TorneVik.Common.TimeLimitedSaleModel();
                            ProtoReader.NoteObject(created, reader);
                            value = created;
                        }
                        // BclHelpers.ReadDateTime reads the nested message that WriteDateTime
                        // produced, so field 1 must hold that length-delimited form and not a raw
                        // integer.
                        System.DateTime startTime = BclHelpers.ReadDateTime(reader);
                        value.StartTime = startTime;
                        continue;
                    case 2:
                        if (value == null) {
                            global::TorneVik.Common.TimeLimitedSaleModel created = new global::TorneVik.Common.TimeLimitedSaleModel();
                            ProtoReader.NoteObject(created, reader);
                            value = created;
                        }
                        value.DurationSeconds = reader.ReadInt32();
                        continue;
                    case 3:
                        if (value == null) {
                            global::TorneVik.Common.TimeLimitedSaleModel created = new global::TorneVik.Common.TimeLimitedSaleModel();
                            ProtoReader.NoteObject(created, reader);
                            value = created;
                        }
                        global::System.String saleMessage = reader.ReadString();
                        if(saleMessage != null)
                            value.SaleMessage = saleMessage;
                        continue;
                    default:
                        if (value == null) {
                            global::TorneVik.Common.TimeLimitedSaleModel created = new global::TorneVik.Common.TimeLimitedSaleModel();
                            ProtoReader.NoteObject(created, reader);
                            value = created;
                        }
                        reader.SkipField();
                        continue;
                }
            if(value == null) {
                global::TorneVik.Common.TimeLimitedSaleModel created = new global::TorneVik.Common.TimeLimitedSaleModel();
                ProtoReader.NoteObject(created, reader);
                value = created;
            }
            return value;
        }
        /// <summary>
        /// Uses the same layout as the time-limited sale, with VariantId added as field 1 and the
        /// other three members shifted to fields 2–4. VariantId, StartTime and DurationSeconds are
        /// always written, even when zero or default.
        /// </summary>
        static void Write(TorneVik.Common.UserSaleAssignment value, ProtoWriter writer) {
            if ((object)value.GetType() != typeof(global::TorneVik.Common.UserSaleAssignment)) TypeModel.ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.UserSaleAssignment), value.GetType());
            global::System.Int32 variantId = value.VariantId;
            // Field 1 as a varint gives header 0x08. VariantId = 5 then adds the single byte 0x05.
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(variantId, writer);
            System.DateTime startTime = value.StartTime;
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            BclHelpers.WriteDateTime(startTime, writer);
            global::System.Int32 durationSeconds = value.DurationSeconds;
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteInt32(durationSeconds, writer);
            global::System.String saleMessage = value.SaleMessage;
            if(saleMessage != null) {
                ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
                ProtoWriter.WriteString(saleMessage, writer);
            }
        }
        /// <summary>
        /// Fields 1–4 set VariantId, StartTime, DurationSeconds and SaleMessage in that order.
        /// Numbers above 4, or 0 when the loop allows it, fall to the default case and are skipped.
        /// </summary>
        static global::TorneVik.Common.UserSaleAssignment Read(global::TorneVik.Common.UserSaleAssignment value, ProtoReader reader) {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
                switch (fieldNumber) {
                    case 1:
                        if (value == null) {
                            global::TorneVik.Common.UserSaleAssignment created = new global::TorneVik.Common.UserSaleAssignment();
                            ProtoReader.NoteObject(created, reader);
                            value = created;
                        }
                        value.VariantId = reader.ReadInt32();
                        continue;
                    case 2:
                        if (value == null) {
                            global::TorneVik.Common.UserSaleAssignment created = new global::TorneVik.Common.UserSaleAssignment();
                            ProtoReader.NoteObject(created, reader);
                            value = created;
                        }
                        // Field 2 here carries the nested DateTime message, which in the
                        // time-limited sale type sits at field 1.
                        System.DateTime startTime = BclHelpers.ReadDateTime(reader);
                        value.StartTime = startTime;
                        continue;
                    case 3:
                        if (value == null) {
                            global::TorneVik.Common.UserSaleAssignment created = new global::TorneVik.Common.UserSaleAssignment();
                            ProtoReader.NoteObject(created, reader);
                            value = created;
                        }
                        value.DurationSeconds = reader.ReadInt32();
                        continue;
                    case 4:
                        if (value == null) {
                            global::TorneVik.Common.UserSaleAssignment created = new global::TorneVik.Common.UserSaleAssignment();
                            ProtoReader.NoteObject(created, reader);
                            value = created;
                        }
                        global::System.String saleMessage = reader.ReadString();
                        if(saleMessage != null)
                            value.SaleMessage = saleMessage;
                        continue;
                    default:
                        if (value == null) {
                            global::TorneVik.Common.UserSaleAssignment created = new global::TorneVik.Common.UserSaleAssignment();
                            ProtoReader.NoteObject(created, reader);
                            value = created;
                        }
                        reader.SkipField();
                        continue;
                }
            if(value == null) {
                global::TorneVik.Common.UserSaleAssignment created = new global::TorneVik.Common.UserSaleAssignment();
                ProtoReader.NoteObject(created, reader);
                value = created;
            }
            return value;
        }
        /// <summary>
        /// Writes four repeated lists of nested messages at fields 1, 2, 4 and 5; field 3 is not
        /// used. Each element gets its own header and sub-item, and a null list writes nothing for
        /// its field.
        /// </summary>
        static void Write(TorneVik.Common.V3PurchaseCreateResponse value, ProtoWriter writer) {
            if ((object)value.GetType() != typeof(global::TorneVik.Common.V3PurchaseCreateResponse)) TypeModel.ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.V3PurchaseCreateResponse), value.GetType());
            global::System.Collections.Generic.IList<global::TorneVik.Common.InventoryInfo> gifts = value.Gifts;
            if(gifts != null) {
                global::System.Collections.Generic.IList<global::TorneVik.Common.InventoryInfo> list = gifts;
                foreach (global::TorneVik.Common.InventoryInfo gift in list) {
                    ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                    // The element itself is passed to StartSubItem so the writer can notice an
                    // object nested inside itself. The InventoryInfo overload of Write encodes the
                    // element's body before the token closes the length.
                    SubItemToken token = ProtoWriter.StartSubItem(gift, writer);
                    Write(gift, writer);
                    ProtoWriter.EndSubItem(token, writer);
                }
            }
            global::System.Collections.Generic.IList<global::TorneVik.Common.InventoryInfo> inventory = value.Inventory;
            if(inventory != null) {
                global::System.Collections.Generic.IList<global::TorneVik.Common.InventoryInfo> list = inventory;
                foreach (global::TorneVik.Common.InventoryInfo item in list) {
                    ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                    SubItemToken token = ProtoWriter.StartSubItem(item, writer);
                    Write(item, writer);
                    ProtoWriter.EndSubItem(token, writer);
                }
            }
            // Purchases and PurchasedItems are concrete List types, while Gifts and Inventory are
            // typed as IList. Both kinds are written the same way, at fields 4 and 5.
            global::System.Collections.Generic.List<global::TorneVik.Common.CommodityInfoDto> purchases = value.Purchases;
            if(purchases != null) {
                global::System.Collections.Generic.List<global::TorneVik.Common.CommodityInfoDto> list = purchases;
                foreach (global::TorneVik.Common.CommodityInfoDto purchase in list) {
                    ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
                    SubItemToken token = ProtoWriter.StartSubItem(purchase, writer);
                    Write(purchase, writer);
                    ProtoWriter.EndSubItem(token, writer);
                }
            }
            global::System.Collections.Generic.List<global::TorneVik.Common.CommodityInfoDto> purchasedItems = value.PurchasedItems;
            if(purchasedItems != null) {
                global::System.Collections.Generic.List<global::TorneVik.Common.CommodityInfoDto> list = purchasedItems;
                foreach (global::TorneVik.Common.CommodityInfoDto purchasedItem in list) {
                    ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
                    SubItemToken token = ProtoWriter.StartSubItem(purchasedItem, writer);
                    Write(purchasedItem, writer);
                    ProtoWriter.EndSubItem(token, writer);
                }
            }
        }
        /// <summary>
        /// Each list field collects consecutive elements with the same number in one do/while, then
        /// attaches the list only when it was created here. Field 3 and every other unknown number
        /// are skipped.
        /// </summary>
        static global::TorneVik.Common.V3PurchaseCreateResponse Read(global::TorneVik.Common.V3PurchaseCreateResponse value, ProtoReader reader) {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
                switch (fieldNumber) {
                    case 1:
                        if (value == null) {
                            global::TorneVik.Common.V3PurchaseCreateResponse created = new global::TorneVik.Common.V3PurchaseCreateResponse();
                            ProtoReader.NoteObject(created, reader);
                            value = created;
                        }
                        global::System.Collections.Generic.IList<global::TorneVik.Common.InventoryInfo> gifts = value.Gifts;
                        global::System.Collections.Generic.IList<global::TorneVik.Common.InventoryInfo> originalGifts = gifts;
                        // A new List is made only when the property is null. An existing list, for
                        // example one set by a constructor, receives the elements in place, so
                        // elements it already held stay ahead of the decoded ones.
                        if(gifts == null)
                            gifts = new global::System.Collections.Generic.List<global::TorneVik.Common.InventoryInfo>();
                        int giftsField = reader.FieldNumber;
                        do {
                            global::System.Collections.Generic.IList<global::TorneVik.Common.InventoryInfo> giftsTarget = gifts;
                            SubItemToken giftToken = ProtoReader.StartSubItem(reader);
                            // Each element is read with a null seed, so the InventoryInfo overload
                            // of Read creates a new object for it and does not merge into an
                            // existing element.
                            global::TorneVik.Common.InventoryInfo gift = Read((global::TorneVik.Common.InventoryInfo)null, reader);
                            ProtoReader.EndSubItem(giftToken, reader);
                            // Every decoded element is appended, duplicates included, so three
                            // field 1 entries in the stream give three list items.
                            giftsTarget.Add(gift);
                        } while (reader.TryReadFieldHeader(giftsField));
                        // Same reference means the elements went into the existing list, so there
                        // is nothing to assign. A different reference means this list was created
                        // here and must be stored on the object.
                        gifts = (object)originalGifts == (object)gifts ? null : gifts;
                        if(gifts != null)
                            value.Gifts = gifts;
                        continue;
                    case 2:
                        if (value == null) {
                            global::TorneVik.Common.V3PurchaseCreateResponse created = new global::TorneVik.Common.V3PurchaseCreateResponse();
                            ProtoReader.NoteObject(created, reader);
                            value = created;
                        }
                        global::System.Collections.Generic.IList<global::TorneVik.Common.InventoryInfo> inventory = value.Inventory;
                        global::System.Collections.Generic.IList<global::TorneVik.Common.InventoryInfo> originalInventory = inventory;
                        if(inventory == null)
                            inventory = new global::System.Collections.Generic.List<global::TorneVik.Common.InventoryInfo>();
                        int inventoryField = reader.FieldNumber;
                        do {
                            global::System.Collections.Generic.IList<global::TorneVik.Common.InventoryInfo> inventoryTarget = inventory;
                            SubItemToken inventoryToken = ProtoReader.StartSubItem(reader);
                            global::TorneVik.Common.InventoryInfo inventoryItem = Read((global::TorneVik.Common.InventoryInfo)null, reader);
                            ProtoReader.EndSubItem(inventoryToken, reader);
                            inventoryTarget.Add(inventoryItem);
                        } while (reader.TryReadFieldHeader(inventoryField));
                        inventory = (object)originalInventory == (object)inventory ? null : inventory;
                        if(inventory != null)
                            value.Inventory = inventory;
                        continue;
                    case 4:
                        if (value == null) {
                            global::TorneVik.Common.V3PurchaseCreateResponse created = new global::TorneVik.Common.V3PurchaseCreateResponse();
                            ProtoReader.NoteObject(created, reader);
                            value = created;
                        }
                        global::System.Collections.Generic.List<global::TorneVik.Common.CommodityInfoDto> purchases = value.Purchases;
                        global::System.Collections.Generic.List<global::TorneVik.Common.CommodityInfoDto> originalPurchases = purchases;
                        if(purchases == null)
                            purchases = new global::System.Collections.Generic.List<global::TorneVik.Common.CommodityInfoDto>();
                        int purchasesField = reader.FieldNumber;
                        do {
                            global::System.Collections.Generic.List<global::TorneVik.Common.CommodityInfoDto> purchasesTarget = purchases;
                            SubItemToken purchaseToken = ProtoReader.StartSubItem(reader);
                            // Each purchase is decoded by the CommodityInfoDto overload of Read
                            // inside its own sub-item. The token is closed before
                            // TryReadFieldHeader looks for another field 4.
                            global::TorneVik.Common.CommodityInfoDto purchase = Read((global::TorneVik.Common.CommodityInfoDto)null, reader);
                            ProtoReader.EndSubItem(purchaseToken, reader);
                            purchasesTarget.Add(purchase);
                        } while (reader.TryReadFieldHeader(purchasesField));
                        purchases = (object)originalPurchases == (object)purchases ? null : purchases;
                        if(purchases != null)
                            value.Purchases = purchases;
                        continue;
                    case 5:
                        if (value == null) {
                            global::TorneVik.Common.V3PurchaseCreateResponse created = new global::TorneVik.Common.V3PurchaseCreateResponse();
                            ProtoReader.NoteObject(created, reader);
                            value = created;
                        }
                        global::System.Collections.Generic.List<global::TorneVik.Common.CommodityInfoDto> purchasedItems = value.PurchasedItems;
                        global::System.Collections.Generic.List<global::TorneVik.Common.CommodityInfoDto> originalPurchasedItems = purchasedItems;
                        if(purchasedItems == null)
                            purchasedItems = new global::System.Collections.Generic.List<global::TorneVik.Common.CommodityInfoDto>();
                        int purchasedItemsField = reader.FieldNumber;
                        do {
                            global::System.Collections.Generic.List<global::TorneVik.Common.CommodityInfoDto> purchasedItemsTarget = purchasedItems;
                            SubItemToken purchasedItemToken = ProtoReader.StartSubItem(reader);
                            // Field 5 elements use the same CommodityInfoDto overload as field 4
                            // but go into PurchasedItems, so the two lists stay separate even
                            // though their element type is the same.
                            global::TorneVik.Common.CommodityInfoDto purchasedItem = Read((global::TorneVik.Common.CommodityInfoDto)null, reader);
                            ProtoReader.EndSubItem(purchasedItemToken, reader);
                            purchasedItemsTarget.Add(purchasedItem);
                        } while (reader.TryReadFieldHeader(purchasedItemsField));
                        purchasedItems = (object)originalPurchasedItems == (object)purchasedItems ? null : purchasedItems;
                        if(purchasedItems != null)
                            value.PurchasedItems = purchasedItems;
                        continue;
                    default:
                        if (value == null) {
                            global::TorneVik.Common.V3PurchaseCreateResponse created = new global::TorneVik.Common.V3PurchaseCreateResponse();
                            ProtoReader.NoteObject(created, reader);
                            value = created;
                        }
                        reader.SkipField();
                        continue;
                }
            if(value == null) {
                global::TorneVik.Common.V3PurchaseCreateResponse created = new global::TorneVik.Common.V3PurchaseCreateResponse();
                ProtoReader.NoteObject(created, reader);
                value = created;
            }
            return value;
        }
        /// <summary>
        /// Writes RewardId as an optional string at field 1, then each granted reward as a nested
        /// message at field 2. The exact-type check rejects derived instances, as in every writer
        /// here.
        /// </summary>
        static void Write(TorneVik.Common.ClaimRewardResponse value, ProtoWriter writer) {
            if ((object)value.GetType() != typeof(global::TorneVik.Common.ClaimRewardResponse)) TypeModel.ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.ClaimRewardResponse), value.GetType());
            global::System.String rewardId = value.RewardId;
            if(rewardId != null) {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                ProtoWriter.WriteString(rewardId, writer);
            }
            // A null RewardsReceived writes nothing for field 2. Otherwise every element, in list
            // order, gets its own header and sub-item, encoded by the GrantedRewardDto overload of
            // Write.
            global::System.Collections.Generic.List<global::TorneVik.Common.GrantedRewardDto> rewardsReceived = value.RewardsReceived;
            if(rewardsReceived != null) {
                global::System.Collections.Generic.List<global::TorneVik.Common.GrantedRewardDto> list = rewardsReceived;
                foreach (global::TorneVik.Common.GrantedRewardDto reward in list) {
                    ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                    // Passing the reward to StartSubItem enables the writer's recursion check for
                    // this element, and EndSubItem with the same token completes its length
                    // prefix.
                    SubItemToken token = ProtoWriter.StartSubItem(reward, writer);
                    Write(reward, writer);
                    ProtoWriter.EndSubItem(token, writer);
                }
            }
        }
    }
}
