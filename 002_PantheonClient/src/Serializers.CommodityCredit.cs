/*
 * Hand-written protobuf-net read and write routines for four commodity types, all static members
 * of the partial Serializers type model. Each Write checks the exact runtime type and then emits
 * fields in ascending field-number order. Integers, booleans and non-nullable enums are written
 * unconditionally; strings, nullable values and nested messages are written only when present.
 * Each Read loops over field headers until the reader reports the end of the current message,
 * creating the target object on the first field and registering it with the reader, so an empty
 * message still yields a fresh instance and never null. Enum members travel as explicit integer
 * codes mapped in both directions, and CommodityCreditRequest nests two sub-messages handled by
 * other Read and Write overloads of the same class.
 */
using ProtoBuf;
using ProtoBuf.Meta;
using System;
using System.Collections.Generic;
using TorneVik.Common;
namespace Pantheon.Client
{
    public sealed partial class Serializers : TypeModel
    {
        /// <summary>
        /// Deserializes a Commodity from the current message. When the caller passes an existing
        /// instance, the fields found on the wire overwrite its properties and every field absent
        /// from the stream keeps its previous value, so this works as a merge. When the caller
        /// passes null, a new Commodity is created. Fields may arrive in any order, and if a field
        /// number repeats, the last value read wins.
        /// </summary>
        private static TorneVik.Common.Commodity Read(TorneVik.Common.Commodity instance, ProtoBuf.ProtoReader source)
        {
            int num;
            // ReadFieldHeader returns the next field number and returns zero at the end of the
            // stream or at the boundary of the enclosing sub-item, which ends the loop. For a
            // header byte 0x08, the field number is 0x08 >> 3 = 1 and the wire type is 0 (varint),
            // so control goes to case 1.
            while ((num = source.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        // The same lazy-creation block opens every case, the default branch and
                        // the code after the loop. Whichever branch runs first creates the object,
                        // and later branches find it non-null. Any new case added here must repeat
                        // the block before it touches instance, or it will dereference null when
                        // its field is the first one in the stream.
                        if (instance == null)
                        {
                            global::TorneVik.Common.Commodity remotingObject = new global::TorneVik.Common.Commodity();
                            // NoteObject records the freshly created object with the reader, which
                            // protobuf-net uses to track objects built during deserialization. It
                            // is called only for objects created here and never for a
                            // caller-supplied instance.
                            ProtoBuf.ProtoReader.NoteObject(remotingObject, source);
                            instance = remotingObject;
                        }
                        // Reads a varint-encoded 32-bit integer. For example, the bytes 0x96 0x01
                        // give 0x16 + (0x01 << 7) = 22 + 128 = 150.
                        int num2 = source.ReadInt32();
                        instance.Id = num2;
                        continue;
                    case 2:
                        if (instance == null)
                        {
                            global::TorneVik.Common.Commodity remotingObject = new global::TorneVik.Common.Commodity();
                            ProtoBuf.ProtoReader.NoteObject(remotingObject, source);
                            instance = remotingObject;
                        }
                        string s = source.ReadString();
                        // A null string leaves the existing Name untouched instead of clearing it.
                        // The other string cases use the same guard.
                        if (s != null)
                        {
                            instance.Name = s;
                        }
                        continue;
                    case 3:
                        if (instance == null)
                        {
                            global::TorneVik.Common.Commodity remotingObject = new global::TorneVik.Common.Commodity();
                            ProtoBuf.ProtoReader.NoteObject(remotingObject, source);
                            instance = remotingObject;
                        }
                        string s2 = source.ReadString();
                        if (s2 != null)
                        {
                            instance.PluralName = s2;
                        }
                        continue;
                    case 4:
                        if (instance == null)
                        {
                            global::TorneVik.Common.Commodity remotingObject = new global::TorneVik.Common.Commodity();
                            ProtoBuf.ProtoReader.NoteObject(remotingObject, source);
                            instance = remotingObject;
                        }
                        int num3 = source.ReadInt32();
                        instance.CategoryId = num3;
                        continue;
                    case 5:
                        if (instance == null)
                        {
                            global::TorneVik.Common.Commodity remotingObject = new global::TorneVik.Common.Commodity();
                            ProtoBuf.ProtoReader.NoteObject(remotingObject, source);
                            instance = remotingObject;
                        }
                        // Booleans arrive as varints, and the value is assigned unconditionally,
                        // so a false on the wire overwrites a true already in the instance.
                        bool b = source.ReadBoolean();
                        instance.IsExternal = b;
                        continue;
                    case 6:
                        if (instance == null)
                        {
                            global::TorneVik.Common.Commodity remotingObject = new global::TorneVik.Common.Commodity();
                            ProtoBuf.ProtoReader.NoteObject(remotingObject, source);
                            instance = remotingObject;
                        }
                        string s3 = source.ReadString();
                        if (s3 != null)
                        {
                            instance.MappedType = s3;
                        }
                        continue;
                    case 7:
                        if (instance == null)
                        {
                            global::TorneVik.Common.Commodity remotingObject = new global::TorneVik.Common.Commodity();
                            ProtoBuf.ProtoReader.NoteObject(remotingObject, source);
                            instance = remotingObject;
                        }
                        // The value goes straight to MappedValue with no null check, so reading
                        // field 7 always sets it, including to 0.
                        var mappedValue = source.ReadInt32();
                        instance.MappedValue = mappedValue;
                        continue;
                    case 8:
                        if (instance == null)
                        {
                            global::TorneVik.Common.Commodity remotingObject = new global::TorneVik.Common.Commodity();
                            ProtoBuf.ProtoReader.NoteObject(remotingObject, source);
                            instance = remotingObject;
                        }
                        string s4 = source.ReadString();
                        if (s4 != null)
                        {
                            instance.Key = s4;
                        }
                        continue;
                    case 9:
                        if (instance == null)
                        {
                            global::TorneVik.Common.Commodity remotingObject = new global::TorneVik.Common.Commodity();
                            ProtoBuf.ProtoReader.NoteObject(remotingObject, source);
                            instance = remotingObject;
                        }
                        var cap = source.ReadInt32();
                        instance.Cap = cap;
                        continue;
                    case 10:
                        if (instance == null)
                        {
                            global::TorneVik.Common.Commodity remotingObject = new global::TorneVik.Common.Commodity();
                            ProtoBuf.ProtoReader.NoteObject(remotingObject, source);
                            instance = remotingObject;
                        }
                        var rechargeAmount = source.ReadInt32();
                        instance.RechargeAmount = rechargeAmount;
                        continue;
                    case 11:
                        if (instance == null)
                        {
                            global::TorneVik.Common.Commodity remotingObject = new global::TorneVik.Common.Commodity();
                            ProtoBuf.ProtoReader.NoteObject(remotingObject, source);
                            instance = remotingObject;
                        }
                        // RechargeTime is read with protobuf-net's BCL helper, which decodes its
                        // own TimeSpan representation rather than a plain varint. Whatever writes
                        // field 11 must use the matching BclHelpers encoding, or this read will
                        // not line up.
                        var timeSpan = ProtoBuf.BclHelpers.ReadTimeSpan(source);
                        instance.RechargeTime = timeSpan;
                        continue;
                    case 12:
                        if (instance == null)
                        {
                            global::TorneVik.Common.Commodity remotingObject = new global::TorneVik.Common.Commodity();
                            ProtoBuf.ProtoReader.NoteObject(remotingObject, source);
                            instance = remotingObject;
                        }
                        string s5 = source.ReadString();
                        if (s5 != null)
                        {
                            instance.Metadata = s5;
                        }
                        continue;
                    case 13:
                        if (instance == null)
                        {
                            global::TorneVik.Common.Commodity remotingObject = new global::TorneVik.Common.Commodity();
                            ProtoBuf.ProtoReader.NoteObject(remotingObject, source);
                            instance = remotingObject;
                        }
                        // Field 13 sets the boolean System property. The local is named like the
                        // string locals but holds a bool.
                        bool s6 = source.ReadBoolean();
                        instance.System = s6;
                        continue;
                    case 14:
                        if (instance == null)
                        {
                            global::TorneVik.Common.Commodity remotingObject = new global::TorneVik.Common.Commodity();
                            ProtoBuf.ProtoReader.NoteObject(remotingObject, source);
                            instance = remotingObject;
                        }
                        bool active = source.ReadBoolean();
                        instance.Active = active;
                        continue;
                    case 15:
                        if (instance == null)
                        {
                            global::TorneVik.Common.Commodity remotingObject = new global::TorneVik.Common.Commodity();
                            ProtoBuf.ProtoReader.NoteObject(remotingObject, source);
                            instance = remotingObject;
                        }
                        bool consumable = source.ReadBoolean();
                        instance.Consumable = consumable;
                        continue;
                    case 16:
                        if (instance == null)
                        {
                            global::TorneVik.Common.Commodity remotingObject = new global::TorneVik.Common.Commodity();
                            ProtoBuf.ProtoReader.NoteObject(remotingObject, source);
                            instance = remotingObject;
                        }
                        var capIncreaseCommodityId = source.ReadInt32();
                        instance.CapIncreaseCommodityId = capIncreaseCommodityId;
                        continue;
                    case 17:
                        if (instance == null)
                        {
                            global::TorneVik.Common.Commodity remotingObject = new global::TorneVik.Common.Commodity();
                            ProtoBuf.ProtoReader.NoteObject(remotingObject, source);
                            instance = remotingObject;
                        }
                        // Field 17 is the highest number this reader maps for Commodity. Numbers
                        // above it, and any gaps, fall through to the default branch.
                        instance.HardCapped = source.ReadBoolean();
                        continue;
                    // Unknown field numbers still force creation of the instance and then have
                    // their payload consumed by SkipField according to the wire type. Without the
                    // skip, the next header read would start inside the unread payload.
                    default:
                        if (instance == null)
                        {
                            global::TorneVik.Common.Commodity remotingObject = new global::TorneVik.Common.Commodity();
                            ProtoBuf.ProtoReader.NoteObject(remotingObject, source);
                            instance = remotingObject;
                        }
                        source.SkipField();
                        continue;
                }
            }
            // This block is reached when the message held no fields at all, for example an empty
            // stream or a zero-length sub-item. The method then returns a new default Commodity,
            // so callers never receive null.
            if (instance == null)
            {
                global::TorneVik.Common.Commodity remotingObject = new global::TorneVik.Common.Commodity();
                ProtoBuf.ProtoReader.NoteObject(remotingObject, source);
                instance = remotingObject;
            }
            return instance;
        }
        /// <summary>
        /// Serializes a CommodityCategory as four fields in order 1 to 4. Id and System are always
        /// emitted, even when 0 or false, while Name and Key are emitted only when non-null. An
        /// instance with Id 5, null strings and System false therefore becomes the bytes 08 05 20
        /// 00.
        /// </summary>
        private static void Write(TorneVik.Common.CommodityCategory instance, ProtoBuf.ProtoWriter dest)
        {
            // Only the exact CommodityCategory type is accepted, and a derived type is rejected
            // through ThrowUnexpectedSubtype. The instance must not be null, because GetType on a
            // null reference throws before any byte is written.
            if (instance.GetType() != typeof(global::TorneVik.Common.CommodityCategory)) TypeModel.ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.CommodityCategory), instance.GetType());

            int num = instance.Id;
            // The header packs field number and wire type as (field << 3) | type. For field 1 as a
            // varint that is (1 << 3) | 0 = 8.
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            // A negative Id is written as a sign-extended varint. That takes ten bytes, where
            // small non-negative values take one.
            ProtoBuf.ProtoWriter.WriteInt32(num, dest);
            string s = instance.Name;
            if (s != null)
            {
                // Strings use the length-delimited wire type. The header for field 2 is (2 << 3) |
                // 2 = 18 (0x12), followed by the UTF-8 byte length and the bytes.
                ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(s, dest);
            }
            string s2 = instance.Key;
            if (s2 != null)
            {
                ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(s2, dest);
            }
            bool b = instance.System;
            // System is emitted even when false, so a reader always sees field 4 from this writer.
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteBoolean(b, dest);
        }
        /// <summary>
        /// Deserializes a CommodityCategory using the same field numbers as the Write above. It
        /// follows the same merge-or-create pattern as the Commodity reader, so a caller-supplied
        /// instance keeps properties that are absent from the stream.
        /// </summary>
        private static TorneVik.Common.CommodityCategory Read(TorneVik.Common.CommodityCategory instance, ProtoBuf.ProtoReader source)
        {
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        if (instance == null)
                        {
                            global::TorneVik.Common.CommodityCategory remotingObject = new global::TorneVik.Common.CommodityCategory();
                            ProtoBuf.ProtoReader.NoteObject(remotingObject, source);
                            instance = remotingObject;
                        }
                        // This case reads and assigns in one statement. The behaviour matches the
                        // Commodity reader's separate read and assign.
                        instance.Id = source.ReadInt32();
                        continue;
                    case 2:
                        if (instance == null)
                        {
                            global::TorneVik.Common.CommodityCategory remotingObject = new global::TorneVik.Common.CommodityCategory();
                            ProtoBuf.ProtoReader.NoteObject(remotingObject, source);
                            instance = remotingObject;
                        }
                        string s = source.ReadString();
                        if (s != null)
                        {
                            instance.Name = s;
                        }
                        continue;
                    case 3:
                        if (instance == null)
                        {
                            global::TorneVik.Common.CommodityCategory remotingObject = new global::TorneVik.Common.CommodityCategory();
                            ProtoBuf.ProtoReader.NoteObject(remotingObject, source);
                            instance = remotingObject;
                        }
                        string s2 = source.ReadString();
                        if (s2 != null)
                        {
                            instance.Key = s2;
                        }
                        continue;
                    case 4:
                        if (instance == null)
                        {
                            global::TorneVik.Common.CommodityCategory remotingObject = new global::TorneVik.Common.CommodityCategory();
                            ProtoBuf.ProtoReader.NoteObject(remotingObject, source);
                            instance = remotingObject;
                        }
                        bool b = source.ReadBoolean();
                        instance.System = b;
                        continue;
                    // Field numbers other than 1 to 4 are skipped, so a stream carrying extra
                    // fields still deserializes into this type.
                    default:
                        if (instance == null)
                        {
                            global::TorneVik.Common.CommodityCategory remotingObject = new global::TorneVik.Common.CommodityCategory();
                            ProtoBuf.ProtoReader.NoteObject(remotingObject, source);
                            instance = remotingObject;
                        }
                        source.SkipField();
                        continue;
                }
            }
            // An empty message yields a new default CommodityCategory, never null.
            if (instance == null)
            {
                global::TorneVik.Common.CommodityCategory remotingObject = new global::TorneVik.Common.CommodityCategory();
                ProtoBuf.ProtoReader.NoteObject(remotingObject, source);
                instance = remotingObject;
            }
            return instance;
        }
        /// <summary>
        /// Serializes a CommodityCredit. The writer uses field numbers 1, 3 to 12 and 14, so
        /// numbers 2 and 13 never appear in its output. The item type enum is translated to
        /// explicit wire codes before writing.
        /// </summary>
        private static void Write(TorneVik.Common.CommodityCredit instance, ProtoBuf.ProtoWriter dest)
        {
            if (instance.GetType() != typeof(global::TorneVik.Common.CommodityCredit)) TypeModel.ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.CommodityCredit), instance.GetType());

            CommodityItemType num = instance.ItemType;
            // The field header is written before the enum switch. If the enum value is unmapped,
            // the exception is raised after the header is already in the output.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            switch (num)
            {
                // Credit is encoded as 0 and Token as 2. The matching Read maps the same two codes
                // back, so both switches must change together whenever a member is added.
                case CommodityItemType.Credit:
                    ProtoBuf.ProtoWriter.WriteInt32(0, dest);
                    break;
                case CommodityItemType.Token:
                    ProtoBuf.ProtoWriter.WriteInt32(2, dest);
                    break;
                default:
                    // Any enum value other than the two mapped members, including an undefined
                    // numeric value cast to the enum, is rejected through ThrowEnumException.
                    ProtoBuf.ProtoWriter.ThrowEnumException(dest, num);
                    break;
            }
            int num2 = instance.Quantity;
            // With Quantity 150, this writes header (3 << 3) | 0 = 0x18, followed by the varint
            // bytes 0x96 0x01.
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(num2, dest);
            int num3 = instance.CommodityId;
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(num3, dest);
            // MappedValue is nullable and is written as field 5 only when it has a value, so an
            // explicit 0 appears on the wire while null leaves the field out entirely.
            int? nullable = instance.MappedValue;
            if (nullable != null)
            {
                var num4 = nullable.GetValueOrDefault();
                ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteInt32(num4, dest);
            }
            string s = instance.MappedType;
            if (s != null)
            {
                ProtoWriter.WriteFieldHeader(6, WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(s, dest);
            }
            string s2 = instance.CommodityKey;
            if (s2 != null)
            {
                ProtoWriter.WriteFieldHeader(7, WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(s2, dest);
            }
            string s3 = instance.CategoryKey;
            if (s3 != null)
            {
                ProtoWriter.WriteFieldHeader(8, WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(s3, dest);
            }
            int num5 = instance.CommodityCategoryId;
            ProtoWriter.WriteFieldHeader(9, WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(num5, dest);
            string s4 = instance.CommodityCategoryName;
            if (s4 != null)
            {
                ProtoWriter.WriteFieldHeader(10, WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(s4, dest);
            }
            string s5 = instance.Name;
            if (s5 != null)
            {
                ProtoWriter.WriteFieldHeader(11, WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(s5, dest);
            }
            string s6 = instance.PluralName;
            if (s6 != null)
            {
                ProtoWriter.WriteFieldHeader(12, WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(s6, dest);
            }
            bool b = instance.IsConsumable;
            // IsConsumable is always written as field 14, with header (14 << 3) | 0 = 112 (0x70).
            ProtoWriter.WriteFieldHeader(14, WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteBoolean(b, dest);
        }
        /// <summary>
        /// Deserializes a CommodityCredit with the same field numbers as the Write above. Fields 2
        /// and 13 have no case and are skipped by the default branch.
        /// </summary>
        private static TorneVik.Common.CommodityCredit Read(TorneVik.Common.CommodityCredit instance, ProtoBuf.ProtoReader source)
        {
            // itemType is declared outside the loop and starts at the enum's default. A repeated
            // field 1 simply overwrites it, and the last occurrence is what ends up in ItemType.
            CommodityItemType itemType = default(CommodityItemType);
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        if (instance == null)
                        {
                            global::TorneVik.Common.CommodityCredit remotingObject = new global::TorneVik.Common.CommodityCredit();
                            ProtoBuf.ProtoReader.NoteObject(remotingObject, source);
                            instance = remotingObject;
                        }
                        int itemTypeValue = source.ReadInt32();
                        // This reverses the writer's mapping: 0 becomes Credit and 2 becomes
                        // Token. For example, the bytes 08 02 arrive as field 1 with value 2 and
                        // set ItemType to Token.
                        switch (itemTypeValue)
                        {
                            case 0:
                                itemType = CommodityItemType.Credit;
                                break;
                            case 2:
                                itemType = CommodityItemType.Token;
                                break;
                            default:
                                // Any other code, such as 1, is rejected through
                                // ThrowEnumException, and the ItemType assignment below is not
                                // reached for that field.
                                source.ThrowEnumException(typeof(TorneVik.Common.CommodityItemType), itemTypeValue);
                                break;
                        }
                        instance.ItemType = itemType;
                        continue;
                    case 3:
                        if (instance == null)
                        {
                            global::TorneVik.Common.CommodityCredit remotingObject = new global::TorneVik.Common.CommodityCredit();
                            ProtoBuf.ProtoReader.NoteObject(remotingObject, source);
                            instance = remotingObject;
                        }
                        int num2 = source.ReadInt32();
                        instance.Quantity = num2;
                        continue;
                    case 4:
                        if (instance == null)
                        {
                            global::TorneVik.Common.CommodityCredit remotingObject = new global::TorneVik.Common.CommodityCredit();
                            ProtoBuf.ProtoReader.NoteObject(remotingObject, source);
                            instance = remotingObject;
                        }
                        int num3 = source.ReadInt32();
                        instance.CommodityId = num3;
                        continue;
                    case 5:
                        if (instance == null)
                        {
                            global::TorneVik.Common.CommodityCredit remotingObject = new global::TorneVik.Common.CommodityCredit();
                            ProtoBuf.ProtoReader.NoteObject(remotingObject, source);
                            instance = remotingObject;
                        }
                        // The int read here is assigned to the nullable MappedValue, so a field 5
                        // carrying 0 produces a value of 0, while a stream without field 5 leaves
                        // the property as it was.
                        var mappedValue = source.ReadInt32();
                        instance.MappedValue = mappedValue;
                        continue;
                    case 6:
                        if (instance == null)
                        {
                            global::TorneVik.Common.CommodityCredit remotingObject = new global::TorneVik.Common.CommodityCredit();
                            ProtoBuf.ProtoReader.NoteObject(remotingObject, source);
                            instance = remotingObject;
                        }
                        string s = source.ReadString();
                        if (s != null)
                        {
                            instance.MappedType = s;
                        }
                        continue;
                    case 7:
                        if (instance == null)
                        {
                            global::TorneVik.Common.CommodityCredit remotingObject = new global::TorneVik.Common.CommodityCredit();
                            ProtoBuf.ProtoReader.NoteObject(remotingObject, source);
                            instance = remotingObject;
                        }
                        string s2 = source.ReadString();
                        if (s2 != null)
                        {
                            instance.CommodityKey = s2;
                        }
                        continue;
                    case 8:
                        if (instance == null)
                        {
                            global::TorneVik.Common.CommodityCredit remotingObject = new global::TorneVik.Common.CommodityCredit();
                            ProtoBuf.ProtoReader.NoteObject(remotingObject, source);
                            instance = remotingObject;
                        }
                        string s3 = source.ReadString();
                        if (s3 != null)
                        {
                            instance.CategoryKey = s3;
                        }
                        continue;
                    case 9:
                        if (instance == null)
                        {
                            global::TorneVik.Common.CommodityCredit remotingObject = new global::TorneVik.Common.CommodityCredit();
                            ProtoBuf.ProtoReader.NoteObject(remotingObject, source);
                            instance = remotingObject;
                        }
                        int num4 = source.ReadInt32();
                        instance.CommodityCategoryId = num4;
                        continue;
                    case 10:
                        if (instance == null)
                        {
                            global::TorneVik.Common.CommodityCredit remotingObject = new global::TorneVik.Common.CommodityCredit();
                            ProtoBuf.ProtoReader.NoteObject(remotingObject, source);
                            instance = remotingObject;
                        }
                        string s4 = source.ReadString();
                        if (s4 != null)
                        {
                            instance.CommodityCategoryName = s4;
                        }
                        continue;
                    case 11:
                        if (instance == null)
                        {
                            global::TorneVik.Common.CommodityCredit remotingObject = new global::TorneVik.Common.CommodityCredit();
                            ProtoBuf.ProtoReader.NoteObject(remotingObject, source);
                            instance = remotingObject;
                        }
                        string s5 = source.ReadString();
                        if (s5 != null)
                        {
                            instance.Name = s5;
                        }
                        continue;
                    case 12:
                        if (instance == null)
                        {
                            global::TorneVik.Common.CommodityCredit remotingObject = new global::TorneVik.Common.CommodityCredit();
                            ProtoBuf.ProtoReader.NoteObject(remotingObject, source);
                            instance = remotingObject;
                        }
                        string s6 = source.ReadString();
                        if (s6 != null)
                        {
                            instance.PluralName = s6;
                        }
                        continue;
                    // Case 14 follows case 12 directly. A field 13 in the stream is consumed by
                    // the default branch and changes nothing.
                    case 14:
                        if (instance == null)
                        {
                            global::TorneVik.Common.CommodityCredit remotingObject = new global::TorneVik.Common.CommodityCredit();
                            ProtoBuf.ProtoReader.NoteObject(remotingObject, source);
                            instance = remotingObject;
                        }
                        bool isConsumable = source.ReadBoolean();
                        instance.IsConsumable = isConsumable;
                        continue;
                    // Unrecognised fields, including 2 and 13, still force the instance to exist
                    // before SkipField consumes their payload.
                    default:
                        if (instance == null)
                        {
                            global::TorneVik.Common.CommodityCredit remotingObject = new global::TorneVik.Common.CommodityCredit();
                            ProtoBuf.ProtoReader.NoteObject(remotingObject, source);
                            instance = remotingObject;
                        }
                        source.SkipField();
                        continue;
                }
            }
            // An empty message returns a new default CommodityCredit instead of null.
            if (instance == null)
            {
                global::TorneVik.Common.CommodityCredit remotingObject = new global::TorneVik.Common.CommodityCredit();
                ProtoBuf.ProtoReader.NoteObject(remotingObject, source);
                instance = remotingObject;
            }
            return instance;
        }
        /// <summary>
        /// Serializes a CommodityCreditRequest. It writes scalars and strings, two nested messages
        /// as length-delimited sub-items, a nullable enum and a required enum. The field numbers
        /// used are 1 to 9 and 11, and 10 is never written.
        /// </summary>
        private static void Write(TorneVik.Common.CommodityCreditRequest instance, ProtoBuf.ProtoWriter dest)
        {
            if (instance.GetType() != typeof(global::TorneVik.Common.CommodityCreditRequest)) TypeModel.ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.CommodityCreditRequest), instance.GetType());

            int num = instance.UserId;
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(num, dest);
            string s = instance.CommodityKey;
            if (s != null)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(s, dest);
            }
            int num2 = instance.Quantity;
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(num2, dest);
            // LedgerEntryType is a nested message and is written only when non-null. Its own
            // fields are produced by the Write overload for LedgerEntryTypeDto in this class.
            TorneVik.Common.LedgerEntryTypeDto Item = instance.LedgerEntryType;
            ProtoBuf.SubItemToken token;
            if (Item != null)
            {
                // A sub-item uses the length-delimited wire type, so its header is (4 << 3) | 2 =
                // 34 (0x22), followed by the length of the nested payload.
                ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
                // StartSubItem and EndSubItem must be paired around the nested Write, with the
                // token returned by the start passed to the end, so the writer can record the
                // nested length. The shared token variable is reused for the second sub-item
                // below.
                token = ProtoBuf.ProtoWriter.StartSubItem(Item, dest);
                Write(Item, dest);
                ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
            string s2 = instance.Memo;
            if (s2 != null)
            {
                ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(s2, dest);
            }
            TorneVik.Common.ReferenceType Item2 = instance.ReferenceType;
            // ReferenceType follows the same pattern as field 4, but as field 6 and through the
            // ReferenceType Write overload.
            if (Item2 != null)
            {
                ProtoWriter.WriteFieldHeader(6, WireType.String, dest);
                token = ProtoBuf.ProtoWriter.StartSubItem(Item2, dest);
                Write(Item2, dest);
                ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
            string s3 = instance.ReferenceId;
            if (s3 != null)
            {
                ProtoWriter.WriteFieldHeader(7, WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(s3, dest);
            }
            // ReferenceAction is nullable, and field 8 is emitted only when it holds a value.
            TorneVik.Common.ReferenceAction? Item3 = instance.ReferenceAction;
            if (Item3 != null)
            {
                TorneVik.Common.ReferenceAction v = Item3.GetValueOrDefault();
                ProtoWriter.WriteFieldHeader(8, WireType.Variant, dest);
                var num3 = v;
                // The members map to codes 0 to 6 in the order listed. For example, Reward is
                // written as header 0x40 ((8 << 3) | 0) followed by 03. The Read below uses the
                // same table.
                switch (num3)
                {
                    case ReferenceAction.ItemRedeemed:
                        ProtoBuf.ProtoWriter.WriteInt32(0, dest);
                        break;
                    case ReferenceAction.Gift:
                        ProtoBuf.ProtoWriter.WriteInt32(1, dest);
                        break;
                    case ReferenceAction.Purchase:
                        ProtoBuf.ProtoWriter.WriteInt32(2, dest);
                        break;
                    case ReferenceAction.Reward:
                        ProtoBuf.ProtoWriter.WriteInt32(3, dest);
                        break;
                    case ReferenceAction.FreeCoins:
                        ProtoBuf.ProtoWriter.WriteInt32(4, dest);
                        break;
                    case ReferenceAction.Recharge:
                        ProtoBuf.ProtoWriter.WriteInt32(5, dest);
                        break;
                    case ReferenceAction.Borrow:
                        ProtoBuf.ProtoWriter.WriteInt32(6, dest);
                        break;
                    default:
                        // An unmapped ReferenceAction value is rejected through ThrowEnumException
                        // after the field 8 header has already been written.
                        ProtoBuf.ProtoWriter.ThrowEnumException(dest, v);
                        break;
                }
            }
            // ItemType is not nullable, so field 9 is always present: InventoryItem is written as
            // 0 and InventoryConsumption as 1.
            TorneVik.Common.InventoryItemType itemType = instance.ItemType;
            ProtoBuf.ProtoWriter.WriteFieldHeader(9, WireType.Variant, dest);
            switch (itemType)
            {
                case InventoryItemType.InventoryItem:
                    ProtoBuf.ProtoWriter.WriteInt32(0, dest);
                    break;
                case InventoryItemType.InventoryConsumption:
                    ProtoBuf.ProtoWriter.WriteInt32(1, dest);
                    break;
                default:
                    ProtoBuf.ProtoWriter.ThrowEnumException(dest, itemType);
                    break;
            }
            // TransactionId goes out as field 11, and is written only when non-null.
            string s4 = instance.TransactionId;
            if (s4 != null)
            {
                ProtoWriter.WriteFieldHeader(11, WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(s4, dest);
            }
        }
        /// <summary>
        /// Deserializes a CommodityCreditRequest using the same field numbers as the Write above.
        /// Nested messages are merged into any existing property values, and unknown numbers,
        /// including 10, are skipped.
        /// </summary>
        private static TorneVik.Common.CommodityCreditRequest Read(TorneVik.Common.CommodityCreditRequest instance, ProtoBuf.ProtoReader source)
        {
            // The two enum locals live outside the loop and start at their enum defaults. Each is
            // overwritten whenever its field appears and then copied into the instance.
            ReferenceAction referenceAction = default(ReferenceAction);
            InventoryItemType inventoryItemType = default(InventoryItemType);
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        if (instance == null)
                        {
                            global::TorneVik.Common.CommodityCreditRequest remotingObject = new global::TorneVik.Common.CommodityCreditRequest();
                            ProtoBuf.ProtoReader.NoteObject(remotingObject, source);
                            instance = remotingObject;
                        }
                        int num2 = source.ReadInt32();
                        instance.UserId = num2;
                        continue;
                    case 2:
                        if (instance == null)
                        {
                            global::TorneVik.Common.CommodityCreditRequest remotingObject = new global::TorneVik.Common.CommodityCreditRequest();
                            ProtoBuf.ProtoReader.NoteObject(remotingObject, source);
                            instance = remotingObject;
                        }
                        string s = source.ReadString();
                        if (s != null)
                        {
                            instance.CommodityKey = s;
                        }
                        continue;
                    case 3:
                        if (instance == null)
                        {
                            global::TorneVik.Common.CommodityCreditRequest remotingObject = new global::TorneVik.Common.CommodityCreditRequest();
                            ProtoBuf.ProtoReader.NoteObject(remotingObject, source);
                            instance = remotingObject;
                        }
                        int num3 = source.ReadInt32();
                        instance.Quantity = num3;
                        continue;
                    case 4:
                        if (instance == null)
                        {
                            global::TorneVik.Common.CommodityCreditRequest remotingObject = new global::TorneVik.Common.CommodityCreditRequest();
                            ProtoBuf.ProtoReader.NoteObject(remotingObject, source);
                            instance = remotingObject;
                        }
                        // The current LedgerEntryType is passed to the nested Read, so an existing
                        // object is updated in place, while a null one is created by that Read.
                        var locator = instance.LedgerEntryType;
                        // StartSubItem limits the reader to the length-prefixed payload of field
                        // 4, so the nested Read loop stops at its end. EndSubItem with the same
                        // token then returns the reader to the outer message, and it must run
                        // before the next header is read.
                        ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
                        // The overload is chosen by the static type of locator, which is
                        // LedgerEntryTypeDto here and ReferenceType in case 6.
                        var ledgerEntryType = global::Pantheon.Client.Serializers.Read(locator, source);
                        ProtoBuf.ProtoReader.EndSubItem(token, source);
                        // A null result leaves the property unchanged. The same guard follows the
                        // ReferenceType read in case 6.
                        if (ledgerEntryType != null)
                        {
                            instance.LedgerEntryType = ledgerEntryType;
                        }
                        continue;
                    case 5:
                        if (instance == null)
                        {
                            global::TorneVik.Common.CommodityCreditRequest remotingObject = new global::TorneVik.Common.CommodityCreditRequest();
                            ProtoBuf.ProtoReader.NoteObject(remotingObject, source);
                            instance = remotingObject;
                        }
                        string s2 = source.ReadString();
                        if (s2 != null)
                        {
                            instance.Memo = s2;
                        }
                        continue;
                    case 6:
                        if (instance == null)
                        {
                            global::TorneVik.Common.CommodityCreditRequest remotingObject = new global::TorneVik.Common.CommodityCreditRequest();
                            ProtoBuf.ProtoReader.NoteObject(remotingObject, source);
                            instance = remotingObject;
                        }
                        var locator2 = instance.ReferenceType;
                        ProtoBuf.SubItemToken token2 = ProtoBuf.ProtoReader.StartSubItem(source);
                        var referenceType = global::Pantheon.Client.Serializers.Read(locator2, source);
                        ProtoBuf.ProtoReader.EndSubItem(token2, source);
                        if (referenceType != null)
                        {
                            instance.ReferenceType = referenceType;
                        }
                        continue;
                    case 7:
                        if (instance == null)
                        {
                            global::TorneVik.Common.CommodityCreditRequest remotingObject = new global::TorneVik.Common.CommodityCreditRequest();
                            ProtoBuf.ProtoReader.NoteObject(remotingObject, source);
                            instance = remotingObject;
                        }
                        string s3 = source.ReadString();
                        if (s3 != null)
                        {
                            instance.ReferenceId = s3;
                        }
                        continue;
                    case 8:
                        if (instance == null)
                        {
                            global::TorneVik.Common.CommodityCreditRequest remotingObject = new global::TorneVik.Common.CommodityCreditRequest();
                            ProtoBuf.ProtoReader.NoteObject(remotingObject, source);
                            instance = remotingObject;
                        }
                        int referenceActionValue = source.ReadInt32();
                        // Codes 0 to 6 map back to the ReferenceAction members in the same order
                        // the writer uses. For example, 5 becomes Recharge.
                        switch (referenceActionValue)
                        {
                            case 0:
                                referenceAction = ReferenceAction.ItemRedeemed;
                                break;
                            case 1:
                                referenceAction = ReferenceAction.Gift;
                                break;
                            case 2:
                                referenceAction = ReferenceAction.Purchase;
                                break;
                            case 3:
                                referenceAction = ReferenceAction.Reward;
                                break;
                            case 4:
                                referenceAction = ReferenceAction.FreeCoins;
                                break;
                            case 5:
                                referenceAction = ReferenceAction.Recharge;
                                break;
                            case 6:
                                referenceAction = ReferenceAction.Borrow;
                                break;
                            default:
                                // A code outside 0 to 6 is rejected through ThrowEnumException, so
                                // ReferenceAction is not assigned from that field.
                                source.ThrowEnumException(typeof(TorneVik.Common.ReferenceAction), referenceActionValue);
                                break;
                        }
                        // Reading field 8 always sets the nullable ReferenceAction to a value. A
                        // stream without field 8 leaves the property as it was.
                        instance.ReferenceAction = referenceAction;
                        continue;
                    case 9:
                        if (instance == null)
                        {
                            global::TorneVik.Common.CommodityCreditRequest remotingObject = new global::TorneVik.Common.CommodityCreditRequest();
                            ProtoBuf.ProtoReader.NoteObject(remotingObject, source);
                            instance = remotingObject;
                        }
                        int inventoryItemTypeValue = source.ReadInt32();
                        // 0 maps to InventoryItem and 1 to InventoryConsumption, matching the
                        // writer's field 9 table.
                        switch (inventoryItemTypeValue)
                        {
                            case 0:
                                inventoryItemType = InventoryItemType.InventoryItem;
                                break;
                            case 1:
                                inventoryItemType = InventoryItemType.InventoryConsumption;
                                break;
                            default:
                                // Any other field 9 code is rejected through ThrowEnumException.
                                source.ThrowEnumException(typeof(TorneVik.Common.InventoryItemType), inventoryItemTypeValue);
                                break;
                        }
                        instance.ItemType = inventoryItemType;
                        continue;
                    // Case 11 follows case 9 directly, so a field 10 in the stream is consumed by
                    // the default branch.
                    case 11:
                        if (instance == null)
                        {
                            global::TorneVik.Common.CommodityCreditRequest remotingObject = new global::TorneVik.Common.CommodityCreditRequest();
                            ProtoBuf.ProtoReader.NoteObject(remotingObject, source);
                            instance = remotingObject;
                        }
                        string s4 = source.ReadString();
                        if (s4 != null)
                        {
                            instance.TransactionId = s4;
                        }
                        continue;
                    default:
                        if (instance == null)
                        {
                            global::TorneVik.Common.CommodityCreditRequest remotingObject = new global::TorneVik.Common.CommodityCreditRequest();
                            ProtoBuf.ProtoReader.NoteObject(remotingObject, source);
                            instance = remotingObject;
                        }
                        source.SkipField();
                        continue;
                }
            }
            // An empty message, such as a zero-length nested payload, returns a new default
            // CommodityCreditRequest, never null.
            if (instance == null)
            {
                global::TorneVik.Common.CommodityCreditRequest remotingObject = new global::TorneVik.Common.CommodityCreditRequest();
                ProtoBuf.ProtoReader.NoteObject(remotingObject, source);
                instance = remotingObject;
            }
            return instance;
        }
    }
}
