/*
 * Hand-written protobuf-net serializers for several achievement types turn them into protobuf wire
 * format and back, field by field, as static methods on a TypeModel subclass. Each Write method
 * first rejects subclasses of its exact type, then emits each member under a fixed field number
 * and wire type. Numbers and enums are always written, while null strings, nullables and
 * collections are left out. Each Read method loops over field headers until the message ends,
 * creates the target object only when the first header arrives, fills the matching property, and
 * skips unknown fields. Nested rewards and dictionary entries travel as length-prefixed sub-items
 * bracketed by StartSubItem/EndSubItem, with the inner work handed to other Write/Read overloads
 * of this class chosen by static type.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using TorneVik.Common;

namespace Pantheon.Client
{
    public sealed partial class Serializers : ProtoBuf.Meta.TypeModel
    {
        /// <summary>
        /// Encodes an AchievementWithProgress as fields 1–18, followed by fields 101–103, in
        /// ascending number order. Int, enum, bool and long members are written even when they are
        /// zero or false, so an all-default object still produces several bytes. Strings, nullables
        /// and the reward list appear only when they are non-null. The Read overload below decodes
        /// exactly these field numbers and wire types, so any change here has to be mirrored there.
        /// </summary>
        static private void Write(global::TorneVik.Common.AchievementWithProgress obj, ProtoBuf.ProtoWriter writer)
        {
            // Only the exact type is accepted. A derived instance throws rather than being written
            // silently with only the base fields and losing its extra data.
            if ((object)obj.GetType() != typeof(global::TorneVik.Common.AchievementWithProgress)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.AchievementWithProgress), obj.GetType());
            int id = (int)obj.Id;
            // Variant means a varint. Under protobuf's int32 encoding, a negative Id takes ten
            // bytes on the wire, while small positive ones take one or two.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(id, writer);
            string title = (string)obj.Title;
            // A null Title is omitted entirely rather than written as empty. On read, the property
            // then keeps whatever the constructor gave it.
            if (title != null)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                ProtoWriter.WriteString(title, writer);
            }
            string description = (string)obj.Description;
            if (description != null)
            {
                ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
                ProtoWriter.WriteString(description, writer);
            }
            // Type, Scope and TrackingMethod are cast straight to Int32 without checking. Any
            // numeric value, including one that is not a defined member, goes onto the wire
            // unchanged, and Read casts it back the same way.
            TorneVik.Common.AchievementType type = obj.Type;
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32((Int32)type, writer);
            TorneVik.Common.AchievementScope scope = obj.Scope;
            ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32((Int32)scope, writer);
            TorneVik.Common.AchievementTrackingMethod trackingMethod = obj.TrackingMethod;
            ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32((Int32)trackingMethod, writer);
            global::TorneVik.Common.AchievementIncrementMode incrementMode = obj.IncrementMode;
            // The header for field 7 goes out before the switch. An undefined mode therefore
            // throws after the header has already been written to the stream.
            ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
            // IncrementMode uses an explicit wire mapping instead of a cast: ABSOLUTE_VALUE
            // becomes 0 and INCREMENTAL becomes 1. Read reverses exactly this table, so both
            // switches must change together.
            switch (incrementMode)
            {
                case AchievementIncrementMode.ABSOLUTE_VALUE:
                    ProtoWriter.WriteInt32((int)0, writer);
                    break;
                case AchievementIncrementMode.INCREMENTAL:
                    ProtoWriter.WriteInt32((int)1, writer);
                    break;
                default:
                    ProtoWriter.ThrowEnumException(writer, incrementMode);
                    break;
            }
            string metric = (string)obj.Metric;
            if (metric != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(metric, writer);
            }
            int metricQuantity = obj.MetricQuantity;
            ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(metricQuantity, writer);
            bool showProgress = obj.ShowProgress;
            ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.Variant, writer);
            // A bool travels as a varint holding 0 or 1, and is always written, even when false.
            global::ProtoBuf.ProtoWriter.WriteBoolean(showProgress, writer);
            int order = obj.Order;
            ProtoBuf.ProtoWriter.WriteFieldHeader(11, ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(order, writer);
            // This nullable local is reused below for StartDate, EndDate and ValidTo. Each use
            // reloads it from the object before testing it for null.
            Nullable<System.DateTime> dailyAchievementDate = obj.DailyAchievementDate;
            if (dailyAchievementDate != null)
            {
                System.DateTime date = (System.DateTime)dailyAchievementDate;
                // A DateTime uses the String wire type because BclHelpers writes it as a small
                // length-delimited message rather than a raw number. ReadDateTime is its
                // counterpart in Read.
                ProtoBuf.ProtoWriter.WriteFieldHeader(12, ProtoBuf.WireType.String, writer);
                global::ProtoBuf.BclHelpers.WriteDateTime(date, writer);
            }
            Nullable<int> dailyAchievementSequence = obj.DailyAchievementSequence;
            if (dailyAchievementSequence != null)
            {
                int sequence = (int)dailyAchievementSequence;
                ProtoBuf.ProtoWriter.WriteFieldHeader(13, ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt32(sequence, writer);
            }
            // Rewards are written as a repeated, unpacked field: each element gets its own
            // field-14 header, in list order. An empty list writes nothing, just like a null list,
            // so the reader cannot tell the two apart.
            List<global::TorneVik.Common.AchievementReward> achievementRewards = obj.AchievementRewards;
            if (achievementRewards != null)
            {
                // The list is walked with a struct enumerator. Changing the list during the walk
                // would make MoveNext throw.
                List<global::TorneVik.Common.AchievementReward>.Enumerator en = achievementRewards.GetEnumerator();
                while (en.MoveNext())
                {
                    AchievementReward reward = en.Current;
                    ProtoBuf.ProtoWriter.WriteFieldHeader(14, ProtoBuf.WireType.String, writer);
                    // StartSubItem opens a length-prefixed block for the reward, and EndSubItem
                    // closes it and fixes the length. The two calls must always be paired around
                    // the nested Write, or the stream is left unbalanced.
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(reward, writer);
                    // Overload resolution on the static type AchievementReward selects another
                    // Write of this class, which writes the reward's own fields inside the
                    // sub-item.
                    Write(reward, writer);
                    ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                }
            }
            // Metadata is a plain string in field 15. It is omitted when null, like the other
            // strings.
            string metadata = (string)obj.Metadata;
            if (metadata != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(15, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(metadata, writer);
            }
            dailyAchievementDate = obj.StartDate;
            if (dailyAchievementDate != null)
            {
                System.DateTime date = (System.DateTime)dailyAchievementDate;
                ProtoBuf.ProtoWriter.WriteFieldHeader(16, ProtoBuf.WireType.String, writer);
                global::ProtoBuf.BclHelpers.WriteDateTime(date, writer);
            }
            dailyAchievementDate = obj.EndDate;
            if (dailyAchievementDate != null)
            {
                System.DateTime date = (System.DateTime)dailyAchievementDate;
                ProtoBuf.ProtoWriter.WriteFieldHeader(17, ProtoBuf.WireType.String, writer);
                global::ProtoBuf.BclHelpers.WriteDateTime(date, writer);
            }
            // TimeStamp is an int32 varint in field 18 and is always written.
            int timeStamp = obj.TimeStamp;
            ProtoBuf.ProtoWriter.WriteFieldHeader(18, ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(timeStamp, writer);
            // MetricProgress is the only 64-bit value here. It goes out as an int64 varint, so
            // values beyond the int32 range survive the round trip.
            Int64 metricProgress = (Int64)obj.MetricProgress;
            // Field numbers jump from 18 to 101. The progress fields 101–103 must keep these
            // numbers in the reader's switch for the two sides to line up.
            ProtoWriter.WriteFieldHeader(101, WireType.Variant, writer);
            ProtoWriter.WriteInt64(metricProgress, writer);
            TorneVik.Common.AchievementStatus status = obj.Status;
            ProtoBuf.ProtoWriter.WriteFieldHeader(102, ProtoBuf.WireType.Variant, writer);
            // Status maps INACTIVE, ACTIVE, COMPLETED and SUBMITTED to 0–3, and OUT_OF_TIME to 15.
            // Wire values 4–14 are never produced. Any other enum value throws after the field-102
            // header has been written.
            switch (status)
            {
                case AchievementStatus.INACTIVE:
                    ProtoWriter.WriteInt32((int)0, writer);
                    break;
                case AchievementStatus.ACTIVE:
                    ProtoWriter.WriteInt32((int)1, writer);
                    break;
                case AchievementStatus.COMPLETED:
                    ProtoWriter.WriteInt32((int)2, writer);
                    break;
                case AchievementStatus.SUBMITTED:
                    ProtoWriter.WriteInt32((int)3, writer);
                    break;
                case AchievementStatus.OUT_OF_TIME:
                    ProtoWriter.WriteInt32((int)15, writer);
                    break;
                default:
                    ProtoWriter.ThrowEnumException(writer, status);
                    break;
            }
            // ValidTo, the last field (103), is written only when it has a value, using the same
            // DateTime sub-message as the other dates.
            dailyAchievementDate = obj.ValidTo;
            if (dailyAchievementDate != null)
            {
                System.DateTime date = (System.DateTime)dailyAchievementDate;
                ProtoBuf.ProtoWriter.WriteFieldHeader(103, ProtoBuf.WireType.String, writer);
                global::ProtoBuf.BclHelpers.WriteDateTime(date, writer);
            }
        }

        /// <summary>
        /// Decodes an AchievementWithProgress. It either merges into the given obj or, when obj is
        /// null, builds a new one. Fields may arrive in any order. For a scalar field that repeats,
        /// the last value wins, while rewards are appended. For example, a payload holding field 1
        /// = 7 and field 1 = 9 ends with Id 9. The method always returns an instance, even for an
        /// empty payload.
        /// </summary>
        static private TorneVik.Common.AchievementWithProgress Read(TorneVik.Common.AchievementWithProgress obj, ProtoBuf.ProtoReader reader)
        {
            // These enum locals live outside the loop and start at the enum defaults. Each is
            // overwritten by its switch before being assigned to the object.
            AchievementIncrementMode incrementMode = default(AchievementIncrementMode);
            AchievementStatus status = default(AchievementStatus);
            int field;
            // ReadFieldHeader returns 0 at the end of the current message or sub-item, which ends
            // the loop. Any positive number is a field to handle.
            while ((field = reader.ReadFieldHeader()) > 0)
            {
                switch (field)
                {
                    case 1:
                        // The object is created lazily, on the first field of any number.
                        // NoteObject registers the new instance with the reader before any of its
                        // fields are filled. The same block repeats in every case, because any
                        // field may come first.
                        if (obj == null)
                        {
                            TorneVik.Common.AchievementWithProgress created = new global::TorneVik.Common.AchievementWithProgress();
                            ProtoBuf.ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        int Id = reader.ReadInt32();
                        obj.Id = Id;
                        continue;
                    case 2:
                        if (obj == null)
                        {
                            TorneVik.Common.AchievementWithProgress created = new global::TorneVik.Common.AchievementWithProgress();
                            ProtoBuf.ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        string title = reader.ReadString();
                        // A string is assigned only when it is non-null, so an existing Title on a
                        // passed-in obj is never replaced with null.
                        if (title != null) obj.Title = title;
                        continue;
                    case 3:
                        if (obj == null)
                        {
                            TorneVik.Common.AchievementWithProgress created = new global::TorneVik.Common.AchievementWithProgress();
                            ProtoBuf.ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        string description = reader.ReadString();
                        if (description != null) obj.Description = description;
                        continue;
                    case 4:
                        if (obj == null)
                        {
                            TorneVik.Common.AchievementWithProgress created = new global::TorneVik.Common.AchievementWithProgress();
                            ProtoBuf.ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        // The wire integer is cast without validation. An undefined number still
                        // becomes an AchievementType value instead of throwing, unlike the
                        // handling of fields 7 and 102.
                        TorneVik.Common.AchievementType Type = (global::TorneVik.Common.AchievementType)reader.ReadInt32();
                        obj.Type = Type;
                        continue;
                    case 5:
                        if (obj == null)
                        {
                            TorneVik.Common.AchievementWithProgress created = new global::TorneVik.Common.AchievementWithProgress();
                            ProtoBuf.ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        TorneVik.Common.AchievementScope Scope = (global::TorneVik.Common.AchievementScope)reader.ReadInt32();
                        obj.Scope = Scope;
                        continue;
                    case 6:
                        if (obj == null)
                        {
                            TorneVik.Common.AchievementWithProgress created = new global::TorneVik.Common.AchievementWithProgress();
                            ProtoBuf.ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        TorneVik.Common.AchievementTrackingMethod TrackingMethod = (global::TorneVik.Common.AchievementTrackingMethod)reader.ReadInt32();
                        obj.TrackingMethod = TrackingMethod;
                        continue;
                    case 7:
                        if (obj == null)
                        {
                            TorneVik.Common.AchievementWithProgress created = new global::TorneVik.Common.AchievementWithProgress();
                            ProtoBuf.ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        int modeValue = reader.ReadInt32();
                        // This switch is the inverse of the writer's table: 0 gives ABSOLUTE_VALUE
                        // and 1 gives INCREMENTAL. For example, a wire value of 2 reaches
                        // ThrowEnumException and stops the read.
                        switch (modeValue)
                        {
                            case 0:
                                incrementMode = AchievementIncrementMode.ABSOLUTE_VALUE;
                                break;
                            case 1:
                                incrementMode = AchievementIncrementMode.INCREMENTAL;
                                break;
                            default:
                                reader.ThrowEnumException(typeof(global::TorneVik.Common.AchievementIncrementMode), modeValue);
                                break;
                        }
                        obj.IncrementMode = incrementMode;
                        continue;
                    case 8:
                        if (obj == null)
                        {
                            TorneVik.Common.AchievementWithProgress created = new global::TorneVik.Common.AchievementWithProgress();
                            ProtoBuf.ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        string metric = reader.ReadString();
                        if (metric != null) obj.Metric = metric;
                        continue;
                    case 9:
                        if (obj == null)
                        {
                            TorneVik.Common.AchievementWithProgress created = new global::TorneVik.Common.AchievementWithProgress();
                            ProtoBuf.ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        int MetricQuantity = reader.ReadInt32();
                        obj.MetricQuantity = MetricQuantity;
                        continue;
                    case 10:
                        if (obj == null)
                        {
                            TorneVik.Common.AchievementWithProgress created = new global::TorneVik.Common.AchievementWithProgress();
                            ProtoBuf.ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        bool ShowProgress = reader.ReadBoolean();
                        obj.ShowProgress = ShowProgress;
                        continue;
                    case 11:
                        if (obj == null)
                        {
                            TorneVik.Common.AchievementWithProgress created = new global::TorneVik.Common.AchievementWithProgress();
                            ProtoBuf.ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        int Order = reader.ReadInt32();
                        obj.Order = Order;
                        continue;
                    case 12:
                        if (obj == null)
                        {
                            TorneVik.Common.AchievementWithProgress created = new global::TorneVik.Common.AchievementWithProgress();
                            ProtoBuf.ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        // The DateTime sub-message is decoded and wrapped in a nullable. When
                        // field 12 is absent, DailyAchievementDate is not touched at all, so a
                        // merged obj keeps its earlier value.
                        Nullable<System.DateTime> DailyAchievementDate = new System.DateTime?(global::ProtoBuf.BclHelpers.ReadDateTime(reader));
                        obj.DailyAchievementDate = DailyAchievementDate;
                        continue;
                    case 13:
                        if (obj == null)
                        {
                            TorneVik.Common.AchievementWithProgress created = new global::TorneVik.Common.AchievementWithProgress();
                            ProtoBuf.ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        Nullable<int> DailyAchievementSequence = new int?(reader.ReadInt32());
                        obj.DailyAchievementSequence = DailyAchievementSequence;
                        continue;
                    case 14:
                        if (obj == null)
                        {
                            TorneVik.Common.AchievementWithProgress created = new global::TorneVik.Common.AchievementWithProgress();
                            ProtoBuf.ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        // When merging, rewards are appended to the list already on obj. A new
                        // list is made only when the property is null.
                        List<global::TorneVik.Common.AchievementReward> AchievementRewards = obj.AchievementRewards;
                        List<global::TorneVik.Common.AchievementReward> originalRewards = (List<global::TorneVik.Common.AchievementReward>)AchievementRewards;
                        if (AchievementRewards == null) AchievementRewards = new List<global::TorneVik.Common.AchievementReward>();
                        // The current field number is remembered so the do-while can take every
                        // consecutive field-14 entry in one pass. TryReadFieldHeader moves forward
                        // only when the next header carries the same number. Otherwise it leaves
                        // that header for the outer loop.
                        int fieldNumber = reader.FieldNumber;
                        do
                        {
                            ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                            // Passing null makes the reward reader create a fresh
                            // AchievementReward for each element, rather than merging into an
                            // existing one.
                            global::TorneVik.Common.AchievementReward reward = Read((global::TorneVik.Common.AchievementReward)null, reader);
                            ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            AchievementRewards.Add(reward);
                        } while (reader.TryReadFieldHeader(fieldNumber));
                        // The property is set only when a new list was created. For example, if
                        // AchievementRewards was null and two rewards arrive, the new two-item
                        // list is assigned. If it already held three, they are appended to that
                        // same list, making five, and no setter call is made.
                        originalRewards = ((object)originalRewards == (object)AchievementRewards) ? null : AchievementRewards;
                        if (originalRewards != null) obj.AchievementRewards = originalRewards;
                        continue;
                    case 15:
                        if (obj == null)
                        {
                            TorneVik.Common.AchievementWithProgress created = new global::TorneVik.Common.AchievementWithProgress();
                            ProtoBuf.ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        string metadata = reader.ReadString();
                        if (metadata != null) obj.Metadata = metadata;
                        continue;
                    case 16:
                        if (obj == null)
                        {
                            TorneVik.Common.AchievementWithProgress created = new global::TorneVik.Common.AchievementWithProgress();
                            ProtoBuf.ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        // StartDate and EndDate (fields 16 and 17) follow the same pattern as
                        // field 12: they are decoded and assigned only when present.
                        Nullable<System.DateTime> StartDate = new System.DateTime?(global::ProtoBuf.BclHelpers.ReadDateTime(reader));
                        obj.StartDate = StartDate;
                        continue;
                    case 17:
                        if (obj == null)
                        {
                            TorneVik.Common.AchievementWithProgress created = new global::TorneVik.Common.AchievementWithProgress();
                            ProtoBuf.ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        Nullable<System.DateTime> EndDate = new System.DateTime?(global::ProtoBuf.BclHelpers.ReadDateTime(reader));
                        obj.EndDate = EndDate;
                        continue;
                    case 18:
                        if (obj == null)
                        {
                            TorneVik.Common.AchievementWithProgress created = new global::TorneVik.Common.AchievementWithProgress();
                            ProtoBuf.ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        int TimeStamp = reader.ReadInt32();
                        obj.TimeStamp = TimeStamp;
                        continue;
                    case 101:
                        if (obj == null)
                        {
                            TorneVik.Common.AchievementWithProgress created = new global::TorneVik.Common.AchievementWithProgress();
                            ProtoBuf.ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        // MetricProgress is read as int64, matching the writer's WriteInt64, so
                        // large progress values are not truncated.
                        Int64 MetricProgress = (Int64)reader.ReadInt64();
                        obj.MetricProgress = MetricProgress;
                        continue;
                    case 102:
                        if (obj == null)
                        {
                            TorneVik.Common.AchievementWithProgress created = new global::TorneVik.Common.AchievementWithProgress();
                            ProtoBuf.ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        int statusValue = reader.ReadInt32();
                        // This is the reverse of the writer's status table: 0–3 map to INACTIVE
                        // through SUBMITTED, and 15 maps to OUT_OF_TIME. A wire value such as 4
                        // falls to the default branch and throws.
                        switch (statusValue)
                        {
                            case 0:
                                status = AchievementStatus.INACTIVE;
                                break;
                            case 1:
                                status = AchievementStatus.ACTIVE;
                                break;
                            case 2:
                                status = AchievementStatus.COMPLETED;
                                break;
                            case 3:
                                status = AchievementStatus.SUBMITTED;
                                break;
                            case 15:
                                status = AchievementStatus.OUT_OF_TIME;
                                break;
                            default:
                                reader.ThrowEnumException(typeof(global::TorneVik.Common.AchievementStatus), statusValue);
                                break;
                        }
                        obj.Status = status;
                        continue;
                    case 103:
                        if (obj == null)
                        {
                            TorneVik.Common.AchievementWithProgress created = new global::TorneVik.Common.AchievementWithProgress();
                            ProtoBuf.ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        Nullable<System.DateTime> ValidTo = new System.DateTime?(global::ProtoBuf.BclHelpers.ReadDateTime(reader));
                        obj.ValidTo = ValidTo;
                        continue;
                }
                // Field numbers with no case fall through to here. The instance is still created,
                // and the field's payload is skipped according to its wire type, so payloads
                // carrying extra fields still parse.
                if (obj == null)
                {
                    TorneVik.Common.AchievementWithProgress created = new global::TorneVik.Common.AchievementWithProgress();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    obj = created;
                }
                reader.SkipField();
            }
            // A message with no fields at all still returns a new, noted instance rather than
            // null.
            if (obj == null)
            {
                TorneVik.Common.AchievementWithProgress created = new global::TorneVik.Common.AchievementWithProgress();
                ProtoBuf.ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            return obj;
        }

        /// <summary>
        /// Encodes a DailyAchievementReward as two fields. CommodityKey goes in field 1 only when
        /// it is non-null, and Quantity goes in field 2 on every call.
        /// </summary>
        static private void Write(global::TorneVik.Common.DailyAchievementReward obj, ProtoBuf.ProtoWriter writer)
        {
            if ((object)obj.GetType() != typeof(global::TorneVik.Common.DailyAchievementReward)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.DailyAchievementReward), obj.GetType());
            string commodityKey = (string)obj.CommodityKey;
            if (commodityKey != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(commodityKey, writer);
            }
            int quantity = obj.Quantity;
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(quantity, writer);
        }

        /// <summary>
        /// Decodes a DailyAchievementReward into obj, creating one when needed. For example, a
        /// payload that holds only field 2 = 5 gives Quantity 5 and leaves CommodityKey at its
        /// constructor value.
        /// </summary>
        static private TorneVik.Common.DailyAchievementReward Read(TorneVik.Common.DailyAchievementReward obj, ProtoBuf.ProtoReader reader)
        {
            int field;
            while ((field = reader.ReadFieldHeader()) > 0)
            {
                switch (field)
                {
                    case 1:
                        if (obj == null)
                        {
                            TorneVik.Common.DailyAchievementReward created = new global::TorneVik.Common.DailyAchievementReward();
                            ProtoBuf.ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        string commodityKey = reader.ReadString();
                        // A null key read from the stream does not overwrite an existing
                        // CommodityKey.
                        if (commodityKey != null) obj.CommodityKey = commodityKey;
                        continue;
                    case 2:
                        if (obj == null)
                        {
                            TorneVik.Common.DailyAchievementReward created = new global::TorneVik.Common.DailyAchievementReward();
                            ProtoBuf.ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        int Quantity = reader.ReadInt32();
                        obj.Quantity = Quantity;
                        continue;
                }
                // Unknown fields are skipped after the instance exists, so extra fields added
                // later do not break this reader.
                if (obj == null)
                {
                    TorneVik.Common.DailyAchievementReward created = new global::TorneVik.Common.DailyAchievementReward();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    obj = created;
                }
                reader.SkipField();
            }
            // An empty payload still returns an instance, never null.
            if (obj == null)
            {
                TorneVik.Common.DailyAchievementReward created = new global::TorneVik.Common.DailyAchievementReward();
                ProtoBuf.ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            return obj;
        }

        /// <summary>
        /// Encodes a LevelUpEvent as a single always-written varint, CurrentLevel in field 1.
        /// </summary>
        static private void Write(global::TorneVik.Common.LevelUpEvent obj, ProtoBuf.ProtoWriter writer)
        {
            if ((object)obj.GetType() != typeof(global::TorneVik.Common.LevelUpEvent)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.LevelUpEvent), obj.GetType());
            int currentLevel = obj.CurrentLevel;
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(currentLevel, writer);
        }

        /// <summary>
        /// Decodes a LevelUpEvent. A repeated field 1 leaves the last value, other fields are
        /// skipped, and an empty message returns an instance whose CurrentLevel is whatever the
        /// constructor set.
        /// </summary>
        static private TorneVik.Common.LevelUpEvent Read(TorneVik.Common.LevelUpEvent obj, ProtoBuf.ProtoReader reader)
        {
            int field;
            while ((field = reader.ReadFieldHeader()) > 0)
            {
                switch (field)
                {
                    case 1:
                        if (obj == null)
                        {
                            TorneVik.Common.LevelUpEvent created = new global::TorneVik.Common.LevelUpEvent();
                            ProtoBuf.ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        int CurrentLevel = reader.ReadInt32();
                        obj.CurrentLevel = CurrentLevel;
                        continue;
                }
                if (obj == null)
                {
                    TorneVik.Common.LevelUpEvent created = new global::TorneVik.Common.LevelUpEvent();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    obj = created;
                }
                reader.SkipField();
            }
            if (obj == null)
            {
                TorneVik.Common.LevelUpEvent created = new global::TorneVik.Common.LevelUpEvent();
                ProtoBuf.ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            return obj;
        }

        /// <summary>
        /// Encodes a UserAchievementsV4Dto. UserId and Stars come first. Each of the three
        /// dictionaries becomes a run of repeated sub-items, one per entry, and four always-written
        /// ints follow. A null or empty dictionary contributes nothing.
        /// </summary>
        private static void Write(global::TorneVik.Common.UserAchievementsV4Dto obj, ProtoBuf.ProtoWriter writer)
        {
            if ((object)obj.GetType() != typeof(global::TorneVik.Common.UserAchievementsV4Dto)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.UserAchievementsV4Dto), obj.GetType());
            int userId = obj.UserId;
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(userId, writer);
            int stars = obj.Stars;
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(stars, writer);
            // Each Progress entry becomes its own field-3 sub-item, written in the dictionary's
            // enumeration order. The key and value are encoded by the KeyValuePair<int, int>
            // overload of Write.
            Dictionary<int, int> progress = obj.Progress;
            if (progress != null)
            {
                ICollection<KeyValuePair<int, int>> progressEntries = progress;
                foreach (KeyValuePair<int, int> current in progressEntries)
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
                    // Null is passed to StartSubItem here, where the reward loop passes the item
                    // itself, so no instance is handed to the writer for this entry's sub-item.
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
                    Write((KeyValuePair<int, int>)current, writer);
                    ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                }
            }
            // Pass is keyed by AchievementType. Its entries go into field 4 through the
            // KeyValuePair<AchievementType, int> overload, which decides how the enum key is
            // encoded.
            Dictionary<AchievementType, int> pass = obj.Pass;
            if (pass != null)
            {
                ICollection<KeyValuePair<AchievementType, int>> passEntries = pass;
                foreach (KeyValuePair<AchievementType, int> current2 in passEntries)
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, writer);
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
                    Write((KeyValuePair<AchievementType, int>)current2, writer);
                    ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                }
            }
            // Complete maps an int key to a DateTime. Each entry becomes a field-5 sub-item, with
            // the DateTime written by the matching KeyValuePair<int, DateTime> overload.
            Dictionary<int, DateTime> complete = obj.Complete;
            if (complete != null)
            {
                ICollection<KeyValuePair<int, DateTime>> completeEntries = complete;
                foreach (KeyValuePair<int, DateTime> current3 in completeEntries)
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, writer);
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
                    Write((KeyValuePair<int, DateTime>)current3, writer);
                    ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                }
            }
            // Version, StarsInInventory, TotalStarsPossible and MetaAchievementProgressPercentage
            // are always written as int32 varints in fields 6–9, zeros included.
            int version = obj.Version;
            ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(version, writer);
            int starsInInventory = obj.StarsInInventory;
            ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(starsInInventory, writer);
            int totalStarsPossible = obj.TotalStarsPossible;
            ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(totalStarsPossible, writer);
            // The percentage is written exactly as stored. No range such as 0–100 is enforced
            // here, so the stored value goes onto the wire unchanged.
            int metaAchievementProgressPercentage = obj.MetaAchievementProgressPercentage;
            ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(metaAchievementProgressPercentage, writer);
        }
    }
}
