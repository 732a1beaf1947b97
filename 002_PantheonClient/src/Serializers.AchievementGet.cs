/*
 * Reads and writes the protobuf wire format for the achievement-retrieval payload: single
 * AchievementDto messages, lists of them, AchievementGetResponse, and the
 * Response<AchievementGetResponse> wrapper around it. Each Read loops over field headers until the
 * reader reports the end of the current message. It creates its target object only when the first
 * field arrives, dispatches on the field number, and skips numbers it does not know. Each Write
 * first rejects any runtime subtype, then emits fields in ascending number order, wrapping every
 * nested message in a StartSubItem/EndSubItem pair. Nested types are handled by calling the
 * same-named Read/Write overloads, so these methods recurse through the object graph.
 */
namespace Pantheon.Client
{
    public sealed partial class Serializers : ProtoBuf.Meta.TypeModel
    {
        /// <summary>
        /// Merges the fields of one AchievementDto message into value and returns it. Scalar fields
        /// that appear more than once end with the last value read. When value is null, the
        /// instance is created on the first field, or at the end if the message is empty.
        /// </summary>
        private static TorneVik.Common.AchievementDto Read(TorneVik.Common.AchievementDto value, ProtoBuf.ProtoReader reader)
        {
            // Declared outside the loop but assigned only in case 7. A field-7 value that fails
            // validation never reaches the property.
            TorneVik.Common.AchievementIncrementMode incrementMode = default;
            int field;
            // ReadFieldHeader returns 0 when the current message or sub-item ends. That ends the
            // loop, so the method consumes exactly one message.
            while ((field = reader.ReadFieldHeader()) > 0)
            {
                // Creation waits until a field is actually present. NoteObject registers the new
                // instance with the reader before any of its fields are populated.
                if (value == null)
                {
                    var created = new TorneVik.Common.AchievementDto();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    value = created;
                }
                // Shared scratch variable for the int-valued cases (1, 7, 9, 11). Each case
                // assigns it before use, so no value carries over between fields.
                int number;
                switch (field)
                {
                    case 1:
                        number = reader.ReadInt32();
                        value.Id = number;
                        continue;
                    
                    case 2:
                        {
                            // A null string from the reader leaves the existing Title unchanged
                            // rather than clearing it.
                            var text = reader.ReadString();
                            if (text != null)
                            {
                                value.Title = text;
                            }
                        }
                        continue;
                    
                    case 3:
                        {
                            var text = reader.ReadString();
                            if (text != null)
                            {
                                value.Description = text;
                            }
                        }
                        continue;
                    
                    case 4:
                        {
                            // The integer is cast straight to the enum with no range check, so any
                            // int32 on the wire is stored, unlike field 7 below.
                            var type = (TorneVik.Common.AchievementType)reader.ReadInt32();
                            value.Type = type;
                        }
                        continue;
                    
                    case 5:
                        {
                            var scope = (TorneVik.Common.AchievementScope)reader.ReadInt32();
                            value.Scope = scope;
                        }
                        continue;
                    
                    case 6:
                        {
                            var trackingMethod = (TorneVik.Common.AchievementTrackingMethod)reader.ReadInt32();
                            value.TrackingMethod = trackingMethod;
                        }
                        continue;
                    
                    case 7:
                        // Only 0 and 1 are accepted for the increment mode. For example, a wire
                        // value of 2 goes to ThrowEnumException, which throws, so the property is
                        // never assigned.
                        switch (number = reader.ReadInt32())
                        {
                            case 0:
                            case 1:
                                incrementMode = (TorneVik.Common.AchievementIncrementMode)number;
                                break;
                            
                            default:
                                reader.ThrowEnumException(typeof(TorneVik.Common.AchievementIncrementMode), number);
                                break;
                        }
                        // Reached only after the switch accepts 0 or 1, so IncrementMode receives
                        // one of those two values here.
                        value.IncrementMode = incrementMode;
                        continue;
                    
                    case 8:
                        {
                            var metric = reader.ReadString();
                            if (metric != null)
                            {
                                value.Metric = metric;
                            }
                        }
                        continue;
                    
                    // Plain int32 read. A repeated field 9 overwrites the previous quantity
                    // instead of accumulating.
                    case 9:
                        number = reader.ReadInt32();
                        value.MetricQuantity = number;
                        continue;
                    
                    case 10:
                        {
                            var showProgress = reader.ReadBoolean();
                            value.ShowProgress = showProgress;
                        }
                        continue;
                    
                    case 11:
                        number = reader.ReadInt32();
                        value.Order = number;
                        continue;
                    
                    case 12:
                        {
                            // ReadDateTime yields a plain DateTime that is wrapped in a nullable.
                            // A date appears as non-null only if field 12 was present; otherwise
                            // the property keeps whatever it already held.
                            var date = (System.DateTime?)ProtoBuf.BclHelpers.ReadDateTime(reader);
                            value.DailyAchievementDate = date;
                        }
                        continue;
                    
                    case 13:
                        {
                            // Same pattern as the dates: a present field always produces a
                            // non-null sequence, and absence leaves the property untouched.
                            var sequence = (int?)reader.ReadInt32();
                            value.DailyAchievementSequence = sequence;
                        }
                        continue;
                    
                    case 14:
                        {
                            // Rewards are appended to the list already on the object when there is
                            // one, so data read earlier is kept. A new list is allocated only when
                            // the property is null.
                            var existing = value.AchievementRewards;
                            var rewards = existing;
                            if (rewards == null)
                            {
                                rewards = new System.Collections.Generic.List<TorneVik.Common.AchievementReward>();
                            }
                            // FieldNumber is 14 here. TryReadFieldHeader consumes the next header
                            // only if it is also 14, so a run of adjacent reward entries (say
                            // three in a row) is read in one pass of three iterations. A later,
                            // non-adjacent field 14 re-enters this case and appends to the same
                            // list.
                            number = reader.FieldNumber;
                            do
                            {
                                var token = ProtoBuf.ProtoReader.StartSubItem(reader);
                                // Each reward is read into a fresh object (null seed) inside its
                                // own sub-item boundary, and EndSubItem must follow before the
                                // next header is read.
                                var reward = Read((TorneVik.Common.AchievementReward)null, reader);
                                ProtoBuf.ProtoReader.EndSubItem(token, reader);
                                rewards.Add(reward);
                            } while (reader.TryReadFieldHeader(number));
                            // The reference comparison means the setter runs only when a new list
                            // was created. An existing list has already been filled in place and
                            // is not reassigned.
                            var assigned = (object)existing == (object)rewards ? null : rewards;
                            if (assigned != null)
                            {
                                value.AchievementRewards = assigned;
                            }
                        }
                        continue;
                    
                    case 15:
                        {
                            var metadata = reader.ReadString();
                            if (metadata != null)
                            {
                                value.Metadata = metadata;
                            }
                        }
                        continue;
                    
                    case 16:
                        {
                            var date = (System.DateTime?)ProtoBuf.BclHelpers.ReadDateTime(reader);
                            value.StartDate = date;
                        }
                        continue;
                    
                    case 17:
                        {
                            var date = (System.DateTime?)ProtoBuf.BclHelpers.ReadDateTime(reader);
                            value.EndDate = date;
                        }
                        continue;
                    
                    case 18:
                        number = reader.ReadInt32();
                        value.TimeStamp = number;
                        continue;
                    
                    case 19:
                        {
                            var isShowable = reader.ReadBoolean();
                            value.IsShowable = isShowable;
                        }
                        continue;
                    
                    // Unrecognised field numbers are skipped instead of failing, so messages
                    // carrying extra fields still parse.
                    default:
                        reader.SkipField();
                        continue;
                }
            }
            // An empty message still produces a non-null, default-constructed AchievementDto
            // registered with the reader.
            if (value == null)
            {
                var created = new TorneVik.Common.AchievementDto();
                ProtoBuf.ProtoReader.NoteObject(created, reader);
                value = created;
            }
            return value;
        }

        /// <summary>
        /// Writes each list element as a length-delimited field 1, one sub-item per element. The
        /// exact-type check makes a derived list class throw instead of being written.
        /// </summary>
        private static void Write(System.Collections.Generic.List<TorneVik.Common.AchievementDto> value, ProtoBuf.ProtoWriter writer)
        {
            if (value.GetType() != typeof(System.Collections.Generic.List<TorneVik.Common.AchievementDto>))
            {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(System.Collections.Generic.List<TorneVik.Common.AchievementDto>), value.GetType());
            }
            // Element order is preserved on the wire, and the matching list Read appends in that
            // same order.
            foreach (var item in value)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                var token = ProtoBuf.ProtoWriter.StartSubItem(item, writer);
                Write(item, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }

        /// <summary>
        /// Counterpart of the list Write: each field-1 sub-item becomes one AchievementDto appended
        /// to value. A non-null incoming list is extended rather than replaced, and an empty
        /// message yields a new empty list.
        /// </summary>
        private static System.Collections.Generic.List<TorneVik.Common.AchievementDto> Read(System.Collections.Generic.List<TorneVik.Common.AchievementDto> value, ProtoBuf.ProtoReader reader)
        {
            int field;
            while ((field = reader.ReadFieldHeader()) > 0)
            {
                if (value == null)
                {
                    var created = new System.Collections.Generic.List<TorneVik.Common.AchievementDto>();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    value = created;
                }
                switch (field)
                {
                    case 1:
                        {
                            // Adjacent field-1 headers are drained in one do/while. Any other
                            // field number is skipped by the default case.
                            var number = reader.FieldNumber;
                            do
                            {
                                var token = ProtoBuf.ProtoReader.StartSubItem(reader);
                                var item = Read((TorneVik.Common.AchievementDto)null, reader);
                                ProtoBuf.ProtoReader.EndSubItem(token, reader);
                                value.Add(item);
                            } while (reader.TryReadFieldHeader(number));
                        }
                        continue;
                    
                    default:
                        reader.SkipField();
                        continue;
                }
            }
            if (value == null)
            {
                var created = new System.Collections.Generic.List<TorneVik.Common.AchievementDto>();
                ProtoBuf.ProtoReader.NoteObject(created, reader);
                value = created;
            }
            return value;
        }

        /// <summary>
        /// Emits the response's eight fields in number order. Collections are written only when
        /// non-null, and the two booleans are written unconditionally.
        /// </summary>
        private static void Write(TorneVik.Common.AchievementGetResponse value, ProtoBuf.ProtoWriter writer)
        {
            if (value.GetType() != typeof(TorneVik.Common.AchievementGetResponse))
            {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(TorneVik.Common.AchievementGetResponse), value.GetType());
            }
            // Achievements is enumerated entry by entry. Each key/value pair becomes its own
            // field-1 sub-item, written through the pair overload of Write.
            var achievements = value.Achievements;
            if (achievements != null)
            {
                foreach (var entry in achievements)
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                    // Unlike the other nested writes, no object is passed to StartSubItem for a
                    // dictionary entry.
                    var token = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
                    Write(entry, writer);
                    ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                }
            }
            var userAchievements = value.UserAchievements;
            if (userAchievements != null)
            {
                // The whole UserAchievements list goes into one field-2 sub-item, which then holds
                // repeated field-1 entries, instead of being written as repeated field 2.
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
                var token = ProtoBuf.ProtoWriter.StartSubItem(userAchievements, writer);
                Write(userAchievements, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
            var dailyReward = value.DailyAchievementReward;
            if (dailyReward != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
                var token = ProtoBuf.ProtoWriter.StartSubItem(dailyReward, writer);
                Write(dailyReward, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
            var receivedDailyReward = value.UserReceivedDailyAchievementReward;
            // Written even when false, so field 4 is always present in the output.
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteBoolean(receivedDailyReward, writer);
            var rewardsReceived = value.RewardsReceived;
            if (rewardsReceived != null)
            {
                foreach (var reward in rewardsReceived)
                {
                    // RewardsReceived, DailyRewardsReceived and DailyAchievementRewards each use
                    // one repeated field (5, 6 and 7), with one sub-item per element.
                    ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, writer);
                    var token = ProtoBuf.ProtoWriter.StartSubItem(reward, writer);
                    Write(reward, writer);
                    ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                }
            }
            var dailyRewardsReceived = value.DailyRewardsReceived;
            if (dailyRewardsReceived != null)
            {
                foreach (var reward in dailyRewardsReceived)
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.String, writer);
                    var token = ProtoBuf.ProtoWriter.StartSubItem(reward, writer);
                    Write(reward, writer);
                    ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                }
            }
            var dailyAchievementRewards = value.DailyAchievementRewards;
            if (dailyAchievementRewards != null)
            {
                foreach (var reward in dailyAchievementRewards)
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.String, writer);
                    var token = ProtoBuf.ProtoWriter.StartSubItem(reward, writer);
                    Write(reward, writer);
                    ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                }
            }
            var completedAll = value.CompletedAllDailyAchievements;
            // Like field 4, field 8 is always emitted regardless of its value.
            ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteBoolean(completedAll, writer);
        }

        /// <summary>
        /// Merges an AchievementGetResponse from the reader into value, creating the instance on
        /// the first field. Fields 1 and 5–7 accumulate into existing collections, fields 2 and 3
        /// are passed their current values to merge into, and the booleans take the last value
        /// read.
        /// </summary>
        private static TorneVik.Common.AchievementGetResponse Read(TorneVik.Common.AchievementGetResponse value, ProtoBuf.ProtoReader reader)
        {
            int field;
            while ((field = reader.ReadFieldHeader()) > 0)
            {
                if (value == null)
                {
                    var created = new TorneVik.Common.AchievementGetResponse();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    value = created;
                }
                // number and token are reused across cases. Each case sets them before use, so no
                // state leaks between fields.
                int number;
                ProtoBuf.SubItemToken token;
                switch (field)
                {
                    case 1:
                        {
                            // An existing dictionary is extended in place. A new one is allocated
                            // only when the property is null, and the reference check below
                            // assigns only that new instance.
                            var existing = value.Achievements;
                            var achievements = existing;
                            if (achievements == null)
                            {
                                achievements = new System.Collections.Generic.Dictionary<TorneVik.Common.AchievementScope, System.Collections.Generic.Dictionary<TorneVik.Common.AchievementType, System.Collections.Generic.List<TorneVik.Common.AchievementWithProgress>>>();
                            }
                            number = reader.FieldNumber;
                            do
                            {
                                // Each entry is decoded from a default pair by the pair Read
                                // overload. Adding it through ICollection.Add goes through
                                // Dictionary.Add, which throws ArgumentException if a scope key
                                // repeats, for example two entries with the same scope.
                                var empty = default(System.Collections.Generic.KeyValuePair<TorneVik.Common.AchievementScope, System.Collections.Generic.Dictionary<TorneVik.Common.AchievementType, System.Collections.Generic.List<TorneVik.Common.AchievementWithProgress>>>);
                                token = ProtoBuf.ProtoReader.StartSubItem(reader);
                                var entry = Read(empty, reader);
                                ProtoBuf.ProtoReader.EndSubItem(token, reader);
                                ((System.Collections.Generic.ICollection<System.Collections.Generic.KeyValuePair<TorneVik.Common.AchievementScope, System.Collections.Generic.Dictionary<TorneVik.Common.AchievementType, System.Collections.Generic.List<TorneVik.Common.AchievementWithProgress>>>>)achievements).Add(entry);
                            } while (reader.TryReadFieldHeader(number));
                            var assigned = (object)existing == (object)achievements ? null : achievements;
                            if (assigned != null)
                            {
                                value.Achievements = assigned;
                            }
                        }
                        continue;
                    
                    case 2:
                        {
                            var existing = value.UserAchievements;
                            // The current list is passed in, so a second field-2 occurrence
                            // appends to the same list instead of replacing it.
                            token = ProtoBuf.ProtoReader.StartSubItem(reader);
                            var userAchievements = Read(existing, reader);
                            ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            // The property is set only for a non-null result. With the list
                            // overload shown above, a non-null result is always returned.
                            if (userAchievements != null)
                            {
                                value.UserAchievements = userAchievements;
                            }
                        }
                        continue;
                    
                    case 3:
                        {
                            // The current DailyAchievementReward is handed to its Read overload as
                            // the merge target, so later occurrences build on earlier ones.
                            var existing = value.DailyAchievementReward;
                            token = ProtoBuf.ProtoReader.StartSubItem(reader);
                            var dailyReward = Read(existing, reader);
                            ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            if (dailyReward != null)
                            {
                                value.DailyAchievementReward = dailyReward;
                            }
                        }
                        continue;
                    
                    case 4:
                        {
                            // A repeated field 4 simply overwrites the flag with the last value
                            // read.
                            var receivedDailyReward = reader.ReadBoolean();
                            value.UserReceivedDailyAchievementReward = receivedDailyReward;
                        }
                        continue;
                    
                    case 5:
                        {
                            // Same accumulate-then-assign-if-new pattern as case 1, applied to the
                            // granted adjustment list.
                            var existing = value.RewardsReceived;
                            var rewards = existing;
                            if (rewards == null)
                            {
                                rewards = new System.Collections.Generic.List<TorneVik.Common.GrantedLineItemAdjustmentDto>();
                            }
                            number = reader.FieldNumber;
                            do
                            {
                                token = ProtoBuf.ProtoReader.StartSubItem(reader);
                                var reward = Read((TorneVik.Common.GrantedLineItemAdjustmentDto)null, reader);
                                ProtoBuf.ProtoReader.EndSubItem(token, reader);
                                rewards.Add(reward);
                            } while (reader.TryReadFieldHeader(number));
                            var assigned = (object)existing == (object)rewards ? null : rewards;
                            if (assigned != null)
                            {
                                value.RewardsReceived = assigned;
                            }
                        }
                        continue;
                    
                    case 6:
                        {
                            // Identical handling to case 5 but stored in DailyRewardsReceived, so
                            // the two reward lists stay separate even though they share an element
                            // type.
                            var existing = value.DailyRewardsReceived;
                            var rewards = existing;
                            if (rewards == null)
                            {
                                rewards = new System.Collections.Generic.List<TorneVik.Common.GrantedLineItemAdjustmentDto>();
                            }
                            number = reader.FieldNumber;
                            do
                            {
                                token = ProtoBuf.ProtoReader.StartSubItem(reader);
                                var reward = Read((TorneVik.Common.GrantedLineItemAdjustmentDto)null, reader);
                                ProtoBuf.ProtoReader.EndSubItem(token, reader);
                                rewards.Add(reward);
                            } while (reader.TryReadFieldHeader(number));
                            var assigned = (object)existing == (object)rewards ? null : rewards;
                            if (assigned != null)
                            {
                                value.DailyRewardsReceived = assigned;
                            }
                        }
                        continue;
                    
                    case 7:
                        {
                            // Elements here are LineItemAdjustmentDto rather than the granted
                            // variant, each read from a null seed inside its own sub-item.
                            var existing = value.DailyAchievementRewards;
                            var rewards = existing;
                            if (rewards == null)
                            {
                                rewards = new System.Collections.Generic.List<TorneVik.Common.LineItemAdjustmentDto>();
                            }
                            number = reader.FieldNumber;
                            do
                            {
                                token = ProtoBuf.ProtoReader.StartSubItem(reader);
                                var reward = Read((TorneVik.Common.LineItemAdjustmentDto)null, reader);
                                ProtoBuf.ProtoReader.EndSubItem(token, reader);
                                rewards.Add(reward);
                            } while (reader.TryReadFieldHeader(number));
                            var assigned = (object)existing == (object)rewards ? null : rewards;
                            if (assigned != null)
                            {
                                value.DailyAchievementRewards = assigned;
                            }
                        }
                        continue;
                    
                    case 8:
                        {
                            // Last value wins, matching the unconditional write of field 8.
                            var completedAll = reader.ReadBoolean();
                            value.CompletedAllDailyAchievements = completedAll;
                        }
                        continue;
                    
                    default:
                        reader.SkipField();
                        continue;
                }
            }
            // An empty message still returns a registered, default-constructed response rather
            // than null.
            if (value == null)
            {
                var created = new TorneVik.Common.AchievementGetResponse();
                ProtoBuf.ProtoReader.NoteObject(created, reader);
                value = created;
            }
            return value;
        }

        /// <summary>
        /// Writes the generic response wrapper. The base Response members (Error, IsSuccess, Trace)
        /// are read through a cast to the non-generic base and take fields 1–3, and the payload
        /// Data takes field 101.
        /// </summary>
        private static void Write(TorneVik.Common.Response<TorneVik.Common.AchievementGetResponse> value, ProtoBuf.ProtoWriter writer)
        {
            if (value.GetType() != typeof(TorneVik.Common.Response<TorneVik.Common.AchievementGetResponse>))
            {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(TorneVik.Common.Response<TorneVik.Common.AchievementGetResponse>), value.GetType());
            }
            var error = ((TorneVik.Common.Response)value).Error;
            if (error != null)
            {
                // Error is nested as a sub-item and omitted entirely when null.
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                var token = ProtoBuf.ProtoWriter.StartSubItem(error, writer);
                Write(error, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
            var isSuccess = ((TorneVik.Common.Response)value).IsSuccess;
            // IsSuccess is always written, so a reader can distinguish false from absent only by
            // this field's presence in the stream.
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteBoolean(isSuccess, writer);
            var trace = ((TorneVik.Common.Response)value).Trace;
            if (trace != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
                // Trace is a plain length-delimited string with no sub-item wrapper, skipped when
                // null.
                ProtoBuf.ProtoWriter.WriteString(trace, writer);
            }
            var data = value.Data;
            if (data != null)
            {
                // The payload goes under field 101 as one sub-item, encoded by the
                // AchievementGetResponse Write above. A null Data leaves the field out.
                ProtoBuf.ProtoWriter.WriteFieldHeader(101, ProtoBuf.WireType.String, writer);
                var token = ProtoBuf.ProtoWriter.StartSubItem(data, writer);
                Write(data, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
    }
}
