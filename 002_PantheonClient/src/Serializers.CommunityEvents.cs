/*
 * Converts community-event and reward types to and from the protobuf wire format, using
 * protobuf-net's ProtoReader and ProtoWriter inside a TypeModel subclass. Each Write emits its
 * type's fields in ascending field-number order, and each Read loops over incoming field headers
 * until the current message ends. Nested messages and list elements go through the matching Write
 * or Read overload, picked by the static type of the argument and bracketed by StartSubItem and
 * EndSubItem. The Response<T> envelope keeps the same layout for both payload types shown: Error
 * is field 1, IsSuccess field 2, Trace field 3 and the payload field 101. Reads create their
 * target only when first needed, register it with NoteObject, merge into any existing instance
 * passed in, and skip field numbers they do not know.
 */
using System;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using System.Diagnostics;
using ProtoBuf;
using ProtoBuf.Meta;
namespace Pantheon.Client {
    public sealed partial class Serializers : TypeModel {
        
        /// <summary>
        /// Merges a ClaimRewardResponse from the reader into value, creating it when value is null;
        /// field 1 fills RewardId and field 2 is a repeated list of GrantedRewardDto sub-messages.
        /// The result is never null.
        /// </summary>
        static global::TorneVik.Common.ClaimRewardResponse Read(global::TorneVik.Common.ClaimRewardResponse value, ProtoBuf.ProtoReader source) {
            int num;
            // ReadFieldHeader yields zero at the end of the current message, which ends the loop.
            // When the caller opened a sub-item, that end is the nested message's length boundary,
            // so the loop never runs on into the parent's fields.
            while ((num = source.ReadFieldHeader()) > 0) {
                switch (num) {
                    case 1: {
                        // Every case builds the object on first use and registers it with the
                        // reader through NoteObject before setting any of its fields. This keeps a
                        // message whose first field is any number, including an unknown one, on
                        // the same path.
                        if (value == null) {
                            value = new global::TorneVik.Common.ClaimRewardResponse();
                            ProtoReader.NoteObject(value, source);
                        }
                        string x = source.ReadString();
                        // Only a non-null string replaces RewardId, so when merging into an
                        // existing object a missing value leaves the old one in place.
                        if (x != null) {
                            value.RewardId = x;
                        }
                        break;
                    }
                    case 2: {
                        if (value == null) {
                            value = new global::TorneVik.Common.ClaimRewardResponse();
                            ProtoReader.NoteObject(value, source);
                        }
                        // The existing list is reused so that items are appended to it; dtoz keeps
                        // the original reference so the code can later tell whether the property
                        // still needs setting.
                        List<global::TorneVik.Common.GrantedRewardDto> y = value.RewardsReceived;
                        List<global::TorneVik.Common.GrantedRewardDto> dtoz = y;
                        if (y == null) {
                            y = new List<global::TorneVik.Common.GrantedRewardDto>();
                        }
                        // The field number is kept so that the loop below goes on only while the
                        // following headers carry the same number.
                        int field = source.FieldNumber;
                        do {
                            List<global::TorneVik.Common.GrantedRewardDto> list = y;
                            ProtoBuf.SubItemToken key = ProtoReader.StartSubItem(source);
                            // Each element is a length-delimited sub-message read with a null
                            // seed, so every element is a fresh GrantedRewardDto and none is
                            // merged into an earlier one.
                            global::TorneVik.Common.GrantedRewardDto item = Read((global::TorneVik.Common.GrantedRewardDto)null, source);
                            ProtoReader.EndSubItem(key, source);
                            list.Add(item);
                        } while (source.TryReadFieldHeader(field));
                        // If value already had a list, the items went into it in place and dtoz
                        // becomes null, so the setter is skipped. If RewardsReceived was null,
                        // dtoz is null while y is the new list, so the references differ and dtoz
                        // becomes y, which is then assigned.
                        dtoz = ((object) dtoz == (object) y ? null : y);
                        if (dtoz != null) {
                            value.RewardsReceived = dtoz;
                        }
                        break;
                    }
                    // Unknown field numbers are skipped rather than rejected, so payloads that
                    // carry extra fields still parse. The object is still created, so even a
                    // message made up only of unknown fields yields an instance.
                    default: {
                        if (value == null) {
                            value = new global::TorneVik.Common.ClaimRewardResponse();
                            ProtoReader.NoteObject(value, source);
                        }
                        source.SkipField();
                        break;
                    }
                }
            }
            // A message with no fields at all still produces a new, registered instance, so
            // callers get an object back, never null.
            if (value == null) {
                value = new global::TorneVik.Common.ClaimRewardResponse();
                ProtoBuf.ProtoReader.NoteObject(value, source);
            }
            return value;
        }

        /// <summary>
        /// Writes the Response envelope around a ClaimRewardResponse. The exact-type check makes a
        /// subclass fail through ThrowUnexpectedSubtype, because only this type's four fields would
        /// be written.
        /// </summary>
        static void Write(global::TorneVik.Common.Response<global::TorneVik.Common.ClaimRewardResponse> value, ProtoBuf.ProtoWriter dest) {
            if (value.GetType() != typeof(global::TorneVik.Common.Response<global::TorneVik.Common.ClaimRewardResponse>)) {
                ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.Response<global::TorneVik.Common.ClaimRewardResponse>), value.GetType());
            }
            global::TorneVik.Common.Error value1 = value.Error;
            ProtoBuf.SubItemToken token;
            // Error is optional on the wire. When it is null no bytes are written, and a reader
            // leaves its own Error as it was.
            if (value1 != null) {
                // Field 1 with wire type String, which is length-delimited, encodes as the single
                // header byte (1<<3)|2 = 0x0A.
                ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                // StartSubItem and EndSubItem wrap the nested Error in a length prefix. The pair
                // must stay balanced around the nested Write, or the length of the enclosing
                // message is wrong.
                token = ProtoWriter.StartSubItem(value1, dest);
                Write(value1, dest);
                ProtoWriter.EndSubItem(token, dest);
            }
            // IsSuccess is written even when false, so every envelope carries it: header (2<<3)|0
            // = 0x10, followed by 0x00 or 0x01.
            bool value2 = value.IsSuccess;
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            ProtoWriter.WriteBoolean(value2, dest);
            // Trace is left out when null. An empty string is still written, as a header and a
            // zero length.
            string value3 = value.Trace;
            if (value3 != null) {
                ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
                ProtoWriter.WriteString(value3, dest);
            }
            global::TorneVik.Common.ClaimRewardResponse value4 = value.Data;
            if (value4 != null) {
                // The payload sits at field 101, apart from envelope fields 1–3. Its header
                // (101<<3)|2 = 810 needs two varint bytes, 0xAA 0x06.
                ProtoWriter.WriteFieldHeader(101, WireType.String, dest);
                token = ProtoWriter.StartSubItem(value4, dest);
                // The static type ClaimRewardResponse picks that type's Write overload, so the
                // payload's own fields go inside this sub-item.
                Write(value4, dest);
                ProtoWriter.EndSubItem(token, dest);
            }
        }

        /// <summary>
        /// Merges a Response&lt;ClaimRewardResponse&gt; envelope into value, creating it when null;
        /// an empty message still returns a new instance.
        /// </summary>
        static global::TorneVik.Common.Response<global::TorneVik.Common.ClaimRewardResponse> Read(global::TorneVik.Common.Response<global::TorneVik.Common.ClaimRewardResponse> value, ProtoBuf.ProtoReader source) {
            int num;
            while ((num = source.ReadFieldHeader()) > 0) {
                switch (num) {
                    case 1: {
                        if (value == null) {
                            value = new global::TorneVik.Common.Response<global::TorneVik.Common.ClaimRewardResponse>();
                            ProtoReader.NoteObject(value, source);
                        }
                        // The current Error, which may be null, is passed to the nested Read so
                        // that a repeated field 1 merges into it instead of replacing it.
                        var value1 = value.Error;
                        var token = ProtoReader.StartSubItem(source);
                        var value2 = Read(value1, source);
                        // EndSubItem closes the length-limited region opened by StartSubItem so
                        // that the outer loop resumes right after the nested bytes.
                        ProtoReader.EndSubItem(token, source);
                        global::TorneVik.Common.Error x = value2;
                        // Error is set only from a non-null result, so a merge never clears an
                        // Error that is already there.
                        if (x != null) {
                            value.Error = x;
                        }
                        break;
                    }
                    case 2: {
                        if (value == null) {
                            value = new global::TorneVik.Common.Response<global::TorneVik.Common.ClaimRewardResponse>();
                            ProtoReader.NoteObject(value, source);
                        }
                        // A repeated field 2 overwrites the earlier value: the last one on the
                        // wire wins.
                        var x = source.ReadBoolean();
                        value.IsSuccess = x;
                        break;
                    }
                    case 3: {
                        if (value == null) {
                            value = new global::TorneVik.Common.Response<global::TorneVik.Common.ClaimRewardResponse>();
                            ProtoReader.NoteObject(value, source);
                        }
                        string x = source.ReadString();
                        if (x != null) {
                            // Trace takes only non-null strings, so merging cannot clear an
                            // existing Trace.
                            value.Trace = x;
                        }
                        break;
                    }
                    case 101: {
                        if (value == null) {
                            value = new global::TorneVik.Common.Response<global::TorneVik.Common.ClaimRewardResponse>();
                            ProtoReader.NoteObject(value, source);
                        }
                        // Data is merged the same way as Error: the existing payload is handed to
                        // the ClaimRewardResponse Read, which fills it or creates a new one.
                        var value1 = value.Data;
                        var token = ProtoReader.StartSubItem(source);
                        var value2 = Read(value1, source);
                        ProtoReader.EndSubItem(token, source);
                        global::TorneVik.Common.ClaimRewardResponse x = value2;
                        if (x != null) {
                            value.Data = x;
                        }
                        break;
                    }
                    default: {
                        if (value == null) {
                            value = new global::TorneVik.Common.Response<global::TorneVik.Common.ClaimRewardResponse>();
                            ProtoReader.NoteObject(value, source);
                        }
                        // Envelope fields other than 1, 2, 3 and 101 are skipped.
                        source.SkipField();
                        break;
                    }
                }
            }
            if (value == null) {
                value = new global::TorneVik.Common.Response<global::TorneVik.Common.ClaimRewardResponse>();
                ProtoBuf.ProtoReader.NoteObject(value, source);
            }
            return value;
        }
        
        /// <summary>
        /// Writes a CommunityEventModel as fields 1 to 10 in order. Strings and nested models are
        /// left out when null; dates and integers are always written.
        /// </summary>
        static void Write(global::TorneVik.Common.CommunityEventModel value, ProtoBuf.ProtoWriter dest) {
            if (value.GetType() != typeof(global::TorneVik.Common.CommunityEventModel)) {
                ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.CommunityEventModel), value.GetType());
            }
            string value1 = value.Key;
            if (value1 != null) {
                ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                ProtoWriter.WriteString(value1, dest);
            }
            string value2 = value.Name;
            if (value2 != null) {
                ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
                ProtoWriter.WriteString(value2, dest);
            }
            // Both dates are written even when they hold default(DateTime). BclHelpers encodes a
            // DateTime as its own nested message, which is why the header uses wire type String.
            System.DateTime value3 = value.StartDate;
            ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
            ProtoBuf.BclHelpers.WriteDateTime(value3, dest);
            System.DateTime value4 = value.EndDate;
            ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
            ProtoBuf.BclHelpers.WriteDateTime(value4, dest);
            string value5 = value.CommodityKey;
            if (value5 != null) {
                ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
                ProtoWriter.WriteString(value5, dest);
            }
            // The two currency counts are written as varints even when zero; for field 6 a zero
            // becomes 0x30 0x00. Under protobuf's int32 encoding a negative value takes ten bytes.
            int value6 = value.PlayerEventCurrency;
            ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest);
            ProtoWriter.WriteInt32(value6, dest);
            int value7 = value.CommunityEventCurrency;
            ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest);
            ProtoWriter.WriteInt32(value7, dest);
            // The personal goal, community goal and property group are each optional nested
            // messages, written with a length prefix only when present.
            global::TorneVik.Common.PersonalGoalModel value8 = value.PersonalGoalConfig;
            ProtoBuf.SubItemToken token;
            if (value8 != null) {
                ProtoWriter.WriteFieldHeader(8, WireType.String, dest);
                token = ProtoWriter.StartSubItem(value8, dest);
                // Write resolves to the PersonalGoalModel overload by the static type of value8.
                Write(value8, dest);
                ProtoWriter.EndSubItem(token, dest);
            }
            global::TorneVik.Common.CommunityGoalModel value9 = value.CommunityGoalConfig;
            if (value9 != null) {
                ProtoWriter.WriteFieldHeader(9, WireType.String, dest);
                token = ProtoWriter.StartSubItem(value9, dest);
                Write(value9, dest);
                ProtoWriter.EndSubItem(token, dest);
            }
            global::TorneVik.Common.PropertyGroupApiModel value10 = value.PropertyGroup;
            if (value10 != null) {
                ProtoWriter.WriteFieldHeader(10, WireType.String, dest);
                token = ProtoWriter.StartSubItem(value10, dest);
                Write(value10, dest);
                ProtoWriter.EndSubItem(token, dest);
            }
        }

        /// <summary>
        /// Merges a CommunityEventModel into value, creating it when null. Fields arrive in any
        /// order; each case sets one property and unknown numbers are skipped.
        /// </summary>
        static global::TorneVik.Common.CommunityEventModel Read(global::TorneVik.Common.CommunityEventModel value, ProtoBuf.ProtoReader source) {
            int num;
            while ((num = source.ReadFieldHeader()) > 0) {
                switch (num) {
                    case 1: {
                        if (value == null) {
                            value = new global::TorneVik.Common.CommunityEventModel();
                            ProtoReader.NoteObject(value, source);
                        }
                        string x = source.ReadString();
                        if (x != null) {
                            // Key, Name and CommodityKey change only on non-null strings, so a
                            // merge keeps their earlier values otherwise.
                            value.Key = x;
                        }
                        break;
                    }
                    case 2: {
                        if (value == null) {
                            value = new global::TorneVik.Common.CommunityEventModel();
                            ProtoReader.NoteObject(value, source);
                        }
                        string x = source.ReadString();
                        if (x != null) {
                            value.Name = x;
                        }
                        break;
                    }
                    case 3: {
                        if (value == null) {
                            value = new global::TorneVik.Common.CommunityEventModel();
                            ProtoReader.NoteObject(value, source);
                        }
                        // ReadDateTime consumes the nested message that WriteDateTime produced. A
                        // second field 3 overwrites the first.
                        System.DateTime x = ProtoBuf.BclHelpers.ReadDateTime(source);
                        value.StartDate = x;
                        break;
                    }
                    case 4: {
                        if (value == null) {
                            value = new global::TorneVik.Common.CommunityEventModel();
                            ProtoReader.NoteObject(value, source);
                        }
                        System.DateTime x = ProtoBuf.BclHelpers.ReadDateTime(source);
                        value.EndDate = x;
                        break;
                    }
                    case 5: {
                        if (value == null) {
                            value = new global::TorneVik.Common.CommunityEventModel();
                            ProtoReader.NoteObject(value, source);
                        }
                        string x = source.ReadString();
                        if (x != null) {
                            value.CommodityKey = x;
                        }
                        break;
                    }
                    case 6: {
                        if (value == null) {
                            value = new global::TorneVik.Common.CommunityEventModel();
                            ProtoReader.NoteObject(value, source);
                        }
                        // ReadInt32 reads the varint written by WriteInt32, including the ten-byte
                        // form of a negative number.
                        int x = source.ReadInt32();
                        value.PlayerEventCurrency = x;
                        break;
                    }
                    case 7: {
                        if (value == null) {
                            value = new global::TorneVik.Common.CommunityEventModel();
                            ProtoReader.NoteObject(value, source);
                        }
                        int x = source.ReadInt32();
                        value.CommunityEventCurrency = x;
                        break;
                    }
                    case 8: {
                        if (value == null) {
                            value = new global::TorneVik.Common.CommunityEventModel();
                            ProtoReader.NoteObject(value, source);
                        }
                        // The current PersonalGoalConfig is passed in so that nested fields merge
                        // into it, and the result is assigned only if non-null.
                        var value1 = value.PersonalGoalConfig;
                        var token = ProtoReader.StartSubItem(source);
                        var value2 = Read(value1, source);
                        ProtoReader.EndSubItem(token, source);
                        global::TorneVik.Common.PersonalGoalModel x = value2;
                        if (x != null) {
                            value.PersonalGoalConfig = x;
                        }
                        break;
                    }
                    case 9: {
                        if (value == null) {
                            value = new global::TorneVik.Common.CommunityEventModel();
                            ProtoReader.NoteObject(value, source);
                        }
                        // CommunityGoalConfig follows the same merge-then-assign rule as field 8.
                        var value1 = value.CommunityGoalConfig;
                        var token = ProtoReader.StartSubItem(source);
                        var value2 = Read(value1, source);
                        ProtoReader.EndSubItem(token, source);
                        global::TorneVik.Common.CommunityGoalModel x = value2;
                        if (x != null) {
                            value.CommunityGoalConfig = x;
                        }
                        break;
                    }
                    case 10: {
                        if (value == null) {
                            value = new global::TorneVik.Common.CommunityEventModel();
                            ProtoReader.NoteObject(value, source);
                        }
                        // PropertyGroup follows the same merge-then-assign rule as fields 8 and 9.
                        var value1 = value.PropertyGroup;
                        var token = ProtoReader.StartSubItem(source);
                        var value2 = Read(value1, source);
                        ProtoReader.EndSubItem(token, source);
                        global::TorneVik.Common.PropertyGroupApiModel x = value2;
                        if (x != null) {
                            value.PropertyGroup = x;
                        }
                        break;
                    }
                    default: {
                        if (value == null) {
                            value = new global::TorneVik.Common.CommunityEventModel();
                            ProtoReader.NoteObject(value, source);
                        }
                        source.SkipField();
                        break;
                    }
                }
            }
            if (value == null) {
                value = new global::TorneVik.Common.CommunityEventModel();
                ProtoBuf.ProtoReader.NoteObject(value, source);
            }
            return value;
        }

        /// <summary>
        /// Writes a CommunityEventRewardInfoModel: three optional strings as fields 1–3 and the
        /// quantity as field 4.
        /// </summary>
        static void Write(global::TorneVik.Common.CommunityEventRewardInfoModel value, ProtoBuf.ProtoWriter dest) {
            if (value.GetType() != typeof(global::TorneVik.Common.CommunityEventRewardInfoModel)) {
                ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.CommunityEventRewardInfoModel), value.GetType());
            }
            string value1 = value.CommunityEventKey;
            if (value1 != null) {
                ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                ProtoWriter.WriteString(value1, dest);
            }
            string value2 = value.CommodityKey;
            if (value2 != null) {
                ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
                ProtoWriter.WriteString(value2, dest);
            }
            string value3 = value.CategoryKey;
            if (value3 != null) {
                ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
                ProtoWriter.WriteString(value3, dest);
            }
            // Quantity is always written, zero included. BclHelpers stores a decimal as a nested
            // message, hence the String wire type in its header.
            decimal value4 = value.Quantity;
            ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
            ProtoBuf.BclHelpers.WriteDecimal(value4, dest);
        }

        /// <summary>
        /// Merges a CommunityEventRewardInfoModel into value, creating it when null; a missing
        /// field keeps the value the object already has.
        /// </summary>
        static global::TorneVik.Common.CommunityEventRewardInfoModel Read(global::TorneVik.Common.CommunityEventRewardInfoModel value, ProtoBuf.ProtoReader source) {
            int num;
            while ((num = source.ReadFieldHeader()) > 0) {
                switch (num) {
                    case 1: {
                        if (value == null) {
                            value = new global::TorneVik.Common.CommunityEventRewardInfoModel();
                            ProtoReader.NoteObject(value, source);
                        }
                        string x = source.ReadString();
                        if (x != null) {
                            value.CommunityEventKey = x;
                        }
                        break;
                    }
                    case 2: {
                        if (value == null) {
                            value = new global::TorneVik.Common.CommunityEventRewardInfoModel();
                            ProtoReader.NoteObject(value, source);
                        }
                        string x = source.ReadString();
                        if (x != null) {
                            value.CommodityKey = x;
                        }
                        break;
                    }
                    case 3: {
                        if (value == null) {
                            value = new global::TorneVik.Common.CommunityEventRewardInfoModel();
                            ProtoReader.NoteObject(value, source);
                        }
                        string x = source.ReadString();
                        if (x != null) {
                            value.CategoryKey = x;
                        }
                        break;
                    }
                    case 4: {
                        if (value == null) {
                            value = new global::TorneVik.Common.CommunityEventRewardInfoModel();
                            ProtoReader.NoteObject(value, source);
                        }
                        // ReadDecimal decodes the nested message written by WriteDecimal, and a
                        // repeated field 4 overwrites the earlier Quantity.
                        decimal x = ProtoBuf.BclHelpers.ReadDecimal(source);
                        value.Quantity = x;
                        break;
                    }
                    default: {
                        if (value == null) {
                            value = new global::TorneVik.Common.CommunityEventRewardInfoModel();
                            ProtoReader.NoteObject(value, source);
                        }
                        source.SkipField();
                        break;
                    }
                }
            }
            if (value == null) {
                value = new global::TorneVik.Common.CommunityEventRewardInfoModel();
                ProtoBuf.ProtoReader.NoteObject(value, source);
            }
            return value;
        }
        
        /// <summary>
        /// Writes a CommunityEventsListModel whose only content is Events as repeated field 1. A
        /// null list and an empty list both write nothing, so a reader cannot tell one from the
        /// other.
        /// </summary>
        static void Write(global::TorneVik.Common.CommunityEventsListModel value, ProtoBuf.ProtoWriter dest) {
            if (value.GetType() != typeof(global::TorneVik.Common.CommunityEventsListModel)) {
                ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.CommunityEventsListModel), value.GetType());
            }
            List<global::TorneVik.Common.CommunityEventModel> value1 = value.Events;
            if (value1 != null) {
                List<global::TorneVik.Common.CommunityEventModel> list = value1;
                // Each event gets its own field-1 header and length prefix, the unpacked form of a
                // repeated message field. The order of the list is kept, and the read side appends
                // in the same order.
                foreach (global::TorneVik.Common.CommunityEventModel item in list) {
                    ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                    ProtoBuf.SubItemToken token = ProtoWriter.StartSubItem(item, dest);
                    Write(item, dest);
                    ProtoWriter.EndSubItem(token, dest);
                }
            }
        }

        /// <summary>
        /// Merges a CommunityEventsListModel into value. Field 1 appends events to the Events list,
        /// and any other field is skipped.
        /// </summary>
        static global::TorneVik.Common.CommunityEventsListModel Read(global::TorneVik.Common.CommunityEventsListModel value, ProtoBuf.ProtoReader source) {
            int num;
            while ((num = source.ReadFieldHeader()) > 0) {
                switch (num) {
                    case 1: {
                        if (value == null) {
                            value = new global::TorneVik.Common.CommunityEventsListModel();
                            ProtoReader.NoteObject(value, source);
                        }
                        // Merging into an existing model appends to its current Events instead of
                        // replacing them; only when Events is null is a new list made.
                        List<global::TorneVik.Common.CommunityEventModel> x = value.Events;
                        List<global::TorneVik.Common.CommunityEventModel> dtox = x;
                        if (x == null) {
                            x = new List<global::TorneVik.Common.CommunityEventModel>();
                        }
                        int field = source.FieldNumber;
                        do {
                            List<global::TorneVik.Common.CommunityEventModel> list = x;
                            ProtoBuf.SubItemToken key = ProtoReader.StartSubItem(source);
                            // Each event is read with a null seed into a new CommunityEventModel,
                            // bounded by its own sub-item length.
                            global::TorneVik.Common.CommunityEventModel item = Read((global::TorneVik.Common.CommunityEventModel)null, source);
                            ProtoReader.EndSubItem(key, source);
                            list.Add(item);
                        } while (source.TryReadFieldHeader(field));
                        // The same identity test as for RewardsReceived: the setter runs only when
                        // a new list was created here.
                        dtox = ((object) dtox == (object) x ? null : x);
                        if (dtox != null) {
                            value.Events = dtox;
                        }
                        break;
                    }
                    default: {
                        if (value == null) {
                            value = new global::TorneVik.Common.CommunityEventsListModel();
                            ProtoReader.NoteObject(value, source);
                        }
                        source.SkipField();
                        break;
                    }
                }
            }
            if (value == null) {
                value = new global::TorneVik.Common.CommunityEventsListModel();
                ProtoBuf.ProtoReader.NoteObject(value, source);
            }
            return value;
        }

        /// <summary>
        /// Writes the Response envelope around a CommunityEventsListModel, with the same field
        /// layout as the ClaimRewardResponse envelope, so readers handle both the same way apart
        /// from the payload type at 101.
        /// </summary>
        static void Write(global::TorneVik.Common.Response<global::TorneVik.Common.CommunityEventsListModel> value, ProtoBuf.ProtoWriter dest) {
            if (value.GetType() != typeof(global::TorneVik.Common.Response<global::TorneVik.Common.CommunityEventsListModel>)) {
                ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.Response<global::TorneVik.Common.CommunityEventsListModel>), value.GetType());
            }
            // Error is written as nested field 1 only when present.
            global::TorneVik.Common.Error value1 = value.Error;
            ProtoBuf.SubItemToken token;
            if (value1 != null) {
                ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                token = ProtoWriter.StartSubItem(value1, dest);
                Write(value1, dest);
                ProtoWriter.EndSubItem(token, dest);
            }
            bool value2 = value.IsSuccess;
            // IsSuccess is always written, so a false value is explicit on the wire rather than
            // implied by absence.
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            ProtoWriter.WriteBoolean(value2, dest);
            string value3 = value.Trace;
            if (value3 != null) {
                ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
                ProtoWriter.WriteString(value3, dest);
            }
            global::TorneVik.Common.CommunityEventsListModel value4 = value.Data;
            if (value4 != null) {
                // The list payload goes at field 101 with the two-byte header 0xAA 0x06 and its
                // own length prefix.
                ProtoWriter.WriteFieldHeader(101, WireType.String, dest);
                token = ProtoWriter.StartSubItem(value4, dest);
                Write(value4, dest);
                ProtoWriter.EndSubItem(token, dest);
            }
        }

        /// <summary>
        /// Merges a Response&lt;CommunityEventsListModel&gt; envelope, creating it when null.
        /// Unknown fields are skipped, and an empty message yields a default envelope.
        /// </summary>
        static global::TorneVik.Common.Response<global::TorneVik.Common.CommunityEventsListModel> Read(global::TorneVik.Common.Response<global::TorneVik.Common.CommunityEventsListModel> value, ProtoBuf.ProtoReader source) {
            int num;
            while ((num = source.ReadFieldHeader()) > 0) {
                switch (num) {
                    case 1: {
                        if (value == null) {
                            value = new global::TorneVik.Common.Response<global::TorneVik.Common.CommunityEventsListModel>();
                            ProtoReader.NoteObject(value, source);
                        }
                        var value1 = value.Error;
                        var token = ProtoReader.StartSubItem(source);
                        // The existing Error is merged into, so a second field 1 adds to the first
                        // instead of replacing it.
                        var value2 = Read(value1, source);
                        ProtoReader.EndSubItem(token, source);
                        global::TorneVik.Common.Error x = value2;
                        if (x != null) {
                            value.Error = x;
                        }
                        break;
                    }
                    case 2: {
                        if (value == null) {
                            value = new global::TorneVik.Common.Response<global::TorneVik.Common.CommunityEventsListModel>();
                            ProtoReader.NoteObject(value, source);
                        }
                        // The last IsSuccess on the wire wins.
                        var x = source.ReadBoolean();
                        value.IsSuccess = x;
                        break;
                    }
                    case 3: {
                        if (value == null) {
                            value = new global::TorneVik.Common.Response<global::TorneVik.Common.CommunityEventsListModel>();
                            ProtoReader.NoteObject(value, source);
                        }
                        string x = source.ReadString();
                        if (x != null) {
                            value.Trace = x;
                        }
                        break;
                    }
                    case 101: {
                        if (value == null) {
                            value = new global::TorneVik.Common.Response<global::TorneVik.Common.CommunityEventsListModel>();
                            ProtoReader.NoteObject(value, source);
                        }
                        // The existing Data is handed to the list Read, so a repeated field 101
                        // appends more events to the same Events list.
                        var value1 = value.Data;
                        var token = ProtoReader.StartSubItem(source);
                        var value2 = Read(value1, source);
                        ProtoReader.EndSubItem(token, source);
                        global::TorneVik.Common.CommunityEventsListModel x = value2;
                        if (x != null) {
                            value.Data = x;
                        }
                        break;
                    }
                    default: {
                        if (value == null) {
                            value = new global::TorneVik.Common.Response<global::TorneVik.Common.CommunityEventsListModel>();
                            ProtoReader.NoteObject(value, source);
                        }
                        source.SkipField();
                        break;
                    }
                }
            }
            if (value == null) {
                value = new global::TorneVik.Common.Response<global::TorneVik.Common.CommunityEventsListModel>();
                ProtoBuf.ProtoReader.NoteObject(value, source);
            }
            return value;
        }
        
        /// <summary>
        /// Writes a CommunityGoalModel: Title as optional field 1, and Tiers and CompletionRewards
        /// as repeated fields 2 and 3, each element with its own header and length prefix.
        /// </summary>
        static void Write(global::TorneVik.Common.CommunityGoalModel value, ProtoBuf.ProtoWriter dest) {
            if (value.GetType() != typeof(global::TorneVik.Common.CommunityGoalModel)) {
                ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.CommunityGoalModel), value.GetType());
            }
            string value1 = value.Title;
            if (value1 != null) {
                ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                ProtoWriter.WriteString(value1, dest);
            }
            // A null or empty Tiers list writes nothing; each tier is written through the
            // CommunityTierModel overload.
            List<global::TorneVik.Common.CommunityTierModel> value2 = value.Tiers;
            if (value2 != null) {
                List<global::TorneVik.Common.CommunityTierModel> list = value2;
                foreach (global::TorneVik.Common.CommunityTierModel item in list) {
                    ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
                    ProtoBuf.SubItemToken token = ProtoWriter.StartSubItem(item, dest);
                    Write(item, dest);
                    ProtoWriter.EndSubItem(token, dest);
                }
            }
            // Completion rewards follow the tiers, so on the wire all field-2 entries come before
            // all field-3 entries, though a reader keyed on field numbers does not rely on that
            // order.
            List<global::TorneVik.Common.RewardModel> value3 = value.CompletionRewards;
            if (value3 != null) {
                List<global::TorneVik.Common.RewardModel> list = value3;
                foreach (global::TorneVik.Common.RewardModel item in list) {
                    ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
                    ProtoBuf.SubItemToken token = ProtoWriter.StartSubItem(item, dest);
                    Write(item, dest);
                    ProtoWriter.EndSubItem(token, dest);
                }
            }
        }
    }
}
