/*
 * Serializes game-event data types for protobuf-net by hand: marquee entries, personal goals,
 * property groups and reward inbox entries. Each Write method first rejects any runtime subtype,
 * then writes fields in ascending field-number order. Value-type fields are always written, and
 * string or list fields are skipped when null. Each Read method loops over field headers until the
 * current message or sub-item ends, creating the target object on the first field it sees and
 * skipping unknown field numbers. Reward lists are written as repeated length-delimited sub-items,
 * with each element handed to the RewardModel overloads of Write and Read.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Security.Cryptography;
using ProtoBuf;
using ProtoBuf.Meta;
using ProtoBuf.Serializers;
using Pantheon.Common;
namespace Pantheon.Client
{
    public sealed partial class Serializers : global::ProtoBuf.Meta.TypeModel
    {
    
            /// <summary>
            /// Writes a MarqueeModel as fields 1 to 17. Ints, the bool, both DateTimes and the
            /// category are emitted even when they hold their defaults, so a zero Id still costs a
            /// header and one byte. Nullable strings and the Rewards list are omitted when null.
            /// </summary>
            private static void Write(TorneVik.Common.MarqueeModel obj, global::ProtoBuf.ProtoWriter writer)
            {
                // The check compares exact runtime types, so an instance of any class derived from
                // MarqueeModel throws through ThrowUnexpectedSubtype instead of being written with
                // only the base fields.
                if(object.ReferenceEquals(obj.GetType(), typeof(TorneVik.Common.MarqueeModel))) {} else ThrowUnexpectedSubtype(typeof(TorneVik.Common.MarqueeModel), obj.GetType());
                // num is reused for every int field in turn. Variant wire type means each int is
                // varint-encoded, so small non-negative values like an Order of 3 take one byte
                // after the header.
                int num = obj.Id;
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                ProtoWriter.WriteInt32(num, writer);
                num = obj.Order;
                ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
                ProtoWriter.WriteInt32(num, writer);
                // The DateTime goes out as a length-delimited nested value through BclHelpers,
                // which is why the header uses WireType.String; Read must decode field 3 and field
                // 4 with the matching BclHelpers.ReadDateTime.
                global::System.DateTime val = obj.StartTime;
                ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
                global::ProtoBuf.BclHelpers.WriteDateTime(val, writer);
                val = obj.EndTime;
                ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
                global::ProtoBuf.BclHelpers.WriteDateTime(val, writer);
                // A bool travels as a varint of 0 or 1 under field 5.
                bool val2 = obj.HideDuration;
                ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
                ProtoWriter.WriteBoolean(val2, writer);
                num = obj.DurationSeconds;
                ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
                ProtoWriter.WriteInt32(num, writer);
                // A null string writes nothing, so on reading the property keeps whatever the
                // MarqueeModel constructor gave it; an empty string is still written as a header
                // with zero length and comes back as empty.
                if(obj.IconUrl != null)
                {
                    string val3 = obj.IconUrl;
                    ProtoWriter.WriteFieldHeader(7, WireType.String, writer);
                    ProtoWriter.WriteString(val3, writer);
                }
                if(obj.BannerBackground != null)
                {
                    string val4 = obj.BannerBackground;
                    ProtoWriter.WriteFieldHeader(8, WireType.String, writer);
                    ProtoWriter.WriteString(val4, writer);
                }
                // The header for field 9 is written before the value is chosen, and the switch
                // maps each category to a fixed wire number independent of the enum's own numeric
                // values: for example Nitro always goes out as 2. A category with no case here
                // reaches ThrowEnumException, so adding an enum member needs a case both here and
                // in the Read switch.
                TorneVik.Common.EventCategory eventCategory = obj.Category;
                ProtoWriter.WriteFieldHeader(9, WireType.Variant, writer);
                global::TorneVik.Common.EventCategory val5 = eventCategory;
                switch(val5)
                {
                    case global::TorneVik.Common.EventCategory.Pantheon:
                        ProtoWriter.WriteInt32(0, writer);
                        break;
                    case global::TorneVik.Common.EventCategory.Hoard:
                        ProtoWriter.WriteInt32(1, writer);
                        break;
                    case global::TorneVik.Common.EventCategory.Nitro:
                        ProtoWriter.WriteInt32(2, writer);
                        break;
                    case global::TorneVik.Common.EventCategory.Marketing:
                        ProtoWriter.WriteInt32(3, writer);
                        break;
                    case global::TorneVik.Common.EventCategory.Pantheon30day:
                        ProtoWriter.WriteInt32(4, writer);
                        break;
                    case global::TorneVik.Common.EventCategory.x30dayhoard:
                        ProtoWriter.WriteInt32(5, writer);
                        break;
                    default:
                        ProtoWriter.ThrowEnumException(writer, val5);
                        break;
                }
                if(obj.Title != null)
                {
                    string val6 = obj.Title;
                    ProtoWriter.WriteFieldHeader(10, WireType.String, writer);
                    ProtoWriter.WriteString(val6, writer);
                }
                if(obj.Subtitle != null)
                {
                    string val7 = obj.Subtitle;
                    ProtoWriter.WriteFieldHeader(11, WireType.String, writer);
                    ProtoWriter.WriteString(val7, writer);
                }
                if(obj.ButtonText != null)
                {
                    string val8 = obj.ButtonText;
                    ProtoWriter.WriteFieldHeader(12, WireType.String, writer);
                    ProtoWriter.WriteString(val8, writer);
                }
                if(obj.DeepLinkUrl != null)
                {
                    string val9 = obj.DeepLinkUrl;
                    ProtoWriter.WriteFieldHeader(13, WireType.String, writer);
                    ProtoWriter.WriteString(val9, writer);
                }
                // Each reward becomes its own field 14 entry rather than a packed block.
                // StartSubItem and EndSubItem frame the nested RewardModel with its length prefix.
                // A null list and an empty list both produce no bytes, so a reader cannot tell
                // them apart.
                if(obj.Rewards != null)
                {
                    global::System.Collections.Generic.List<global::TorneVik.Common.RewardModel> val10 = obj.Rewards;
                    foreach(TorneVik.Common.RewardModel item in val10)
                    {
                        ProtoWriter.WriteFieldHeader(14, WireType.String, writer);
                        SubItemToken token = ProtoWriter.StartSubItem(item, writer);
                        Write(item, writer);
                        ProtoWriter.EndSubItem(token, writer);
                    }
                }
                // Metadata and DlcKey follow the same rule as the other strings: written under
                // fields 15 and 16 only when not null.
                if(obj.Metadata != null)
                {
                    string val11 = obj.Metadata;
                    ProtoWriter.WriteFieldHeader(15, WireType.String, writer);
                    ProtoWriter.WriteString(val11, writer);
                }
                if(obj.DlcKey != null)
                {
                    string val12 = obj.DlcKey;
                    ProtoWriter.WriteFieldHeader(16, WireType.String, writer);
                    ProtoWriter.WriteString(val12, writer);
                }
                // CountdownWarningSeconds is written last, as field 17, and like the other ints it
                // is always present.
                num = obj.CountdownWarningSeconds;
                ProtoWriter.WriteFieldHeader(17, WireType.Variant, writer);
                ProtoWriter.WriteInt32(num, writer);
            }
        
            /// <summary>
            /// Reads MarqueeModel fields until ReadFieldHeader returns 0, which happens at the end
            /// of the stream or of the enclosing sub-item. A non-null obj is merged into rather
            /// than replaced. Fields may arrive in any order, and when the same scalar field
            /// appears twice the later value wins.
            /// </summary>
            private static global::TorneVik.Common.MarqueeModel Read(global::TorneVik.Common.MarqueeModel obj, global::ProtoBuf.ProtoReader reader)
            {
                int num2;
                while((num2 = reader.ReadFieldHeader()) > 0)
                switch(num2)
                {
                    case 1:
                        // Every case creates the object if it does not yet exist, because any
                        // field can be the first one in the stream. NoteObject registers the new
                        // instance with the reader before its fields are filled.
                        if(obj == null) ProtoReader.NoteObject(obj = new global::TorneVik.Common.MarqueeModel(), reader);
                        obj.Id = reader.ReadInt32();
                        break;
                    case 2:
                        if(obj == null) ProtoReader.NoteObject(obj = new global::TorneVik.Common.MarqueeModel(), reader);
                        obj.Order = reader.ReadInt32();
                        break;
                    case 3:
                        if(obj == null) ProtoReader.NoteObject(obj = new global::TorneVik.Common.MarqueeModel(), reader);
                        obj.StartTime = global::ProtoBuf.BclHelpers.ReadDateTime(reader);
                        break;
                    case 4:
                        if(obj == null) ProtoReader.NoteObject(obj = new global::TorneVik.Common.MarqueeModel(), reader);
                        obj.EndTime = global::ProtoBuf.BclHelpers.ReadDateTime(reader);
                        break;
                    case 5:
                        if(obj == null) ProtoReader.NoteObject(obj = new global::TorneVik.Common.MarqueeModel(), reader);
                        obj.HideDuration = reader.ReadBoolean();
                        break;
                    case 6:
                        if(obj == null) ProtoReader.NoteObject(obj = new global::TorneVik.Common.MarqueeModel(), reader);
                        obj.DurationSeconds = reader.ReadInt32();
                        break;
                    case 7:
                        if(obj == null) ProtoReader.NoteObject(obj = new global::TorneVik.Common.MarqueeModel(), reader);
                        // The null guard means the property is only assigned when the reader
                        // actually produced a string, leaving any existing value otherwise.
                        string text2 = reader.ReadString();
                        if(text2 != null)
                        {
                            obj.IconUrl = text2;
                        }
                        break;
                    case 8:
                        if(obj == null) ProtoReader.NoteObject(obj = new global::TorneVik.Common.MarqueeModel(), reader);
                        string text3 = reader.ReadString();
                        if(text3 != null)
                        {
                            obj.BannerBackground = text3;
                        }
                        break;
                    case 9:
                        if(obj == null) ProtoReader.NoteObject(obj = new global::TorneVik.Common.MarqueeModel(), reader);
                        // The wire number is mapped back through an explicit switch: reading 4
                        // sets Pantheon30day, for example. A number outside 0 to 5 throws instead
                        // of being skipped, so a sender with a newer category list makes the whole
                        // message fail to read.
                        global::TorneVik.Common.EventCategory val = default(global::TorneVik.Common.EventCategory);
                        int enumValue = reader.ReadInt32();
                        switch(enumValue)
                        {
                            case 0:
                                val = global::TorneVik.Common.EventCategory.Pantheon;
                                break;
                            case 1:
                                val = global::TorneVik.Common.EventCategory.Hoard;
                                break;
                            case 2:
                                val = global::TorneVik.Common.EventCategory.Nitro;
                                break;
                            case 3:
                                val = global::TorneVik.Common.EventCategory.Marketing;
                                break;
                            case 4:
                                val = global::TorneVik.Common.EventCategory.Pantheon30day;
                                break;
                            case 5:
                                val = global::TorneVik.Common.EventCategory.x30dayhoard;
                                break;
                            default:
                                reader.ThrowEnumException(typeof(global::TorneVik.Common.EventCategory), enumValue);
                                break;
                        }
                        obj.Category = val;
                        break;
                    case 10:
                        if(obj == null) ProtoReader.NoteObject(obj = new global::TorneVik.Common.MarqueeModel(), reader);
                        string text19 = reader.ReadString();
                        if(text19 != null)
                        {
                            obj.Title = text19;
                        }
                        break;
                    case 11:
                        if(obj == null) ProtoReader.NoteObject(obj = new global::TorneVik.Common.MarqueeModel(), reader);
                        string text20 = reader.ReadString();
                        if(text20 != null)
                        {
                            obj.Subtitle = text20;
                        }
                        break;
                    case 12:
                        if(obj == null) ProtoReader.NoteObject(obj = new global::TorneVik.Common.MarqueeModel(), reader);
                        string text21 = reader.ReadString();
                        if(text21 != null)
                        {
                            obj.ButtonText = text21;
                        }
                        break;
                    case 13:
                        if(obj == null) ProtoReader.NoteObject(obj = new global::TorneVik.Common.MarqueeModel(), reader);
                        string text22 = reader.ReadString();
                        if(text22 != null)
                        {
                            obj.DeepLinkUrl = text22;
                        }
                        break;
                    case 14:
                        if(obj == null) ProtoReader.NoteObject(obj = new global::TorneVik.Common.MarqueeModel(), reader);
                        // list2 remembers the list that was on the object before reading. If
                        // Rewards was null, a fresh list is created and later assigned back to the
                        // property. If Rewards already held two rewards and three arrive, the same
                        // list ends with five and the setter is not called.
                        global::System.Collections.Generic.List<global::TorneVik.Common.RewardModel> list = obj.Rewards;
                        global::System.Collections.Generic.List<global::TorneVik.Common.RewardModel> list2 = list;
                        if(list == null)
                        {
                            list = new global::System.Collections.Generic.List<global::TorneVik.Common.RewardModel>();
                        }
                        // The current field number is kept so TryReadFieldHeader can keep
                        // consuming consecutive field 14 entries in one loop. If other fields are
                        // interleaved between rewards, case 14 runs again, finds the now non-null
                        // list and appends to it.
                        int fieldNumber = reader.FieldNumber;
                        do
                        {
                            global::System.Collections.Generic.List<global::TorneVik.Common.RewardModel> rewards = list;
                            // The sub-item token limits the nested read to this entry's length
                            // prefix. Passing null to the RewardModel Read makes every element a
                            // new instance.
                            SubItemToken token = ProtoReader.StartSubItem(reader);
                            global::TorneVik.Common.RewardModel reward = Read((global::TorneVik.Common.RewardModel)null, reader);
                            ProtoReader.EndSubItem(token, reader);
                            rewards.Add(reward);
                        }
                        while(reader.TryReadFieldHeader(fieldNumber));
                        // The comparison yields the new list only when one was created here;
                        // otherwise null, which skips the assignment below.
                        list2 = ((object)list2 != (object)list) ? list : null;
                        if(list2 != null)
                        {
                            obj.Rewards = list2;
                        }
                        break;
                    case 15:
                        if(obj == null) ProtoReader.NoteObject(obj = new global::TorneVik.Common.MarqueeModel(), reader);
                        // Metadata, DlcKey and CountdownWarningSeconds are read the same way as
                        // the earlier string and int fields, under fields 15, 16 and 17.
                        string text23 = reader.ReadString();
                        if(text23 != null)
                        {
                            obj.Metadata = text23;
                        }
                        break;
                    case 16:
                        if(obj == null) ProtoReader.NoteObject(obj = new global::TorneVik.Common.MarqueeModel(), reader);
                        string text24 = reader.ReadString();
                        if(text24 != null)
                        {
                            obj.DlcKey = text24;
                        }
                        break;
                    case 17:
                        if(obj == null) ProtoReader.NoteObject(obj = new global::TorneVik.Common.MarqueeModel(), reader);
                        obj.CountdownWarningSeconds = reader.ReadInt32();
                        break;
                    // Unknown field numbers are skipped rather than rejected, so a sender with
                    // additional fields can still be read; the unknown data is discarded.
                    default:
                        if(obj == null) ProtoReader.NoteObject(obj = new global::TorneVik.Common.MarqueeModel(), reader);
                        reader.SkipField();
                        break;
                }
                // A message with no fields at all still returns a new, registered MarqueeModel
                // when none was passed in, so callers never get null back from a null argument.
                if(obj == null) ProtoReader.NoteObject(obj = new global::TorneVik.Common.MarqueeModel(), reader);
                return obj;
            }
        
            /// <summary>
            /// Writes a PersonalGoalModel as fields 1 to 5: Title only when not null, the three
            /// threshold ints always, and each threshold reward as a separate length-delimited
            /// field 5 entry.
            /// </summary>
            private static void Write(TorneVik.Common.PersonalGoalModel obj, global::ProtoBuf.ProtoWriter writer)
            {
                if(object.ReferenceEquals(obj.GetType(), typeof(TorneVik.Common.PersonalGoalModel))) {} else ThrowUnexpectedSubtype(typeof(TorneVik.Common.PersonalGoalModel), obj.GetType());
                if(obj.Title != null)
                {
                    string val = obj.Title;
                    ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                    ProtoWriter.WriteString(val, writer);
                }
                // The three ints are written in field order 2, 3, 4 through the shared num
                // variable; zero values are still emitted.
                int num = obj.ThresholdCount;
                ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
                ProtoWriter.WriteInt32(num, writer);
                num = obj.ThresholdBaseQuantity;
                ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
                ProtoWriter.WriteInt32(num, writer);
                num = obj.ThresholdIncreaseQuantity;
                ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
                ProtoWriter.WriteInt32(num, writer);
                // As with marquee rewards, null and empty lists write nothing, and each element is
                // framed by its own sub-item token.
                if(obj.ThresholdRewards != null)
                {
                    global::System.Collections.Generic.List<global::TorneVik.Common.RewardModel> val5 = obj.ThresholdRewards;
                    foreach(TorneVik.Common.RewardModel item in val5)
                    {
                        ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
                        SubItemToken token = ProtoWriter.StartSubItem(item, writer);
                        Write(item, writer);
                        ProtoWriter.EndSubItem(token, writer);
                    }
                }
            }
        
            /// <summary>
            /// Reads PersonalGoalModel fields until the header reader returns 0, creating the
            /// object on the first field and merging into any passed-in instance. Unknown fields
            /// are skipped, and an empty message yields a new default object.
            /// </summary>
            private static global::TorneVik.Common.PersonalGoalModel Read(global::TorneVik.Common.PersonalGoalModel obj, global::ProtoBuf.ProtoReader reader)
            {
                int num;
                while((num = reader.ReadFieldHeader()) > 0)
                switch(num)
                {
                    case 1:
                        if(obj == null) ProtoReader.NoteObject(obj = new global::TorneVik.Common.PersonalGoalModel(), reader);
                        string text = reader.ReadString();
                        if(text != null)
                        {
                            obj.Title = text;
                        }
                        break;
                    case 2:
                        if(obj == null) ProtoReader.NoteObject(obj = new global::TorneVik.Common.PersonalGoalModel(), reader);
                        obj.ThresholdCount = reader.ReadInt32();
                        break;
                    case 3:
                        if(obj == null) ProtoReader.NoteObject(obj = new global::TorneVik.Common.PersonalGoalModel(), reader);
                        obj.ThresholdBaseQuantity = reader.ReadInt32();
                        break;
                    case 4:
                        if(obj == null) ProtoReader.NoteObject(obj = new global::TorneVik.Common.PersonalGoalModel(), reader);
                        obj.ThresholdIncreaseQuantity = reader.ReadInt32();
                        break;
                    // Threshold rewards are appended to an existing list when present; only a
                    // newly created list is assigned back to ThresholdRewards, using the same
                    // list2 comparison as the marquee reader.
                    case 5:
                        if(obj == null) ProtoReader.NoteObject(obj = new global::TorneVik.Common.PersonalGoalModel(), reader);
                        global::System.Collections.Generic.List<global::TorneVik.Common.RewardModel> list = obj.ThresholdRewards;
                        global::System.Collections.Generic.List<global::TorneVik.Common.RewardModel> list2 = list;
                        if(list == null)
                        {
                            list = new global::System.Collections.Generic.List<global::TorneVik.Common.RewardModel>();
                        }
                        // Consecutive field 5 entries are read in one loop; entries separated by
                        // other fields are appended on a later pass through this case.
                        int fieldNumber = reader.FieldNumber;
                        do
                        {
                            global::System.Collections.Generic.List<global::TorneVik.Common.RewardModel> rewards = list;
                            SubItemToken token = ProtoReader.StartSubItem(reader);
                            global::TorneVik.Common.RewardModel reward = Read((global::TorneVik.Common.RewardModel)null, reader);
                            ProtoReader.EndSubItem(token, reader);
                            rewards.Add(reward);
                        }
                        while(reader.TryReadFieldHeader(fieldNumber));
                        list2 = ((object)list2 != (object)list) ? list : null;
                        if(list2 != null)
                        {
                            obj.ThresholdRewards = list2;
                        }
                        break;
                    default:
                        if(obj == null) ProtoReader.NoteObject(obj = new global::TorneVik.Common.PersonalGoalModel(), reader);
                        reader.SkipField();
                        break;
                }
                if(obj == null) ProtoReader.NoteObject(obj = new global::TorneVik.Common.PersonalGoalModel(), reader);
                return obj;
            }
        
            /// <summary>
            /// Writes a PropertyGroupApiModel as two fields: GroupId always under field 1, and
            /// PropertiesJson under field 2 only when not null. The JSON text is passed through as
            /// an ordinary string and is not parsed here.
            /// </summary>
            private static void Write(TorneVik.Common.PropertyGroupApiModel obj, global::ProtoBuf.ProtoWriter writer)
            {
                if(object.ReferenceEquals(obj.GetType(), typeof(TorneVik.Common.PropertyGroupApiModel))) {} else ThrowUnexpectedSubtype(typeof(TorneVik.Common.PropertyGroupApiModel), obj.GetType());
                int num = obj.GroupId;
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                ProtoWriter.WriteInt32(num, writer);
                if(obj.PropertiesJson != null)
                {
                    string val = obj.PropertiesJson;
                    ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                    ProtoWriter.WriteString(val, writer);
                }
            }
        
            /// <summary>
            /// Reads GroupId and PropertiesJson, creating the object on the first field seen. A
            /// null string result leaves PropertiesJson unchanged, and any other field number is
            /// skipped.
            /// </summary>
            private static global::TorneVik.Common.PropertyGroupApiModel Read(global::TorneVik.Common.PropertyGroupApiModel obj, global::ProtoBuf.ProtoReader reader)
            {
                int num;
                while((num = reader.ReadFieldHeader()) > 0)
                switch(num)
                {
                    case 1:
                        if(obj == null) ProtoReader.NoteObject(obj = new global::TorneVik.Common.PropertyGroupApiModel(), reader);
                        obj.GroupId = reader.ReadInt32();
                        break;
                    case 2:
                        if(obj == null) ProtoReader.NoteObject(obj = new global::TorneVik.Common.PropertyGroupApiModel(), reader);
                        string text2 = reader.ReadString();
                        if(text2 != null)
                        {
                            obj.PropertiesJson = text2;
                        }
                        break;
                    default:
                        if(obj == null) ProtoReader.NoteObject(obj = new global::TorneVik.Common.PropertyGroupApiModel(), reader);
                        reader.SkipField();
                        break;
                }
                // If the stream held no fields, a new PropertyGroupApiModel is still created and
                // registered so the caller receives an object.
                if(obj == null) ProtoReader.NoteObject(obj = new global::TorneVik.Common.PropertyGroupApiModel(), reader);
                return obj;
            }
        
            /// <summary>
            /// Writes a RewardInboxEntryModel: three optional strings under fields 1 to 3, the item
            /// type under field 4, rewards as repeated field 5 sub-items, and the Created time
            /// under field 6.
            /// </summary>
            private static void Write(TorneVik.Common.RewardInboxEntryModel obj, global::ProtoBuf.ProtoWriter writer)
            {
                if(object.ReferenceEquals(obj.GetType(), typeof(TorneVik.Common.RewardInboxEntryModel))) {} else ThrowUnexpectedSubtype(typeof(TorneVik.Common.RewardInboxEntryModel), obj.GetType());
                // RewardId, Title and Metadata are each written only when not null; an empty
                // string is still written and round-trips as empty.
                if(obj.RewardId != null)
                {
                    string val = obj.RewardId;
                    ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                    ProtoWriter.WriteString(val, writer);
                }
                if(obj.Title != null)
                {
                    string val2 = obj.Title;
                    ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                    ProtoWriter.WriteString(val2, writer);
                }
                if(obj.Metadata != null)
                {
                    string val3 = obj.Metadata;
                    ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
                    ProtoWriter.WriteString(val3, writer);
                }
                // Twenty-six item types map one-to-one onto wire numbers 0 to 25 in the order
                // listed. For example QuestReward goes out as 18 and PackReward as 25. Any value
                // without a case throws via ThrowEnumException after the field 4 header has
                // already been written.
                TorneVik.Common.RewardInboxItemType rewardInboxItemType = obj.ItemType;
                ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
                global::TorneVik.Common.RewardInboxItemType val4 = rewardInboxItemType;
                switch(val4)
                {
                    case global::TorneVik.Common.RewardInboxItemType.Unknown:
                        ProtoWriter.WriteInt32(0, writer);
                        break;
                    case global::TorneVik.Common.RewardInboxItemType.Personal:
                        ProtoWriter.WriteInt32(1, writer);
                        break;
                    case global::TorneVik.Common.RewardInboxItemType.Roster:
                        ProtoWriter.WriteInt32(2, writer);
                        break;
                    case global::TorneVik.Common.RewardInboxItemType.FreeGift:
                        ProtoWriter.WriteInt32(3, writer);
                        break;
                    case global::TorneVik.Common.RewardInboxItemType.SaleGift:
                        ProtoWriter.WriteInt32(4, writer);
                        break;
                    case global::TorneVik.Common.RewardInboxItemType.Dlc:
                        ProtoWriter.WriteInt32(5, writer);
                        break;
                    case global::TorneVik.Common.RewardInboxItemType.PlayForKeeps:
                        ProtoWriter.WriteInt32(6, writer);
                        break;
                    case global::TorneVik.Common.RewardInboxItemType.SalesRep:
                        ProtoWriter.WriteInt32(7, writer);
                        break;
                    case global::TorneVik.Common.RewardInboxItemType.PantheonEliteBuy:
                        ProtoWriter.WriteInt32(8, writer);
                        break;
                    case global::TorneVik.Common.RewardInboxItemType.PantheonEliteFamily:
                        ProtoWriter.WriteInt32(9, writer);
                        break;
                    case global::TorneVik.Common.RewardInboxItemType.FreeGiftEvent:
                        ProtoWriter.WriteInt32(10, writer);
                        break;
                    case global::TorneVik.Common.RewardInboxItemType.GachaPayoutItem:
                        ProtoWriter.WriteInt32(11, writer);
                        break;
                    case global::TorneVik.Common.RewardInboxItemType.GachaPayoutCurrency:
                        ProtoWriter.WriteInt32(12, writer);
                        break;
                    case global::TorneVik.Common.RewardInboxItemType.LeaguePlayOffWon:
                        ProtoWriter.WriteInt32(13, writer);
                        break;
                    case global::TorneVik.Common.RewardInboxItemType.JourneyRewards:
                        ProtoWriter.WriteInt32(14, writer);
                        break;
                    case global::TorneVik.Common.RewardInboxItemType.BingoReward:
                        ProtoWriter.WriteInt32(15, writer);
                        break;
                    case global::TorneVik.Common.RewardInboxItemType.PersonalizedPromotionReward:
                        ProtoWriter.WriteInt32(16, writer);
                        break;
                    case global::TorneVik.Common.RewardInboxItemType.PersonalizedBingoCampaignReward:
                        ProtoWriter.WriteInt32(17, writer);
                        break;
                    case global::TorneVik.Common.RewardInboxItemType.QuestReward:
                        ProtoWriter.WriteInt32(18, writer);
                        break;
                    case global::TorneVik.Common.RewardInboxItemType.LeagueReward:
                        ProtoWriter.WriteInt32(19, writer);
                        break;
                    case global::TorneVik.Common.RewardInboxItemType.CasinoSlots:
                        ProtoWriter.WriteInt32(20, writer);
                        break;
                    case global::TorneVik.Common.RewardInboxItemType.ValentinesBingo:
                        ProtoWriter.WriteInt32(21, writer);
                        break;
                    case global::TorneVik.Common.RewardInboxItemType.SaleRepBonus:
                        ProtoWriter.WriteInt32(22, writer);
                        break;
                    case global::TorneVik.Common.RewardInboxItemType.PropertyLevelUp:
                        ProtoWriter.WriteInt32(23, writer);
                        break;
                    case global::TorneVik.Common.RewardInboxItemType.CrosssellReward:
                        ProtoWriter.WriteInt32(24, writer);
                        break;
                    case global::TorneVik.Common.RewardInboxItemType.PackReward:
                        ProtoWriter.WriteInt32(25, writer);
                        break;
                    default:
                        ProtoWriter.ThrowEnumException(writer, val4);
                        break;
                }
                // Each reward in the inbox entry is framed as its own field 5 sub-item, and a null
                // or empty list emits nothing.
                if(obj.Rewards != null)
                {
                    global::System.Collections.Generic.List<global::TorneVik.Common.RewardModel> val5 = obj.Rewards;
                    foreach(TorneVik.Common.RewardModel item in val5)
                    {
                        ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
                        SubItemToken token = ProtoWriter.StartSubItem(item, writer);
                        Write(item, writer);
                        ProtoWriter.EndSubItem(token, writer);
                    }
                }
                // Created is always written, even when it holds the default DateTime, using the
                // same BclHelpers length-delimited encoding as the marquee start and end times.
                global::System.DateTime created = obj.Created;
                ProtoWriter.WriteFieldHeader(6, WireType.String, writer);
                global::ProtoBuf.BclHelpers.WriteDateTime(created, writer);
            }
    }
}
