/*
 * Converts the sit-and-go types (rank rewards, individual rewards, rooms, the status enum and tier
 * metadata) to and from the protobuf wire format through protobuf-net's ProtoWriter and
 * ProtoReader. Each Write method emits its fields under fixed field numbers and wire types. Nested
 * objects go inside StartSubItem/EndSubItem pairs, and the method recurses into the Write overload
 * for the element type. Each Read method loops over field headers, creates the target object when
 * the first field arrives, and registers it with NoteObject. Enums are mapped case by case to
 * fixed wire integers, except the tier's finalization strategy, which is cast directly.
 */
namespace Pantheon.Client
{
    #pragma warning disable CS0169, CS0649, CS1591, CS8981
    public sealed partial class Serializers : global::ProtoBuf.Meta.TypeModel
    {
        private static void Write(global::TorneVik.Common.SitAndGoRankReward value, global::ProtoBuf.ProtoWriter writer)
        {
            // Only the exact type is accepted, because this method writes just this type's own
            // fields. A subclass instance would lose its extra data, so it throws instead.
            if ((object)value.GetType() != (object)typeof(global::TorneVik.Common.SitAndGoRankReward)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.SitAndGoRankReward), value.GetType());
            #pragma warning disable CS8073
            // A null list writes nothing, and so does an empty one. A reader therefore cannot tell
            // the two apart, and Rewards keeps whatever value the target object already has.
            if((object)(value.Rewards) != null)
            {
                global::System.Collections.Generic.List<global::TorneVik.Common.SitAndGoReward> rewards = value.Rewards;
                for(int i = 0, count = rewards.Count; i < count; i++) {
                    // The list is written as repeated, non-packed entries. Each element gets its
                    // own field-1 header, so three rewards produce three field-1 records in a row.
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                    // The token returned here must be handed back to EndSubItem. The pair brackets
                    // the nested message so the writer can frame it with its length prefix.
                    var tok = global::ProtoBuf.ProtoWriter.StartSubItem(rewards[i], writer);
                    Write(rewards[i], writer);
                    global::ProtoBuf.ProtoWriter.EndSubItem(tok, writer);
                }
            }
            #pragma warning restore CS8073
            // RankThreshold is written even when it is zero, so field 2 is always present in the
            // output.
            int rankThreshold = value.RankThreshold;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(rankThreshold, writer);
            global::TorneVik.Common.LeaderboardRankMethod rankMethod = value.RankMethod;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
            // The wire value comes from this switch, not from the enum's own numbers: RankNumber
            // is written as 0 and PercentileRank as 1. Renumbering the enum therefore does not
            // change the encoding, but adding a member needs a new case here and in Read.
            switch (rankMethod)
            {
                case global::TorneVik.Common.LeaderboardRankMethod.RankNumber:
                    global::ProtoBuf.ProtoWriter.WriteInt32((int)0, writer);
                    break;
                case global::TorneVik.Common.LeaderboardRankMethod.PercentileRank:
                    global::ProtoBuf.ProtoWriter.WriteInt32((int)1, writer);
                    break;
                default:
                    // Any other value, such as an integer cast to the enum, throws rather than
                    // writing an undefined code.
                    global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, rankMethod);
                    break;
            }
            ;
            double jackpotShare = value.JackpotShare;
            // JackpotShare is written as an 8-byte IEEE double (Fixed64), so a value such as 0.25
            // keeps full precision.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Fixed64, writer);
            global::ProtoBuf.ProtoWriter.WriteDouble(jackpotShare, writer);
        }

        /// <summary>
        /// The value argument may be null. The object is created when the first field arrives, or
        /// after the loop if the message has no fields. The loop ends when ReadFieldHeader returns
        /// 0 at the end of the current message.
        /// </summary>
        private static global::TorneVik.Common.SitAndGoRankReward Read(global::TorneVik.Common.SitAndGoRankReward value, global::ProtoBuf.ProtoReader reader)
        {
            int i;
            while((i = reader.ReadFieldHeader()) > 0)
            {
                switch (i)
                {
                    case 1:
                        // NoteObject registers the new instance with the reader before any
                        // property is set. Every case repeats this step, so whichever field
                        // arrives first creates the object.
                        if ((object)value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::TorneVik.Common.SitAndGoRankReward(), reader);
                        {
                            // New elements are appended to the existing list rather than replacing
                            // it. Entries already in Rewards stay, and the incoming rewards are
                            // added after them.
                            global::System.Collections.Generic.List<global::TorneVik.Common.SitAndGoReward> list = value.Rewards;
                            var oldList = list;
                            // When Rewards is null, a fresh list collects the elements. It is
                            // assigned back only after the loop.
                            if(list == null) list = new global::System.Collections.Generic.List<global::TorneVik.Common.SitAndGoReward>();
                            // Keeping the field number lets TryReadFieldHeader take every
                            // consecutive field-1 entry in one pass. If field-1 entries are
                            // interleaved with other fields, the outer loop reaches this case
                            // again and keeps appending.
                            int field = reader.FieldNumber;
                            do
                            {
                                global::System.Collections.Generic.List<global::TorneVik.Common.SitAndGoReward> obj = list;
                                var tok = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                                // Passing null makes the nested Read create a new SitAndGoReward
                                // for each element instead of reusing one.
                                var elem = Read((global::TorneVik.Common.SitAndGoReward)null, reader);
                                global::ProtoBuf.ProtoReader.EndSubItem(tok, reader);
                                obj.Add(elem);
                            } while(reader.TryReadFieldHeader(field));
                            // The property is assigned only when a new list was created. An
                            // existing list has already been filled in place.
                            if((object)oldList != (object)list) {value.Rewards = list;}
                        }
                        break;
                    case 2:
                        if ((object)value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::TorneVik.Common.SitAndGoRankReward(), reader);
                        int RankThreshold = reader.ReadInt32();
                        value.RankThreshold = RankThreshold;
                        break;
                    case 3:
                        if ((object)value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::TorneVik.Common.SitAndGoRankReward(), reader);
                        global::TorneVik.Common.LeaderboardRankMethod val = default(global::TorneVik.Common.LeaderboardRankMethod);
                        int rawRankMethod = reader.ReadInt32();
                        // This is the reverse of the mapping in Write: 0 becomes RankNumber and 1
                        // becomes PercentileRank. Any other number, for example 2, throws instead
                        // of storing an undefined enum value.
                        switch (rawRankMethod)
                        {
                            case 0:
                                val = global::TorneVik.Common.LeaderboardRankMethod.RankNumber;
                                break;
                            case 1:
                                val = global::TorneVik.Common.LeaderboardRankMethod.PercentileRank;
                                break;
                            default:
                                reader.ThrowEnumException(typeof(global::TorneVik.Common.LeaderboardRankMethod), rawRankMethod);
                                break;
                        }
                        value.RankMethod = val;
                        break;
                    case 4:
                        if ((object)value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::TorneVik.Common.SitAndGoRankReward(), reader);
                        double JackpotShare = reader.ReadDouble();
        value.JackpotShare = JackpotShare;
                        break;
                    // Unknown field numbers are skipped. Messages that carry extra fields still
                    // decode, and the known fields are kept.
                    default:
                        if ((object)value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::TorneVik.Common.SitAndGoRankReward(), reader);
                        reader.SkipField();
                        break;
                }
            }
            // An empty message still yields a new, registered instance with the type's default
            // values rather than null.
            if ((object)value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::TorneVik.Common.SitAndGoRankReward(), reader);
            return value;
        }

        private static void Write(global::TorneVik.Common.SitAndGoReward value, global::ProtoBuf.ProtoWriter writer)
        {
            // Only the exact type is accepted. A subclass would lose data, so it throws.
            if ((object)value.GetType() != (object)typeof(global::TorneVik.Common.SitAndGoReward)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.SitAndGoReward), value.GetType());
            string CommodityKey = value.CommodityKey;
            // Null strings are left out entirely. Quantity is always written, including zero.
            if (CommodityKey != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(CommodityKey, writer);
            }
            int Quantity = value.Quantity;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(Quantity, writer);
            string CategoryKey = value.CategoryKey;
            if (CategoryKey != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(CategoryKey, writer);
            }
            string CommodityCategoryKey = value.CommodityCategoryKey;
            if (CommodityCategoryKey != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(CommodityCategoryKey, writer);
            }
        }

        /// <summary>
        /// Fields may arrive in any order, and the last occurrence of a repeated scalar field wins,
        /// because each case simply overwrites the property.
        /// </summary>
        private static global::TorneVik.Common.SitAndGoReward Read(global::TorneVik.Common.SitAndGoReward value, global::ProtoBuf.ProtoReader reader)
        {
            int i;
            while((i = reader.ReadFieldHeader()) > 0)
            {
                switch (i)
                {
                    case 1:
                        if ((object)value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::TorneVik.Common.SitAndGoReward(), reader);
                        string CommodityKey = reader.ReadString();
        // A null string from the reader leaves the current property value unchanged instead of
        // clearing it.
        if(CommodityKey != null) value.CommodityKey = CommodityKey;
                        break;
                    case 2:
                        if ((object)value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::TorneVik.Common.SitAndGoReward(), reader);
                        int Quantity = reader.ReadInt32();
                        value.Quantity = Quantity;
                        break;
                    case 3:
                        if ((object)value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::TorneVik.Common.SitAndGoReward(), reader);
                        string CategoryKey = reader.ReadString();
        if(CategoryKey != null) value.CategoryKey = CategoryKey;
                        break;
                    case 4:
                        if ((object)value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::TorneVik.Common.SitAndGoReward(), reader);
                        string CommodityCategoryKey = reader.ReadString();
        if(CommodityCategoryKey != null) value.CommodityCategoryKey = CommodityCategoryKey;
                        break;
                    default:
                        if ((object)value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::TorneVik.Common.SitAndGoReward(), reader);
                        reader.SkipField();
                        break;
                }
            }
            if ((object)value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::TorneVik.Common.SitAndGoReward(), reader);
            return value;
        }

        /// <summary>
        /// The same exact-type rule applies here. RoomId and Qualifier are written only when
        /// non-null, while CreatedDate and NumEntries are always written.
        /// </summary>
        private static void Write(global::TorneVik.Common.SitAndGoRoom value, global::ProtoBuf.ProtoWriter writer)
        {
            if ((object)value.GetType() != (object)typeof(global::TorneVik.Common.SitAndGoRoom)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.SitAndGoRoom), value.GetType());
            string RoomId = value.RoomId;
            if (RoomId != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(RoomId, writer);
            }
            System.DateTime CreatedDate = value.CreatedDate;
            // The String (length-delimited) wire type is used because BclHelpers writes DateTime
            // as a nested message rather than as a single scalar.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.BclHelpers.WriteDateTime(CreatedDate, writer);
            string Qualifier = value.Qualifier;
            if (Qualifier != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(Qualifier, writer);
            }
            int NumEntries = value.NumEntries;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(NumEntries, writer);
        }

        private static global::TorneVik.Common.SitAndGoRoom Read(global::TorneVik.Common.SitAndGoRoom value, global::ProtoBuf.ProtoReader reader)
        {
            int i;
            while((i = reader.ReadFieldHeader()) > 0)
            {
                switch (i)
                {
                    case 1:
                        if ((object)value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::TorneVik.Common.SitAndGoRoom(), reader);
                        string RoomId = reader.ReadString();
        if(RoomId != null) value.RoomId = RoomId;
                        break;
                    case 2:
                        if ((object)value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::TorneVik.Common.SitAndGoRoom(), reader);
                        // ReadDateTime decodes the nested DateTime form that WriteDateTime
                        // produces in field 2.
                        var DateTime = global::ProtoBuf.BclHelpers.ReadDateTime(reader);
        value.CreatedDate = DateTime;
                        break;
                    case 3:
                        if ((object)value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::TorneVik.Common.SitAndGoRoom(), reader);
                        string Qualifier = reader.ReadString();
        if(Qualifier != null) value.Qualifier = Qualifier;
                        break;
                    case 4:
                        if ((object)value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::TorneVik.Common.SitAndGoRoom(), reader);
                        int NumEntries = reader.ReadInt32();
                        value.NumEntries = NumEntries;
                        break;
                    default:
                        if ((object)value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::TorneVik.Common.SitAndGoRoom(), reader);
                        reader.SkipField();
                        break;
                }
            }
            if ((object)value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::TorneVik.Common.SitAndGoRoom(), reader);
            return value;
        }

        /// <summary>
        /// The status is written under field number 1. Uninitialized, Waiting, Running and Finished
        /// map to 0, 1, 2 and 3, and any other value throws.
        /// </summary>
        private static void Write(global::TorneVik.Common.SitAndGoStatus value, global::ProtoBuf.ProtoWriter writer)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            switch (value)
            {
                case global::TorneVik.Common.SitAndGoStatus.Uninitialized:
                    global::ProtoBuf.ProtoWriter.WriteInt32((int)0, writer);
                    break;
                case global::TorneVik.Common.SitAndGoStatus.Waiting:
                    global::ProtoBuf.ProtoWriter.WriteInt32((int)1, writer);
                    break;
                case global::TorneVik.Common.SitAndGoStatus.Running:
                    global::ProtoBuf.ProtoWriter.WriteInt32((int)2, writer);
                    break;
                case global::TorneVik.Common.SitAndGoStatus.Finished:
                    global::ProtoBuf.ProtoWriter.WriteInt32((int)3, writer);
                    break;
                default:
                    global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, value);
                    break;
            }
            ;
        }

        /// <summary>
        /// The method reads one Int32 at the reader's current position, with no field-header loop.
        /// The incoming value is replaced for codes 0 to 3, and any other code throws.
        /// </summary>
        private static global::TorneVik.Common.SitAndGoStatus Read(global::TorneVik.Common.SitAndGoStatus value, global::ProtoBuf.ProtoReader reader)
        {
            int rawStatus = reader.ReadInt32();
            switch (rawStatus)
            {
                case 0: value = global::TorneVik.Common.SitAndGoStatus.Uninitialized; break;
                case 1: value = global::TorneVik.Common.SitAndGoStatus.Waiting; break;
                case 2: value = global::TorneVik.Common.SitAndGoStatus.Running; break;
                case 3: value = global::TorneVik.Common.SitAndGoStatus.Finished; break;
                default:
                    reader.ThrowEnumException(typeof(global::TorneVik.Common.SitAndGoStatus), rawStatus);
                    break;
            }
            return value;
        }

        /// <summary>
        /// Tier metadata is written as 17 fields. Integer fields are always written, and string
        /// fields only when non-null. The list fields (10, 14 and 15) and the dictionary (11) write
        /// one nested record per element, and nothing when they are null or empty.
        /// </summary>
        private static void Write(global::TorneVik.Common.SitAndGoTierMetadataModel value, global::ProtoBuf.ProtoWriter writer)
        {
            if ((object)value.GetType() != (object)typeof(global::TorneVik.Common.SitAndGoTierMetadataModel)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.SitAndGoTierMetadataModel), value.GetType());
            int TierId = value.TierId;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(TierId, writer);
            string TierName = value.TierName;
            if (TierName != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(TierName, writer);
            }
            string TierDescription = value.TierDescription;
            if (TierDescription != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(TierDescription, writer);
            }
            string EntryCommodityKey = value.EntryCommodityKey;
            if (EntryCommodityKey != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(EntryCommodityKey, writer);
            }
            int EntryCommodityQuantity = value.EntryCommodityQuantity;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(EntryCommodityQuantity, writer);
            int NumFreeEntries = value.NumFreeEntries;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(NumFreeEntries, writer);
            int MaxPlayers = value.MaxPlayers;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(MaxPlayers, writer);
            int MaxDurationMinutes = value.MaxDurationMinutes;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(MaxDurationMinutes, writer);
            string TierIconUrl = value.TierIconUrl;
            if (TierIconUrl != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(TierIconUrl, writer);
            }
            #pragma warning disable CS8073
            // Each rank reward is written as its own field-10 sub-message through the
            // SitAndGoRankReward Write above. That method in turn nests its SitAndGoReward entries
            // one level deeper.
            if((object)(value.RankRewards) != null)
            {
                global::System.Collections.Generic.List<global::TorneVik.Common.SitAndGoRankReward> rankRewards = value.RankRewards;
                for(int i = 0, count = rankRewards.Count; i < count; i++) {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.String, writer);
                    var tok = global::ProtoBuf.ProtoWriter.StartSubItem(rankRewards[i], writer);
                    Write(rankRewards[i], writer);
                    global::ProtoBuf.ProtoWriter.EndSubItem(tok, writer);
                }
            }
            #pragma warning restore CS8073
            #pragma warning disable CS8073
            // Each dictionary entry is written as a separate field-11 sub-message holding that
            // key/value pair. The entries come out in the dictionary's enumeration order, which is
            // not sorted.
            if((object)(value.Metadata) != null)
            {
                global::System.Collections.Generic.Dictionary<string, string> lookup = value.Metadata;
                foreach(global::System.Collections.Generic.KeyValuePair<string, string> kvp in lookup)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.String, writer);
                    // Null is passed here instead of an object, unlike the list loops, which pass
                    // the element being written.
                    var tok = global::ProtoBuf.ProtoWriter.StartSubItem(null, writer);
                    Write(kvp, writer);
                    global::ProtoBuf.ProtoWriter.EndSubItem(tok, writer);
                }
            }
            #pragma warning restore CS8073
            // LastEntryMinutes is always written, so a zero value still appears on the wire.
            int LastEntryMinutes = value.LastEntryMinutes;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(LastEntryMinutes, writer);
            global::TorneVik.Common.Modules.SitAndGo.SitAndGoFinalizeStrategy FinalizationStrategy = value.FinalizationStrategy;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(13, global::ProtoBuf.WireType.Variant, writer);
            // Unlike RankMethod, this enum is cast straight to int. The wire value equals the
            // member's underlying number, and no range check is done, so an undefined value is
            // written without error.
            global::ProtoBuf.ProtoWriter.WriteInt32((int)FinalizationStrategy, writer);
            #pragma warning disable CS8073
            if((object)(value.RetryCosts) != null)
            {
                global::System.Collections.Generic.List<global::TorneVik.Common.LineItemAdjustmentDto> retryCosts = value.RetryCosts;
                // Retry costs follow the same repeated sub-message pattern under field 14, using
                // the LineItemAdjustmentDto Write overload.
                for(int i = 0, count = retryCosts.Count; i < count; i++) {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(14, global::ProtoBuf.WireType.String, writer);
                    var tok = global::ProtoBuf.ProtoWriter.StartSubItem(retryCosts[i], writer);
                    Write(retryCosts[i], writer);
                    global::ProtoBuf.ProtoWriter.EndSubItem(tok, writer);
                }
            }
            #pragma warning restore CS8073
            #pragma warning disable CS8073
            if((object)(value.Schedules) != null)
            {
                global::System.Collections.Generic.List<global::TorneVik.Common.Modules.SitAndGo.SitAndGoTierScheduleDto> schedules = value.Schedules;
                // Schedules are written as repeated field-15 sub-messages, using the
                // SitAndGoTierScheduleDto Write overload.
                for(int i = 0, count = schedules.Count; i < count; i++) {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(15, global::ProtoBuf.WireType.String, writer);
                    var tok = global::ProtoBuf.ProtoWriter.StartSubItem(schedules[i], writer);
                    Write(schedules[i], writer);
                    global::ProtoBuf.ProtoWriter.EndSubItem(tok, writer);
                }
            }
            #pragma warning restore CS8073
            // MinJackpotAmount is a varint under field 16 and is always written, even when zero.
            int MinJackpotAmount = value.MinJackpotAmount;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(16, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(MinJackpotAmount, writer);
            double HouseTake = value.HouseTake;
            // HouseTake is written as an 8-byte double (Fixed64) under field 17, the same encoding
            // as JackpotShare above.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(17, global::ProtoBuf.WireType.Fixed64, writer);
            global::ProtoBuf.ProtoWriter.WriteDouble(HouseTake, writer);
        }
    }
    #pragma warning restore CS0169, CS0649, CS1591, CS8981
}
