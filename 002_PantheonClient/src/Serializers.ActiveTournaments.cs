/*
 * Reads and writes several tournament and leaderboard message types in protobuf-net's wire format,
 * using Read and Write overloads that are picked by parameter type on one shared TypeModel partial
 * class. Each Read walks field headers until the current message or sub-item ends. It creates its
 * object lazily on the first field, known or unknown, and never returns null. Each Write first
 * rejects any runtime subtype, then emits its fields in ascending number and brackets nested
 * messages with StartSubItem and EndSubItem. Nested types recurse into the matching overload, so a
 * Response wrapper reaches ActiveTournamentsResponse, then each TournamentDto, through the same
 * reader or writer.
 */
using Pantheon.Common;
using ProtoBuf.Meta;
using System;
using System.Collections.Generic;
namespace Pantheon.Client
{
    public sealed partial class Serializers : global::ProtoBuf.Meta.TypeModel
    {
        /// <summary>
        /// Merges fields 1–17 into obj, or into a new instance when obj is null. Passing an
        /// existing object lets the caller in SitAndGoTierModel merge several field-1 chunks into
        /// the same metadata. Scalar fields are overwritten, while list and map fields are appended
        /// to. The loop ends when ReadFieldHeader returns 0, which happens at the end of the
        /// enclosing sub-item or stream.
        /// </summary>
        private static global::TorneVik.Common.SitAndGoTierMetadataModel Read(global::TorneVik.Common.SitAndGoTierMetadataModel obj, global::ProtoBuf.ProtoReader source)
        {
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        {
                            // Every case creates obj lazily before touching it. NoteObject
                            // registers the new instance with the reader at once, before any
                            // nested sub-message is read, so the reader's reference tracking sees
                            // it.
                            if (obj == null)
                            {
                                obj = new global::TorneVik.Common.SitAndGoTierMetadataModel();
                                global::ProtoBuf.ProtoReader.NoteObject(obj, source);
                            }
                            // Fields 1, 5–8, 12 and 16 are plain varint int32 values. A later
                            // occurrence of the same field overwrites an earlier one, so the last
                            // value on the wire wins.
                            obj.TierId = source.ReadInt32();
                            continue;
                        }
                    case 2:
                        {
                            if (obj == null)
                            {
                                obj = new global::TorneVik.Common.SitAndGoTierMetadataModel();
                                global::ProtoBuf.ProtoReader.NoteObject(obj, source);
                            }
                            string text = source.ReadString();
                            // A null string leaves TierName as it was. Fields 3, 4 and 9 use the
                            // same guard for their own properties.
                            if (text != null)
                            {
                                obj.TierName = text;
                            }
                            continue;
                        }
                    case 3:
                        {
                            if (obj == null)
                            {
                                obj = new global::TorneVik.Common.SitAndGoTierMetadataModel();
                                global::ProtoBuf.ProtoReader.NoteObject(obj, source);
                            }
                            string text2 = source.ReadString();
                            if (text2 != null)
                            {
                                obj.TierDescription = text2;
                            }
                            continue;
                        }
                    case 4:
                        {
                            if (obj == null)
                            {
                                obj = new global::TorneVik.Common.SitAndGoTierMetadataModel();
                                global::ProtoBuf.ProtoReader.NoteObject(obj, source);
                            }
                            string text3 = source.ReadString();
                            if (text3 != null)
                            {
                                obj.EntryCommodityKey = text3;
                            }
                            continue;
                        }
                    case 5:
                        {
                            if (obj == null)
                            {
                                obj = new global::TorneVik.Common.SitAndGoTierMetadataModel();
                                global::ProtoBuf.ProtoReader.NoteObject(obj, source);
                            }
                            obj.EntryCommodityQuantity = source.ReadInt32();
                            continue;
                        }
                    case 6:
                        {
                            if (obj == null)
                            {
                                obj = new global::TorneVik.Common.SitAndGoTierMetadataModel();
                                global::ProtoBuf.ProtoReader.NoteObject(obj, source);
                            }
                            obj.NumFreeEntries = source.ReadInt32();
                            continue;
                        }
                    case 7:
                        {
                            if (obj == null)
                            {
                                obj = new global::TorneVik.Common.SitAndGoTierMetadataModel();
                                global::ProtoBuf.ProtoReader.NoteObject(obj, source);
                            }
                            obj.MaxPlayers = source.ReadInt32();
                            continue;
                        }
                    case 8:
                        {
                            if (obj == null)
                            {
                                obj = new global::TorneVik.Common.SitAndGoTierMetadataModel();
                                global::ProtoBuf.ProtoReader.NoteObject(obj, source);
                            }
                            obj.MaxDurationMinutes = source.ReadInt32();
                            continue;
                        }
                    case 9:
                        {
                            if (obj == null)
                            {
                                obj = new global::TorneVik.Common.SitAndGoTierMetadataModel();
                                global::ProtoBuf.ProtoReader.NoteObject(obj, source);
                            }
                            string text4 = source.ReadString();
                            if (text4 != null)
                            {
                                obj.TierIconUrl = text4;
                            }
                            continue;
                        }
                    case 10:
                        {
                            if (obj == null)
                            {
                                obj = new global::TorneVik.Common.SitAndGoTierMetadataModel();
                                global::ProtoBuf.ProtoReader.NoteObject(obj, source);
                            }
                            // rankRewards starts as the object's current list, or as a new list
                            // when that is null. list keeps the original reference so the code can
                            // tell afterwards whether a new list has to be assigned back.
                            List<global::TorneVik.Common.SitAndGoRankReward> rankRewards = obj.RankRewards;
                            List<global::TorneVik.Common.SitAndGoRankReward> list = rankRewards;
                            if (rankRewards == null)
                            {
                                rankRewards = new List<global::TorneVik.Common.SitAndGoRankReward>();
                            }

                            // The do/while reads consecutive field-10 entries in one pass.
                            // TryReadFieldHeader consumes the next header only when it carries
                            // this same field number; any other header is left for the outer loop
                            // to dispatch.
                            int fieldNumber = source.FieldNumber;
                            do
                            {
                                List<global::TorneVik.Common.SitAndGoRankReward> target = rankRewards;
                                // StartSubItem reads the entry's length prefix and bounds the
                                // nested Read to that many bytes, so the nested ReadFieldHeader
                                // returns 0 at the entry's end. EndSubItem then returns the reader
                                // to the outer message.
                                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                                // Each reward is decoded from a null seed, so every entry becomes
                                // a separate new instance and entries never merge with each other.
                                global::TorneVik.Common.SitAndGoRankReward item = Read((global::TorneVik.Common.SitAndGoRankReward)null, source);
                                global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                                target.Add(item);
                            }
                            while (source.TryReadFieldHeader(fieldNumber));
                            // Only a newly created list is assigned; an existing list already
                            // holds the appended items. Example with headers 10, 10, 11, 10: the
                            // first two rewards go into a new list, which is then assigned to
                            // RankRewards. Field 11 is handled next. The last 10 finds RankRewards
                            // non-null, appends the third reward to that list in place, and skips
                            // the assignment.
                            list = ((list == rankRewards) ? null : rankRewards);
                            if (list != null)
                            {
                                obj.RankRewards = list;
                            }
                            continue;
                        }
                    case 11:
                        {
                            if (obj == null)
                            {
                                obj = new global::TorneVik.Common.SitAndGoTierMetadataModel();
                                global::ProtoBuf.ProtoReader.NoteObject(obj, source);
                            }
                            // The map uses the same pattern as field 10: reuse the existing
                            // dictionary or build a new one, then assign it back only if it is
                            // new.
                            Dictionary<string, string> metadata = obj.Metadata;
                            Dictionary<string, string> dictionary = metadata;
                            if (metadata == null)
                            {
                                metadata = new Dictionary<string, string>();
                            }

                            int fieldNumber2 = source.FieldNumber;
                            do
                            {
                                Dictionary<string, string> dictionary2 = metadata;
                                // Each map entry arrives as its own sub-message and is decoded
                                // into a KeyValuePair that starts from the default pair.
                                KeyValuePair<string, string> item2 = default(KeyValuePair<string, string>);
                                KeyValuePair<string, string> initial = item2;
                                global::ProtoBuf.SubItemToken token2 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                                KeyValuePair<string, string> keyValuePair = Read(initial, source);
                                global::ProtoBuf.ProtoReader.EndSubItem(token2, source);
                                // Dictionary.Add throws ArgumentException when the key is already
                                // present, whether it appeared earlier on the wire or was already
                                // in the existing Metadata. A repeated key therefore aborts the
                                // read instead of replacing the value.
                                dictionary2.Add(keyValuePair.Key, keyValuePair.Value);
                            }
                            while (source.TryReadFieldHeader(fieldNumber2));
                            dictionary = ((dictionary == metadata) ? null : metadata);
                            if (dictionary != null)
                            {
                                obj.Metadata = dictionary;
                            }
                            continue;
                        }
                    case 12:
                        {
                            if (obj == null)
                            {
                                obj = new global::TorneVik.Common.SitAndGoTierMetadataModel();
                                global::ProtoBuf.ProtoReader.NoteObject(obj, source);
                            }
                            obj.LastEntryMinutes = source.ReadInt32();
                            continue;
                        }
                    case 13:
                        {
                            if (obj == null)
                            {
                                obj = new global::TorneVik.Common.SitAndGoTierMetadataModel();
                                global::ProtoBuf.ProtoReader.NoteObject(obj, source);
                            }
                            // The enum cast accepts any int32, including values that have no named
                            // member. FinalizationStrategy can therefore hold an undefined value
                            // after reading.
                            obj.FinalizationStrategy = (global::TorneVik.Common.Modules.SitAndGo.SitAndGoFinalizeStrategy)source.ReadInt32();
                            continue;
                        }
                    case 14:
                        {
                            if (obj == null)
                            {
                                obj = new global::TorneVik.Common.SitAndGoTierMetadataModel();
                                global::ProtoBuf.ProtoReader.NoteObject(obj, source);
                            }
                            // Retry costs use the same append-or-assign handling as field 10. Each
                            // cost is read as a fresh sub-message and added in wire order.
                            List<global::TorneVik.Common.LineItemAdjustmentDto> retryCosts = obj.RetryCosts;
                            List<global::TorneVik.Common.LineItemAdjustmentDto> list2 = retryCosts;
                            if (retryCosts == null)
                            {
                                retryCosts = new List<global::TorneVik.Common.LineItemAdjustmentDto>();
                            }

                            int fieldNumber3 = source.FieldNumber;
                            do
                            {
                                List<global::TorneVik.Common.LineItemAdjustmentDto> target3 = retryCosts;
                                global::ProtoBuf.SubItemToken token3 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                                global::TorneVik.Common.LineItemAdjustmentDto item3 = Read((global::TorneVik.Common.LineItemAdjustmentDto)null, source);
                                global::ProtoBuf.ProtoReader.EndSubItem(token3, source);
                                target3.Add(item3);
                            }
                            while (source.TryReadFieldHeader(fieldNumber3));
                            list2 = ((list2 == retryCosts) ? null : retryCosts);
                            if (list2 != null)
                            {
                                obj.RetryCosts = list2;
                            }
                            continue;
                        }
                    case 15:
                        {
                            if (obj == null)
                            {
                                obj = new global::TorneVik.Common.SitAndGoTierMetadataModel();
                                global::ProtoBuf.ProtoReader.NoteObject(obj, source);
                            }
                            // Schedules follow the same pattern. Interleaved field-15 runs all end
                            // up in one list, because after the first run Schedules is non-null
                            // and later runs append to it.
                            List<global::TorneVik.Common.Modules.SitAndGo.SitAndGoTierScheduleDto> schedules = obj.Schedules;
                            List<global::TorneVik.Common.Modules.SitAndGo.SitAndGoTierScheduleDto> list3 = schedules;
                            if (schedules == null)
                            {
                                schedules = new List<global::TorneVik.Common.Modules.SitAndGo.SitAndGoTierScheduleDto>();
                            }

                            int fieldNumber4 = source.FieldNumber;
                            do
                            {
                                List<global::TorneVik.Common.Modules.SitAndGo.SitAndGoTierScheduleDto> target4 = schedules;
                                global::ProtoBuf.SubItemToken token4 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                                global::TorneVik.Common.Modules.SitAndGo.SitAndGoTierScheduleDto item4 = Read((global::TorneVik.Common.Modules.SitAndGo.SitAndGoTierScheduleDto)null, source);
                                global::ProtoBuf.ProtoReader.EndSubItem(token4, source);
                                target4.Add(item4);
                            }
                            while (source.TryReadFieldHeader(fieldNumber4));
                            list3 = ((list3 == schedules) ? null : schedules);
                            if (list3 != null)
                            {
                                obj.Schedules = list3;
                            }
                            continue;
                        }
                    case 16:
                        {
                            if (obj == null)
                            {
                                obj = new global::TorneVik.Common.SitAndGoTierMetadataModel();
                                global::ProtoBuf.ProtoReader.NoteObject(obj, source);
                            }
                            obj.MinJackpotAmount = source.ReadInt32();
                            continue;
                        }
                    case 17:
                        {
                            if (obj == null)
                            {
                                obj = new global::TorneVik.Common.SitAndGoTierMetadataModel();
                                global::ProtoBuf.ProtoReader.NoteObject(obj, source);
                            }
                            // HouseTake is read with ReadDouble, which expects the field's 64-bit
                            // fixed wire type rather than a varint.
                            obj.HouseTake = source.ReadDouble();
                            continue;
                        }
                }

                // An unrecognised field still creates the object, so a message made only of
                // unknown fields yields an instance. SkipField then discards the payload according
                // to its wire type so the next header can be read.
                if (obj == null)
                {
                    global::TorneVik.Common.SitAndGoTierMetadataModel obj15 = new global::TorneVik.Common.SitAndGoTierMetadataModel();
                    global::ProtoBuf.ProtoReader.NoteObject(obj15, source);
                    obj = obj15;
                }

                source.SkipField();
            }

            // obj can still be null here only when the message had no fields at all, so callers
            // always get a non-null result.
            if (obj == null)
            {
                global::TorneVik.Common.SitAndGoTierMetadataModel obj16 = new global::TorneVik.Common.SitAndGoTierMetadataModel();
                global::ProtoBuf.ProtoReader.NoteObject(obj16, source);
                obj = obj16;
            }

            return obj;
        }

        /// <summary>
        /// Serializes a SitAndGoTierModel as fields 1–5. The exact-type check makes an instance of
        /// a subclass fail rather than be written with only this type's fields.
        /// </summary>
        private static void Write(global::TorneVik.Common.SitAndGoTierModel obj, global::ProtoBuf.ProtoWriter dest)
        {
            if ((object)(obj.GetType()) != typeof(global::TorneVik.Common.SitAndGoTierModel))
            {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.SitAndGoTierModel), (obj.GetType()));
            }

            // TierMetadata is optional: when it is null, field 1 is omitted and the reader leaves
            // the property alone. When present, it goes out as a length-delimited sub-message. The
            // header, StartSubItem, nested Write and EndSubItem must stay in this order, because
            // EndSubItem completes the length prefix that StartSubItem opened.
            global::TorneVik.Common.SitAndGoTierMetadataModel tierMetadata = obj.TierMetadata;
            if (tierMetadata != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(tierMetadata, dest);
                Write(tierMetadata, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }

            // Fields 2, 3 and 5 are written even when they are zero. A reader therefore always
            // sees them and overwrites whatever its target object held.
            long averageScore = obj.AverageScore;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt64(averageScore, dest);
            int numUserEntriesToday = obj.NumUserEntriesToday;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(numUserEntriesToday, dest);
            // Field 4 is left out only when the key is null; an empty string is still written.
            string nextEntryCommodityKey = obj.NextEntryCommodityKey;
            if (nextEntryCommodityKey != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(nextEntryCommodityKey, dest);
            }

            int nextEntryCommodityQuantity = obj.NextEntryCommodityQuantity;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(nextEntryCommodityQuantity, dest);
        }

        /// <summary>
        /// Merges fields 1–5 into obj, or into a new SitAndGoTierModel when obj is null. Unknown
        /// fields are skipped, and the result is never null.
        /// </summary>
        private static global::TorneVik.Common.SitAndGoTierModel Read(global::TorneVik.Common.SitAndGoTierModel obj, global::ProtoBuf.ProtoReader source)
        {
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        {
                            if (obj == null)
                            {
                                obj = new global::TorneVik.Common.SitAndGoTierModel();
                                global::ProtoBuf.ProtoReader.NoteObject(obj, source);
                            }
                            // The current TierMetadata is passed as the seed, so a second field-1
                            // sub-message merges into the same metadata object instead of
                            // replacing it. For example, one chunk carrying TierId and a later
                            // chunk carrying TierName yield a single metadata object with both.
                            // The nested Read never returns null, so the assignment below always
                            // runs.
                            global::TorneVik.Common.SitAndGoTierMetadataModel existing = obj.TierMetadata;
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            global::TorneVik.Common.SitAndGoTierMetadataModel sitAndGoTierMetadataModel = Read(existing, source);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                            global::TorneVik.Common.SitAndGoTierMetadataModel sitAndGoTierMetadataModel2 = sitAndGoTierMetadataModel;
                            if (sitAndGoTierMetadataModel2 != null)
                            {
                                obj.TierMetadata = sitAndGoTierMetadataModel2;
                                continue;
                            }

                            continue;
                        }
                    case 2:
                        {
                            if (obj == null)
                            {
                                obj = new global::TorneVik.Common.SitAndGoTierModel();
                                global::ProtoBuf.ProtoReader.NoteObject(obj, source);
                            }
                            // AverageScore is this type's only 64-bit value and is read with
                            // ReadInt64, matching WriteInt64 on field 2.
                            obj.AverageScore = source.ReadInt64();
                            continue;
                        }
                    case 3:
                        {
                            if (obj == null)
                            {
                                obj = new global::TorneVik.Common.SitAndGoTierModel();
                                global::ProtoBuf.ProtoReader.NoteObject(obj, source);
                            }
                            obj.NumUserEntriesToday = source.ReadInt32();
                            continue;
                        }
                    case 4:
                        {
                            if (obj == null)
                            {
                                obj = new global::TorneVik.Common.SitAndGoTierModel();
                                global::ProtoBuf.ProtoReader.NoteObject(obj, source);
                            }
                            string text = source.ReadString();
                            if (text != null)
                            {
                                obj.NextEntryCommodityKey = text;
                            }
                            continue;
                        }
                    case 5:
                        {
                            if (obj == null)
                            {
                                obj = new global::TorneVik.Common.SitAndGoTierModel();
                                global::ProtoBuf.ProtoReader.NoteObject(obj, source);
                            }
                            obj.NextEntryCommodityQuantity = source.ReadInt32();
                            continue;
                        }
                }

                // An unknown field still forces an instance into existence before SkipField
                // discards its payload, so the result is never null.
                if (obj == null)
                {
                    global::TorneVik.Common.SitAndGoTierModel obj2 = new global::TorneVik.Common.SitAndGoTierModel();
                    global::ProtoBuf.ProtoReader.NoteObject(obj2, source);
                    obj = obj2;
                }

                source.SkipField();
            }

            if (obj == null)
            {
                global::TorneVik.Common.SitAndGoTierModel obj3 = new global::TorneVik.Common.SitAndGoTierModel();
                global::ProtoBuf.ProtoReader.NoteObject(obj3, source);
                obj = obj3;
            }

            return obj;
        }

        /// <summary>
        /// Writes fields 1–5 of the player entry. Every field except HighScore is written
        /// unconditionally, and each boolean goes out as a varint 0 or 1.
        /// </summary>
        private static void Write(global::TorneVik.Common.ActiveTournamentPlayerDto obj, global::ProtoBuf.ProtoWriter dest)
        {
            if ((object)(obj.GetType()) != typeof(global::TorneVik.Common.ActiveTournamentPlayerDto))
            {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.ActiveTournamentPlayerDto), (obj.GetType()));
            }

            int numEntries = obj.NumEntries;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(numEntries, dest);
            bool hasFreeEntry = obj.HasFreeEntry;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteBoolean(hasFreeEntry, dest);
            // HighScore is nullable, and field 3 appears only when it has a value, so an absent
            // field is how null is carried. GetValueOrDefault runs only after HasValue is
            // confirmed, so it yields the real score.
            long? highScore = obj.HighScore;
            if (highScore.HasValue)
            {
                long highScoreValue = highScore.GetValueOrDefault();
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt64(highScoreValue, dest);
            }

            bool canUseIncentivizedVideo = obj.CanUseIncentivizedVideo;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteBoolean(canUseIncentivizedVideo, dest);
            int numPaidEntries = obj.NumPaidEntries;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(numPaidEntries, dest);
        }

        /// <summary>
        /// Merges fields 1–5 into obj, or into a new ActiveTournamentPlayerDto when obj is null.
        /// The booleans in fields 2 and 4 come from varints.
        /// </summary>
        private static global::TorneVik.Common.ActiveTournamentPlayerDto Read(global::TorneVik.Common.ActiveTournamentPlayerDto obj, global::ProtoBuf.ProtoReader source)
        {
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        {
                            if (obj == null)
                            {
                                obj = new global::TorneVik.Common.ActiveTournamentPlayerDto();
                                global::ProtoBuf.ProtoReader.NoteObject(obj, source);
                            }
                            obj.NumEntries = source.ReadInt32();
                            continue;
                        }
                    case 2:
                        {
                            if (obj == null)
                            {
                                obj = new global::TorneVik.Common.ActiveTournamentPlayerDto();
                                global::ProtoBuf.ProtoReader.NoteObject(obj, source);
                            }
                            obj.HasFreeEntry = source.ReadBoolean();
                            continue;
                        }
                    case 3:
                        {
                            if (obj == null)
                            {
                                obj = new global::TorneVik.Common.ActiveTournamentPlayerDto();
                                global::ProtoBuf.ProtoReader.NoteObject(obj, source);
                            }
                            // Wrapping the int64 in a long? means any field 3 on the wire,
                            // including a score of 0, gives HighScore a value. When field 3 is
                            // absent, HighScore is never assigned and keeps whatever obj already
                            // held.
                            long? highScore = new long?(source.ReadInt64());
                            obj.HighScore = highScore;
                            continue;
                        }
                    case 4:
                        {
                            if (obj == null)
                            {
                                obj = new global::TorneVik.Common.ActiveTournamentPlayerDto();
                                global::ProtoBuf.ProtoReader.NoteObject(obj, source);
                            }
                            obj.CanUseIncentivizedVideo = source.ReadBoolean();
                            continue;
                        }
                    case 5:
                        {
                            if (obj == null)
                            {
                                obj = new global::TorneVik.Common.ActiveTournamentPlayerDto();
                                global::ProtoBuf.ProtoReader.NoteObject(obj, source);
                            }
                            obj.NumPaidEntries = source.ReadInt32();
                            continue;
                        }
                }

                // Any other field number still creates the object before its payload is skipped.
                if (obj == null)
                {
                    global::TorneVik.Common.ActiveTournamentPlayerDto obj2 = new global::TorneVik.Common.ActiveTournamentPlayerDto();
                    global::ProtoBuf.ProtoReader.NoteObject(obj2, source);
                    obj = obj2;
                }

                source.SkipField();
            }

            if (obj == null)
            {
                global::TorneVik.Common.ActiveTournamentPlayerDto obj3 = new global::TorneVik.Common.ActiveTournamentPlayerDto();
                global::ProtoBuf.ProtoReader.NoteObject(obj3, source);
                obj = obj3;
            }

            return obj;
        }

        /// <summary>
        /// Writes each tournament as its own field-1 sub-message, which is the unpacked repeated
        /// form the reader's do/while expects. A null list and an empty list both write nothing, so
        /// the reader cannot tell them apart.
        /// </summary>
        private static void Write(global::TorneVik.Common.ActiveTournamentsResponse obj, global::ProtoBuf.ProtoWriter dest)
        {
            if ((object)(obj.GetType()) != typeof(global::TorneVik.Common.ActiveTournamentsResponse))
            {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.ActiveTournamentsResponse), (obj.GetType()));
            }

            List<global::TorneVik.Common.TournamentDto> activeTournaments = obj.ActiveTournaments;
            if (activeTournaments != null)
            {
                foreach (global::TorneVik.Common.TournamentDto item in activeTournaments)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                    global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, dest);
                    Write(item, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                }
            }
        }

        /// <summary>
        /// Only field 1 is known here, so a single if takes the place of a switch and every other
        /// field number falls through to the skip.
        /// </summary>
        private static global::TorneVik.Common.ActiveTournamentsResponse Read(global::TorneVik.Common.ActiveTournamentsResponse obj, global::ProtoBuf.ProtoReader source)
        {
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
            {
                if (num == 1)
                {
                    if (obj == null)
                    {
                        obj = new global::TorneVik.Common.ActiveTournamentsResponse();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, source);
                    }
                    // The existing tournament list is reused when present; otherwise a new list is
                    // built and assigned only after its first run of entries.
                    List<global::TorneVik.Common.TournamentDto> activeTournaments = obj.ActiveTournaments;
                    List<global::TorneVik.Common.TournamentDto> list = activeTournaments;
                    if (activeTournaments == null)
                    {
                        activeTournaments = new List<global::TorneVik.Common.TournamentDto>();
                    }

                    // Consecutive field-1 headers are consumed in one loop. Each TournamentDto is
                    // read from a null seed inside its own sub-item bounds and appended in wire
                    // order.
                    int fieldNumber = source.FieldNumber;
                    do
                    {
                        List<global::TorneVik.Common.TournamentDto> target = activeTournaments;
                        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        global::TorneVik.Common.TournamentDto item = Read((global::TorneVik.Common.TournamentDto)null, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                        target.Add(item);
                    }
                    while (source.TryReadFieldHeader(fieldNumber));
                    // A list that already existed on obj has been filled in place, so only a newly
                    // created list needs assigning.
                    list = ((list == activeTournaments) ? null : activeTournaments);
                    if (list != null)
                    {
                        obj.ActiveTournaments = list;
                        continue;
                    }

                    continue;
                }

                // Unknown fields still yield an instance, so an empty or unrecognised payload
                // returns an object with no tournaments set instead of null.
                if (obj == null)
                {
                    global::TorneVik.Common.ActiveTournamentsResponse obj2 = new global::TorneVik.Common.ActiveTournamentsResponse();
                    global::ProtoBuf.ProtoReader.NoteObject(obj2, source);
                    obj = obj2;
                }

                source.SkipField();
            }

            if (obj == null)
            {
                global::TorneVik.Common.ActiveTournamentsResponse obj3 = new global::TorneVik.Common.ActiveTournamentsResponse();
                global::ProtoBuf.ProtoReader.NoteObject(obj3, source);
                obj = obj3;
            }

            return obj;
        }

        /// <summary>
        /// Writes the base Response fields 1–3 through casts to the non-generic Response, then the
        /// payload as field 101. The exact-type check compares against the closed generic type, so
        /// a Response with any other type argument, or a subclass, is rejected.
        /// </summary>
        private static void Write(global::TorneVik.Common.Response<global::TorneVik.Common.ActiveTournamentsResponse> obj, global::ProtoBuf.ProtoWriter dest)
        {
            if ((object)(obj.GetType()) != typeof(global::TorneVik.Common.Response<global::TorneVik.Common.ActiveTournamentsResponse>))
            {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.Response<global::TorneVik.Common.ActiveTournamentsResponse>), (obj.GetType()));
            }

            // Error is optional: when it is null, field 1 is omitted, and when present it is
            // nested as a sub-message through Error's own writer.
            global::TorneVik.Common.Error error = ((global::TorneVik.Common.Response)obj).Error;
            if (error != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(error, dest);
                Write(error, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }

            // IsSuccess is always written, so a false value reaches the reader explicitly rather
            // than by absence.
            bool isSuccess = ((global::TorneVik.Common.Response)obj).IsSuccess;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteBoolean(isSuccess, dest);
            // Trace is omitted when null, which matches the reader's null guard for field 3.
            string trace = ((global::TorneVik.Common.Response)obj).Trace;
            if (trace != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(trace, dest);
            }

            // Data is written last as field 101, rather than as the next free number 4. It
            // recurses through ActiveTournamentsResponse's writer and from there into each
            // TournamentDto.
            global::TorneVik.Common.ActiveTournamentsResponse data = obj.Data;
            if (data != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(101, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token2 = global::ProtoBuf.ProtoWriter.StartSubItem(data, dest);
                Write(data, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token2, dest);
            }
        }

        /// <summary>
        /// Merges the wrapper's fields 1, 2, 3 and 101 into obj, or into a new instance when obj is
        /// null. The base fields are reached through casts to the non-generic Response.
        /// </summary>
        private static global::TorneVik.Common.Response<global::TorneVik.Common.ActiveTournamentsResponse> Read(global::TorneVik.Common.Response<global::TorneVik.Common.ActiveTournamentsResponse> obj, global::ProtoBuf.ProtoReader source)
        {
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        {
                            if (obj == null)
                            {
                                obj = new global::TorneVik.Common.Response<global::TorneVik.Common.ActiveTournamentsResponse>();
                                global::ProtoBuf.ProtoReader.NoteObject(obj, source);
                            }
                            // The current Error is the seed, so repeated field-1 sub-messages
                            // merge into one Error object. The nested Read never returns null, so
                            // Error is always assigned.
                            global::TorneVik.Common.Error error = ((global::TorneVik.Common.Response)obj).Error;
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            global::TorneVik.Common.Error error2 = Read(error, source);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                            global::TorneVik.Common.Error error3 = error2;
                            if (error3 != null)
                            {
                                ((global::TorneVik.Common.Response)obj).Error = error3;
                                continue;
                            }

                            continue;
                        }
                    case 2:
                        {
                            if (obj == null)
                            {
                                obj = new global::TorneVik.Common.Response<global::TorneVik.Common.ActiveTournamentsResponse>();
                                global::ProtoBuf.ProtoReader.NoteObject(obj, source);
                            }
                            ((global::TorneVik.Common.Response)obj).IsSuccess = source.ReadBoolean();
                            continue;
                        }
                    case 3:
                        {
                            if (obj == null)
                            {
                                obj = new global::TorneVik.Common.Response<global::TorneVik.Common.ActiveTournamentsResponse>();
                                global::ProtoBuf.ProtoReader.NoteObject(obj, source);
                            }
                            // A null string leaves Trace unchanged.
                            string text = source.ReadString();
                            if (text != null)
                            {
                                ((global::TorneVik.Common.Response)obj).Trace = text;
                            }
                            continue;
                        }
                    case 101:
                        {
                            if (obj == null)
                            {
                                obj = new global::TorneVik.Common.Response<global::TorneVik.Common.ActiveTournamentsResponse>();
                                global::ProtoBuf.ProtoReader.NoteObject(obj, source);
                            }
                            // The current Data is the seed, so two field-101 sub-messages merge.
                            // The second chunk's tournaments are appended to the list built by the
                            // first, because ActiveTournaments is non-null by then and the inner
                            // reader adds to it in place.
                            global::TorneVik.Common.ActiveTournamentsResponse existing = obj.Data;
                            global::ProtoBuf.SubItemToken token2 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            global::TorneVik.Common.ActiveTournamentsResponse activeTournamentsResponse = Read(existing, source);
                            global::ProtoBuf.ProtoReader.EndSubItem(token2, source);
                            global::TorneVik.Common.ActiveTournamentsResponse activeTournamentsResponse2 = activeTournamentsResponse;
                            if (activeTournamentsResponse2 != null)
                            {
                                obj.Data = activeTournamentsResponse2;
                                continue;
                            }

                            continue;
                        }
                }

                // Unknown fields on the wrapper are skipped after the object is created, so the
                // result is never null.
                if (obj == null)
                {
                    global::TorneVik.Common.Response<global::TorneVik.Common.ActiveTournamentsResponse> obj2 = new global::TorneVik.Common.Response<global::TorneVik.Common.ActiveTournamentsResponse>();
                    global::ProtoBuf.ProtoReader.NoteObject(obj2, source);
                    obj = obj2;
                }

                source.SkipField();
            }

            if (obj == null)
            {
                global::TorneVik.Common.Response<global::TorneVik.Common.ActiveTournamentsResponse> obj3 = new global::TorneVik.Common.Response<global::TorneVik.Common.ActiveTournamentsResponse>();
                global::ProtoBuf.ProtoReader.NoteObject(obj3, source);
                obj = obj3;
            }

            return obj;
        }

        /// <summary>
        /// Writes three repeated fields, each item under its own header: leaderboard entries as
        /// field 1 and invite entries as field 2, both as sub-messages, and messages as field 3, as
        /// plain strings. A null list is skipped entirely.
        /// </summary>
        private static void Write(global::TorneVik.Common.BuddiesLeaderboardUserInfoResponse obj, global::ProtoBuf.ProtoWriter dest)
        {
            if ((object)(obj.GetType()) != typeof(global::TorneVik.Common.BuddiesLeaderboardUserInfoResponse))
            {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.BuddiesLeaderboardUserInfoResponse), (obj.GetType()));
            }

            // Leaderboard entries are written in list order, each bracketed as its own
            // length-delimited sub-message.
            List<global::TorneVik.Common.LeaderboardUserInfoEntry> leaderboard = obj.Leaderboard;
            if (leaderboard != null)
            {
                foreach (global::TorneVik.Common.LeaderboardUserInfoEntry item in leaderboard)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                    global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, dest);
                    Write(item, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                }
            }

            // Invite entries use the same one-header-per-item form under field 2.
            List<global::TorneVik.Common.PlayerEntry> inviteList = obj.InviteList;
            if (inviteList != null)
            {
                foreach (global::TorneVik.Common.PlayerEntry item2 in inviteList)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
                    global::ProtoBuf.SubItemToken token2 = global::ProtoBuf.ProtoWriter.StartSubItem(item2, dest);
                    Write(item2, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token2, dest);
                }
            }

            // Message strings need no sub-item bracket, because WriteString with the String wire
            // type already writes the text with its own length prefix.
            List<string> messages = obj.Messages;
            if (messages != null)
            {
                foreach (string item3 in messages)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
                    global::ProtoBuf.ProtoWriter.WriteString(item3, dest);
                }
            }
        }
    }
}
