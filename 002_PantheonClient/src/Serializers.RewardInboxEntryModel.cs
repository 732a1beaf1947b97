/*
 * Encodes and decodes reward-inbox entries, their response envelope, the reward item type enum and
 * section models in protocol buffer format, using protobuf-net's ProtoReader and ProtoWriter. The
 * model Read methods loop over field headers until the reader reports the end of the message. They
 * dispatch on field number and create the target object lazily, registering it with NoteObject.
 * Unknown field numbers are skipped. The class Write methods first check the exact runtime type,
 * then write fields in ascending number order, wrapping nested models in StartSubItem/EndSubItem
 * so each becomes a length-delimited entry. Nested models are handled by calling the matching Read
 * or Write overload, which is picked by the static type of the first argument, so the overloads in
 * this partial class call one another recursively.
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
        /// Decodes one RewardInboxEntryModel from the current message or sub-item. It merges into
        /// __type when the caller passes an existing instance and otherwise creates one. Fields 1–3
        /// are strings, 4 is the item type enum, 5 holds repeated nested rewards and 6 is the
        /// creation time; anything else is skipped.
        /// </summary>
        private static RewardInboxEntryModel Read(RewardInboxEntryModel __type, global::ProtoBuf.ProtoReader source)
        {
            // Holds the decoded enum for field 4. It is declared outside the loop and overwritten
            // each time field 4 appears, so if field 4 is repeated, the last value wins.
            RewardInboxItemType item = default(RewardInboxItemType);
            int field;
            // ReadFieldHeader yields 0 at the end of the enclosing message or sub-item, which ends
            // the loop; a positive value is the field number of the next field.
            while ((field = source.ReadFieldHeader()) > 0)
            {
                switch (field)
                {
                    case 1:
                        {
                            // The object is created only when a field actually arrives. NoteObject
                            // registers it with the reader immediately, before any nested read can
                            // run.
                            if ((object)__type == null) { __type = new RewardInboxEntryModel(); global::ProtoBuf.ProtoReader.NoteObject(__type, source); }
                            string value = source.ReadString();
                            // A null read leaves any existing RewardId untouched instead of
                            // overwriting it.
                            if (value != null) { __type.RewardId = value; }
                        }
                        continue;
                    case 2:
                        {
                            if ((object)__type == null) { __type = new RewardInboxEntryModel(); global::ProtoBuf.ProtoReader.NoteObject(__type, source); }
                            string value = source.ReadString();
                            // Same null rule as field 1: a null string keeps the previous Title.
                            if (value != null) { __type.Title = value; }
                        }
                        continue;
                    case 3:
                        {
                            if ((object)__type == null) { __type = new RewardInboxEntryModel(); global::ProtoBuf.ProtoReader.NoteObject(__type, source); }
                            string value = source.ReadString();
                            // Same null rule again, so Metadata set on a passed-in instance
                            // survives a null read.
                            if (value != null) { __type.Metadata = value; }
                        }
                        continue;
                    case 4:
                        {
                            if ((object)__type == null) { __type = new RewardInboxEntryModel(); global::ProtoBuf.ProtoReader.NoteObject(__type, source); }
                            // The enum travels as a plain int32 varint, and the switch below maps
                            // each accepted number from 0 to 25 to a named member; for example, 9
                            // becomes RewardInboxItemTypePot.
                            int enumVal = source.ReadInt32();
                            switch (enumVal)
                            {
                                case 0: item = RewardInboxItemType.RewardInboxItemTypeNone; break;
                                case 1: item = RewardInboxItemType.RewardInboxItemTypeCoins; break;
                                case 2: item = RewardInboxItemType.RewardInboxItemTypePoints; break;
                                case 3: item = RewardInboxItemType.RewardInboxItemTypeTokens; break;
                                case 4: item = RewardInboxItemType.RewardInboxItemTypeMulti; break;
                                case 5: item = RewardInboxItemType.RewardInboxItemTypeBooster; break;
                                case 6: item = RewardInboxItemType.RewardInboxItemTypeElements; break;
                                case 7: item = RewardInboxItemType.RewardInboxItemTypeMegaBooster; break;
                                case 8: item = RewardInboxItemType.RewardInboxItemTypePrizePoints; break;
                                case 9: item = RewardInboxItemType.RewardInboxItemTypePot; break;
                                case 10: item = RewardInboxItemType.RewardInboxItemTypeBojColumn; break;
                                case 11: item = RewardInboxItemType.RewardInboxItemTypeBojRow; break;
                                case 12: item = RewardInboxItemType.RewardInboxItemTypeBojDiagonal; break;
                                case 13: item = RewardInboxItemType.RewardInboxItemTypeAskAFriend; break;
                                case 14: item = RewardInboxItemType.RewardInboxItemTypeFillInTheBlank; break;
                                case 15: item = RewardInboxItemType.RewardInboxItemTypeTarget; break;
                                case 16: item = RewardInboxItemType.RewardInboxItemTypeVirtualGoodPack; break;
                                case 17: item = RewardInboxItemType.RewardInboxItemTypeCardBack; break;
                                case 18: item = RewardInboxItemType.RewardInboxItemTypeExperience; break;
                                case 19: item = RewardInboxItemType.RewardInboxItemTypeCoinsBonusPurchase; break;
                                case 20: item = RewardInboxItemType.RewardInboxItemTypePointsBonusPurchase; break;
                                case 21: item = RewardInboxItemType.RewardInboxItemTypeVirtualGoodBonus; break;
                                case 22: item = RewardInboxItemType.RewardInboxItemTypeCoinsBonusPurchaseVIP; break;
                                case 23: item = RewardInboxItemType.RewardInboxItemTypePointsBonusPurchaseVIP; break;
                                case 24: item = RewardInboxItemType.RewardInboxItemTypeCardPackedCoinsAndPoints; break;
                                case 25: item = RewardInboxItemType.RewardInboxItemTypeBetSlip; break;
                                // Any number outside 0–25, such as 26 or -1, makes the reader
                                // throw instead of storing an unnamed value. A new member
                                // therefore needs a case here and in the standalone enum Read and
                                // Write further down.
                                default: source.ThrowEnumException(typeof(RewardInboxItemType), enumVal); break;
                            }
                            // This line is reached only after a successful mapping; when the
                            // default branch throws, ItemType keeps its previous value.
                            __type.ItemType = item;
                        }
                        continue;
                    case 5:
                        {
                            if ((object)__type == null) { __type = new RewardInboxEntryModel(); global::ProtoBuf.ProtoReader.NoteObject(__type, source); }
                            // Takes the current Rewards list so new items are appended to it in
                            // place when it already exists.
                            List<RewardModel> value = __type.Rewards;
                            // __val remembers the original list reference so that after the loop
                            // the code can tell whether a fresh list was created and must be
                            // assigned back.
                            List<RewardModel> __val = value;
                            if (value == null)
                            {
                                value = new List<RewardModel>();
                            }
                            // Repeated rewards arrive as consecutive entries carrying the same
                            // field number, and num is what each following header is compared
                            // against.
                            int num = field;
                            // TryReadFieldHeader consumes the next header only when it is field 5
                            // again and otherwise leaves it for the outer ReadFieldHeader. So
                            // three back-to-back field 5 entries add three rewards in a single
                            // pass through this case.
                            do
                            {
                                List<RewardModel> obj = value;
                                // Each reward is a length-delimited nested message. StartSubItem
                                // limits reading to its bytes, and EndSubItem must receive the
                                // same token to move past it.
                                SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                                // Casting null selects the RewardModel overload of Read, and
                                // passing null makes it build a new RewardModel for every element
                                // instead of merging into an existing one.
                                RewardModel item2 = Read((RewardModel)null, source);
                                global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                                obj.Add(item2);
                            }
                            while (source.TryReadFieldHeader(num));
                            // If Rewards was null, value is a new list, differs from __val and is
                            // kept, so the setter runs. If Rewards already existed, both
                            // references match, __val becomes null and the setter is skipped
                            // because the items were added in place.
                            __val = ((__val == value) ? null : value);
                            if (__val != null) { __type.Rewards = __val; }
                        }
                        continue;
                    case 6:
                        {
                            if ((object)__type == null) { __type = new RewardInboxEntryModel(); global::ProtoBuf.ProtoReader.NoteObject(__type, source); }
                            // Decodes the creation time with protobuf-net's DateTime helper.
                            // Unlike the string fields, the result is assigned without a null
                            // check.
                            DateTime value = global::ProtoBuf.BclHelpers.ReadDateTime(source);
                            __type.Created = value;
                        }
                        continue;
                }
                // This line is reached only for field numbers not matched above. The object is
                // still created, so an entry containing only unknown fields yields an instance,
                // and SkipField discards the field whatever its wire type.
                if ((object)__type == null) { __type = new RewardInboxEntryModel(); global::ProtoBuf.ProtoReader.NoteObject(__type, source); }
                source.SkipField();
            }
            // Ensures a non-null result when the message had no fields at all, such as a
            // zero-length sub-item.
            if ((object)__type == null) { __type = new RewardInboxEntryModel(); global::ProtoBuf.ProtoReader.NoteObject(__type, source); }
            return __type;
        }

        /// <summary>
        /// Encodes the response envelope: an optional Error as field 1, IsSuccess as field 2, an
        /// optional Trace as field 3 and optional Data as field 101. The Read overload below
        /// decodes the same numbers.
        /// </summary>
        private static void Write(Response<RewardInboxEntryModel> __value, ProtoBuf.ProtoWriter writer)
        {
            // Only the exact closed generic type is accepted; an instance of a derived type makes
            // ThrowUnexpectedSubtype throw before anything is written.
            if (__value.GetType() != typeof(Response<RewardInboxEntryModel>))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(Response<RewardInboxEntryModel>), __value.GetType());
            }
            // The cast to Response reaches the Error, IsSuccess and Trace members on the
            // non-generic base. A null Error writes nothing, so the reader leaves Error unset.
            Error value = ((Response)__value).Error;
            if (value != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(value, writer);
                Write(value, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
            bool value2 = ((Response)__value).IsSuccess;
            // IsSuccess is written even when false, so every encoded response carries field 2.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteBoolean(value2, writer);
            string value3 = ((Response)__value).Trace;
            // A null Trace is omitted entirely rather than written as an empty string.
            if (value3 != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(value3, writer);
            }
            RewardInboxEntryModel data = __value.Data;
            if (data != null)
            {
                // Data uses field 101, leaving fields 1–3 to the base members. The entry itself is
                // encoded by the RewardInboxEntryModel Write overload inside a length-delimited
                // sub-item.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(101, global::ProtoBuf.WireType.String, writer);
                SubItemToken token2 = global::ProtoBuf.ProtoWriter.StartSubItem(data, writer);
                Write(data, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token2, writer);
            }
        }

        /// <summary>
        /// Decodes a Response&lt;RewardInboxEntryModel&gt;, merging into __value when one is given.
        /// It reads the same field numbers the Write above emits and skips any others.
        /// </summary>
        private static Response<RewardInboxEntryModel> Read(Response<RewardInboxEntryModel> __value, ProtoBuf.ProtoReader __reader)
        {
            int field;
            while ((field = __reader.ReadFieldHeader()) > 0)
            {
                switch (field)
                {
                    case 1:
                        {
                            if ((object)__value == null) { __value = new Response<RewardInboxEntryModel>(); global::ProtoBuf.ProtoReader.NoteObject(__value, __reader); }
                            // Any existing Error is passed into the nested Read, so the stream's
                            // fields are merged into that object instead of a fresh one.
                            Error error = ((Response)__value).Error;
                            SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(__reader);
                            Error value = (Read(error, __reader));
                            global::ProtoBuf.ProtoReader.EndSubItem(token, __reader);
                            Error value2 = value;
                            // Assignment happens only for a non-null result; otherwise the
                            // previous Error stays.
                            if (value2 != null) { ((Response)__value).Error = value2; }
                        }
                        continue;
                    case 2:
                        {
                            if ((object)__value == null) { __value = new Response<RewardInboxEntryModel>(); global::ProtoBuf.ProtoReader.NoteObject(__value, __reader); }
                            // Assigned directly, so a missing field 2 leaves IsSuccess at whatever
                            // the new or passed-in object already held.
                            bool value3 = __reader.ReadBoolean();
                            ((Response)__value).IsSuccess = value3;
                        }
                        continue;
                    case 3:
                        {
                            if ((object)__value == null) { __value = new Response<RewardInboxEntryModel>(); global::ProtoBuf.ProtoReader.NoteObject(__value, __reader); }
                            string value4 = __reader.ReadString();
                            if (value4 != null) { ((Response)__value).Trace = value4; }
                        }
                        continue;
                    case 101:
                        {
                            if ((object)__value == null) { __value = new Response<RewardInboxEntryModel>(); global::ProtoBuf.ProtoReader.NoteObject(__value, __reader); }
                            // Field 101 carries the payload. The existing Data is handed to the
                            // RewardInboxEntryModel Read above, which fills it in place or creates
                            // a new entry when it is null.
                            RewardInboxEntryModel data = __value.Data;
                            SubItemToken token2 = global::ProtoBuf.ProtoReader.StartSubItem(__reader);
                            RewardInboxEntryModel value5 = (Read(data, __reader));
                            global::ProtoBuf.ProtoReader.EndSubItem(token2, __reader);
                            RewardInboxEntryModel value6 = value5;
                            if (value6 != null) { __value.Data = value6; }
                        }
                        continue;
                }
                // The envelope is created even when only unknown fields arrive, then the field is
                // skipped.
                if ((object)__value == null) { __value = new Response<RewardInboxEntryModel>(); global::ProtoBuf.ProtoReader.NoteObject(__value, __reader); }
                __reader.SkipField();
            }
            // An empty envelope still returns a new Response instance.
            if ((object)__value == null) { __value = new Response<RewardInboxEntryModel>(); global::ProtoBuf.ProtoReader.NoteObject(__value, __reader); }
            return __value;
        }

        /// <summary>
        /// Writes the enum as field 1 followed by its varint number; for example,
        /// RewardInboxItemTypeBetSlip becomes header 1 then 25. The numbers agree with the Read
        /// below and with the inline decoder for field 4 of the entry.
        /// </summary>
        private static void Write(RewardInboxItemType __value, ProtoBuf.ProtoWriter writer)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            // Each member maps to an explicit number instead of a raw cast, so only the named
            // members can be written.
            switch (__value)
            {
                case RewardInboxItemType.RewardInboxItemTypeNone:
                    global::ProtoBuf.ProtoWriter.WriteInt32(0, writer);
                    break;
                case RewardInboxItemType.RewardInboxItemTypeCoins:
                    global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                    break;
                case RewardInboxItemType.RewardInboxItemTypePoints:
                    global::ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                    break;
                case RewardInboxItemType.RewardInboxItemTypeTokens:
                    global::ProtoBuf.ProtoWriter.WriteInt32(3, writer);
                    break;
                case RewardInboxItemType.RewardInboxItemTypeMulti:
                    global::ProtoBuf.ProtoWriter.WriteInt32(4, writer);
                    break;
                case RewardInboxItemType.RewardInboxItemTypeBooster:
                    global::ProtoBuf.ProtoWriter.WriteInt32(5, writer);
                    break;
                case RewardInboxItemType.RewardInboxItemTypeElements:
                    global::ProtoBuf.ProtoWriter.WriteInt32(6, writer);
                    break;
                case RewardInboxItemType.RewardInboxItemTypeMegaBooster:
                    global::ProtoBuf.ProtoWriter.WriteInt32(7, writer);
                    break;
                case RewardInboxItemType.RewardInboxItemTypePrizePoints:
                    global::ProtoBuf.ProtoWriter.WriteInt32(8, writer);
                    break;
                case RewardInboxItemType.RewardInboxItemTypePot:
                    global::ProtoBuf.ProtoWriter.WriteInt32(9, writer);
                    break;
                case RewardInboxItemType.RewardInboxItemTypeBojColumn:
                    global::ProtoBuf.ProtoWriter.WriteInt32(10, writer);
                    break;
                case RewardInboxItemType.RewardInboxItemTypeBojRow:
                    global::ProtoBuf.ProtoWriter.WriteInt32(11, writer);
                    break;
                case RewardInboxItemType.RewardInboxItemTypeBojDiagonal:
                    global::ProtoBuf.ProtoWriter.WriteInt32(12, writer);
                    break;
                case RewardInboxItemType.RewardInboxItemTypeAskAFriend:
                    global::ProtoBuf.ProtoWriter.WriteInt32(13, writer);
                    break;
                case RewardInboxItemType.RewardInboxItemTypeFillInTheBlank:
                    global::ProtoBuf.ProtoWriter.WriteInt32(14, writer);
                    break;
                case RewardInboxItemType.RewardInboxItemTypeTarget:
                    global::ProtoBuf.ProtoWriter.WriteInt32(15, writer);
                    break;
                case RewardInboxItemType.RewardInboxItemTypeVirtualGoodPack:
                    global::ProtoBuf.ProtoWriter.WriteInt32(16, writer);
                    break;
                case RewardInboxItemType.RewardInboxItemTypeCardBack:
                    global::ProtoBuf.ProtoWriter.WriteInt32(17, writer);
                    break;
                case RewardInboxItemType.RewardInboxItemTypeExperience:
                    global::ProtoBuf.ProtoWriter.WriteInt32(18, writer);
                    break;
                case RewardInboxItemType.RewardInboxItemTypeCoinsBonusPurchase:
                    global::ProtoBuf.ProtoWriter.WriteInt32(19, writer);
                    break;
                case RewardInboxItemType.RewardInboxItemTypePointsBonusPurchase:
                    global::ProtoBuf.ProtoWriter.WriteInt32(20, writer);
                    break;
                case RewardInboxItemType.RewardInboxItemTypeVirtualGoodBonus:
                    global::ProtoBuf.ProtoWriter.WriteInt32(21, writer);
                    break;
                case RewardInboxItemType.RewardInboxItemTypeCoinsBonusPurchaseVIP:
                    global::ProtoBuf.ProtoWriter.WriteInt32(22, writer);
                    break;
                case RewardInboxItemType.RewardInboxItemTypePointsBonusPurchaseVIP:
                    global::ProtoBuf.ProtoWriter.WriteInt32(23, writer);
                    break;
                case RewardInboxItemType.RewardInboxItemTypeCardPackedCoinsAndPoints:
                    global::ProtoBuf.ProtoWriter.WriteInt32(24, writer);
                    break;
                case RewardInboxItemType.RewardInboxItemTypeBetSlip:
                    global::ProtoBuf.ProtoWriter.WriteInt32(25, writer);
                    break;
                default:
                    // A value with no named member, such as one produced by casting an arbitrary
                    // int, makes the writer throw.
                    ProtoWriter.ThrowEnumException(writer, __value);
                    break;
            }
        }

        /// <summary>
        /// Reads a single int32 from the current position without a field-header loop, so the
        /// caller must already have consumed the header. The __value argument is ignored; the
        /// result depends only on the number read.
        /// </summary>
        private static RewardInboxItemType Read(RewardInboxItemType __value, ProtoBuf.ProtoReader __reader)
        {
            // This default is a placeholder only, since every path below either assigns a named
            // member or throws.
            RewardInboxItemType result = default(RewardInboxItemType);
            int num = __reader.ReadInt32();
            switch (num)
            {
                case 0: result = RewardInboxItemType.RewardInboxItemTypeNone; break;
                case 1: result = RewardInboxItemType.RewardInboxItemTypeCoins; break;
                case 2: result = RewardInboxItemType.RewardInboxItemTypePoints; break;
                case 3: result = RewardInboxItemType.RewardInboxItemTypeTokens; break;
                case 4: result = RewardInboxItemType.RewardInboxItemTypeMulti; break;
                case 5: result = RewardInboxItemType.RewardInboxItemTypeBooster; break;
                case 6: result = RewardInboxItemType.RewardInboxItemTypeElements; break;
                case 7: result = RewardInboxItemType.RewardInboxItemTypeMegaBooster; break;
                case 8: result = RewardInboxItemType.RewardInboxItemTypePrizePoints; break;
                case 9: result = RewardInboxItemType.RewardInboxItemTypePot; break;
                case 10: result = RewardInboxItemType.RewardInboxItemTypeBojColumn; break;
                case 11: result = RewardInboxItemType.RewardInboxItemTypeBojRow; break;
                case 12: result = RewardInboxItemType.RewardInboxItemTypeBojDiagonal; break;
                case 13: result = RewardInboxItemType.RewardInboxItemTypeAskAFriend; break;
                case 14: result = RewardInboxItemType.RewardInboxItemTypeFillInTheBlank; break;
                case 15: result = RewardInboxItemType.RewardInboxItemTypeTarget; break;
                case 16: result = RewardInboxItemType.RewardInboxItemTypeVirtualGoodPack; break;
                case 17: result = RewardInboxItemType.RewardInboxItemTypeCardBack; break;
                case 18: result = RewardInboxItemType.RewardInboxItemTypeExperience; break;
                case 19: result = RewardInboxItemType.RewardInboxItemTypeCoinsBonusPurchase; break;
                case 20: result = RewardInboxItemType.RewardInboxItemTypePointsBonusPurchase; break;
                case 21: result = RewardInboxItemType.RewardInboxItemTypeVirtualGoodBonus; break;
                case 22: result = RewardInboxItemType.RewardInboxItemTypeCoinsBonusPurchaseVIP; break;
                case 23: result = RewardInboxItemType.RewardInboxItemTypePointsBonusPurchaseVIP; break;
                case 24: result = RewardInboxItemType.RewardInboxItemTypeCardPackedCoinsAndPoints; break;
                case 25: result = RewardInboxItemType.RewardInboxItemTypeBetSlip; break;
                // Numbers outside 0–25 throw, exactly as in the inline decoder for field 4 of the
                // entry.
                default: __reader.ThrowEnumException(typeof(RewardInboxItemType), num); break;
            }
            return result;
        }

        /// <summary>
        /// Writes EventIds as field 1 and GameElements as field 2, with one header per element in
        /// each list. Null lists produce no output, and empty lists produce none either.
        /// </summary>
        private static void Write(SectionContentModel __value, ProtoBuf.ProtoWriter writer)
        {
            if (__value.GetType() != typeof(SectionContentModel))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(SectionContentModel), __value.GetType());
            }
            List<int> value = __value.EventIds;
            if (value != null)
            {
                List<int>.Enumerator enumerator = value.GetEnumerator();

                while (enumerator.MoveNext())
                {
                    int current = enumerator.Current;
                    // Each id gets its own field 1 header, which is the unpacked form; the Read
                    // below accepts both this form and the packed one.
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteInt32(current, writer);
                }
            }
            List<GameElementModel> value2 = __value.GameElements;
            if (value2 != null)
            {
                List<GameElementModel>.Enumerator enumerator2 = value2.GetEnumerator();

                while (enumerator2.MoveNext())
                {
                    GameElementModel current2 = enumerator2.Current;
                    // Each game element is a separate length-delimited field 2 entry, encoded by
                    // the GameElementModel Write overload.
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                    SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(current2, writer);
                    Write(current2, writer);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                }
            }
        }

        /// <summary>
        /// Decodes a SectionContentModel, appending to any lists already on __value rather than
        /// clearing them first.
        /// </summary>
        private static SectionContentModel Read(SectionContentModel __value, ProtoBuf.ProtoReader __reader)
        {
            int field;
            while ((field = __reader.ReadFieldHeader()) > 0)
            {
                switch (field)
                {
                    case 1:
                        {
                            if ((object)__value == null) { __value = new SectionContentModel(); global::ProtoBuf.ProtoReader.NoteObject(__value, __reader); }
                            // Uses the same in-place append and assign-back scheme as the Rewards
                            // list in the entry Read.
                            List<int> value = __value.EventIds;
                            List<int> __val = value;
                            if (value == null)
                            {
                                value = new List<int>();
                            }
                            // WireType.String on an int field signals the packed form: one
                            // length-prefixed block of consecutive varints. For example, a block
                            // holding 4, 7 and 9 adds three ids within a single sub-item.
                            if (__reader.WireType == global::ProtoBuf.WireType.String)
                            {
                                SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(__reader);
                                // HasSubValue stays true while bytes remain inside the packed
                                // block, so the loop stops exactly at the block's end.
                                while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, __reader))
                                {
                                    value.Add(__reader.ReadInt32());
                                }
                                global::ProtoBuf.ProtoReader.EndSubItem(token, __reader);
                            }
                            else
                            {
                                // In the unpacked form, each id is its own varint behind a
                                // repeated field 1 header, and ids are read here for as long as
                                // the next header is field 1.
                                int num = field;
                                do
                                {
                                    value.Add(__reader.ReadInt32());
                                }
                                while (__reader.TryReadFieldHeader(num));
                            }
                            // The list is assigned back only when it was newly created in this
                            // case.
                            __val = ((__val == value) ? null : value);
                            if (__val != null) { __value.EventIds = __val; }
                        }
                        continue;
                    case 2:
                        {
                            if ((object)__value == null) { __value = new SectionContentModel(); global::ProtoBuf.ProtoReader.NoteObject(__value, __reader); }
                            List<GameElementModel> value2 = __value.GameElements;
                            List<GameElementModel> __val2 = value2;
                            if (value2 == null)
                            {
                                value2 = new List<GameElementModel>();
                            }
                            // Consecutive field 2 entries are read in one pass, each into a fresh
                            // GameElementModel chosen by the null-cast overload selection.
                            int num = field;
                            do
                            {
                                List<GameElementModel> obj = value2;
                                SubItemToken token2 = global::ProtoBuf.ProtoReader.StartSubItem(__reader);
                                GameElementModel item = Read((GameElementModel)null, __reader);
                                global::ProtoBuf.ProtoReader.EndSubItem(token2, __reader);
                                obj.Add(item);
                            }
                            while (__reader.TryReadFieldHeader(num));
                            // As with the ids, the setter runs only when a new list was created.
                            __val2 = ((__val2 == value2) ? null : value2);
                            if (__val2 != null) { __value.GameElements = __val2; }
                        }
                        continue;
                }
                // Unknown field numbers are skipped after the object is ensured to exist.
                if ((object)__value == null) { __value = new SectionContentModel(); global::ProtoBuf.ProtoReader.NoteObject(__value, __reader); }
                __reader.SkipField();
            }
            if ((object)__value == null) { __value = new SectionContentModel(); global::ProtoBuf.ProtoReader.NoteObject(__value, __reader); }
            return __value;
        }

        /// <summary>
        /// Writes a SectionModel with Title as field 1, nested Content as field 2, Order as field 3
        /// and Metadata as field 4; null strings and null Content are omitted.
        /// </summary>
        private static void Write(SectionModel __value, ProtoBuf.ProtoWriter writer)
        {
            if (__value.GetType() != typeof(SectionModel))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(SectionModel), __value.GetType());
            }
            string title = __value.Title;
            if (title != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(title, writer);
            }
            SectionContentModel content = __value.Content;
            if (content != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(content, writer);
                Write(content, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
            // Order is written unconditionally, so a zero is still encoded.
            int order = __value.Order;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(order, writer);
            string metadata = __value.Metadata;
            if (metadata != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(metadata, writer);
            }
        }

        /// <summary>
        /// Decodes a SectionModel, merging into __value when one is given.
        /// </summary>
        private static SectionModel Read(SectionModel __value, ProtoBuf.ProtoReader __reader)
        {
            int field;
            while ((field = __reader.ReadFieldHeader()) > 0)
            {
                switch (field)
                {
                    case 1:
                        {
                            if ((object)__value == null) { __value = new SectionModel(); global::ProtoBuf.ProtoReader.NoteObject(__value, __reader); }
                            string value = __reader.ReadString();
                            if (value != null) { __value.Title = value; }
                        }
                        continue;
                    case 2:
                        {
                            if ((object)__value == null) { __value = new SectionModel(); global::ProtoBuf.ProtoReader.NoteObject(__value, __reader); }
                            // The existing Content is passed in, so the nested SectionContentModel
                            // Read appends to its lists instead of replacing them.
                            SectionContentModel content = __value.Content;
                            SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(__reader);
                            SectionContentModel value2 = (Read(content, __reader));
                            global::ProtoBuf.ProtoReader.EndSubItem(token, __reader);
                            SectionContentModel value3 = value2;
                            if (value3 != null) { __value.Content = value3; }
                        }
                        continue;
                    case 3:
                        {
                            if ((object)__value == null) { __value = new SectionModel(); global::ProtoBuf.ProtoReader.NoteObject(__value, __reader); }
                            int value4 = __reader.ReadInt32();
                            // Set directly; if field 3 is absent, Order keeps its prior value.
                            __value.Order = value4;
                        }
                        continue;
                    case 4:
                        {
                            if ((object)__value == null) { __value = new SectionModel(); global::ProtoBuf.ProtoReader.NoteObject(__value, __reader); }
                            string value5 = __reader.ReadString();
                            if (value5 != null) { __value.Metadata = value5; }
                        }
                        continue;
                }
                // Unknown field numbers are skipped after the section is ensured to exist.
                if ((object)__value == null) { __value = new SectionModel(); global::ProtoBuf.ProtoReader.NoteObject(__value, __reader); }
                __reader.SkipField();
            }
            // A message with no fields still yields a new SectionModel.
            if ((object)__value == null) { __value = new SectionModel(); global::ProtoBuf.ProtoReader.NoteObject(__value, __reader); }
            return __value;
        }
    }
}
