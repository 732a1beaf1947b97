/*
 * Serializes achievement data with protobuf-net by hand: each Write overload emits an object's
 * members as numbered protobuf fields into a ProtoWriter, and each Read overload merges fields
 * from a ProtoReader into a given instance or a freshly created one. Achievement and
 * AchievementDto are written with the same field numbers and wire types for fields 1 to 18, and
 * AchievementDto adds field 19. Nested AchievementReward items are handed to their own Write and
 * Read overloads in this partial class, each wrapped in a length-prefixed sub-item.
 * AchievementCompleteRequest carries only a repeated int list in field 1. Readers loop until
 * ReadFieldHeader returns 0 and skip field numbers they do not know.
 */
using System;
using System.Collections.Generic;

using ProtoBuf;
using ProtoBuf.Meta;

using Pantheon.Common;

using TorneVik.Common;
using TorneVik.Client;
using TorneVik.Client.Services;
using TorneVik.Client.Purchasing;

namespace Pantheon.Client
{
    public sealed partial class Serializers : TypeModel
    {
        /// <summary>
        /// Writes an Achievement's members to b as fields 1 through 18 in number order, with no
        /// header or length for the Achievement itself, so the caller frames the message. Ints,
        /// enums and the bool are written even when zero or false. Strings, nullable dates and the
        /// nullable sequence are written only when they hold a value, so a null on the way out
        /// becomes an absent field on the way in.
        /// </summary>
        private static void Write(TorneVik.Common.Achievement a, ProtoWriter b) {
            // Only the exact Achievement type is accepted; a subclass could carry members this
            // method does not write, so ThrowUnexpectedSubtype throws instead of producing a
            // partial message.
            if ((object)a.GetType() != (object)typeof(TorneVik.Common.Achievement)) {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof (TorneVik.Common.Achievement), a.GetType());
            }
            int id = a.Id;
            // Field 1 is written unconditionally, so an Id of 0 still costs two bytes on the wire:
            // header byte 0x08, which is field 1 shifted left three bits with varint wire type 0,
            // then a 0 varint.
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
            ProtoWriter.WriteInt32(id, b);
            string title = a.Title;
            // A null Title writes nothing, and Read then leaves Title at whatever the target
            // instance already holds; an empty string is not null and goes out as field 2 with
            // length 0.
            if (title == null) {
            }
            else {
                ProtoWriter.WriteFieldHeader(2, WireType.String, b);
                ProtoWriter.WriteString(title, b);
            }
            string description = a.Description;
            if (description == null) {
            }
            else {
                ProtoWriter.WriteFieldHeader(3, WireType.String, b);
                ProtoWriter.WriteString(description, b);
            }
            TorneVik.Common.AchievementType type = a.Type;
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, b);
            // Enums go out as their underlying int with no range check, so any numeric value,
            // defined or not, is written; a negative value takes ten bytes, as protobuf does for
            // negative int32 varints.
            ProtoWriter.WriteInt32((int) type, b);
            TorneVik.Common.AchievementScope scope = a.Scope;
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, b);
            ProtoWriter.WriteInt32((int) scope, b);
            TorneVik.Common.AchievementTrackingMethod trackingMethod = a.TrackingMethod;
            ProtoWriter.WriteFieldHeader(6, WireType.Variant, b);
            ProtoWriter.WriteInt32((int) trackingMethod, b);
            TorneVik.Common.AchievementIncrementMode enum1 = a.IncrementMode;
            // IncrementMode is not cast like the other enums but mapped explicitly: Increment is
            // sent as 0 and Assign as 1, and any other value, such as one cast from 2, makes
            // ThrowEnumException throw and the write fails. Read uses the same 0/1 table, so both
            // must change together.
            ProtoWriter.WriteFieldHeader(7, WireType.Variant, b);
            TorneVik.Common.AchievementIncrementMode achievementIncrementMode = enum1;
            if (achievementIncrementMode == TorneVik.Common.AchievementIncrementMode.Increment) {
                ProtoWriter.WriteInt32(0, b);
            }
            else if (achievementIncrementMode == TorneVik.Common.AchievementIncrementMode.Assign) {
                ProtoWriter.WriteInt32(1, b);
            }
            else {
                ProtoWriter.ThrowEnumException(b, achievementIncrementMode);
            }
            string metric = a.Metric;
            if (metric == null) {
            }
            else {
                ProtoWriter.WriteFieldHeader(8, WireType.String, b);
                ProtoWriter.WriteString(metric, b);
            }
            int metricQuantity = a.MetricQuantity;
            ProtoWriter.WriteFieldHeader(9, WireType.Variant, b);
            ProtoWriter.WriteInt32(metricQuantity, b);
            bool showProgress = a.ShowProgress;
            ProtoWriter.WriteFieldHeader(10, WireType.Variant, b);
            // The bool is always written, so false appears on the wire as a 0 varint rather than
            // as an absent field.
            ProtoWriter.WriteBoolean(showProgress, b);
            int order = a.Order;
            ProtoWriter.WriteFieldHeader(11, WireType.Variant, b);
            ProtoWriter.WriteInt32(order, b);
            // Dates use wire type String because BclHelpers.WriteDateTime encodes a DateTime as a
            // nested length-delimited message, not a single varint; Read must decode field 12 with
            // BclHelpers.ReadDateTime to match.
            DateTime? dailyAchievementDate = a.DailyAchievementDate;
            if (dailyAchievementDate.HasValue) {
                DateTime dateTime = dailyAchievementDate.GetValueOrDefault();
                ProtoWriter.WriteFieldHeader(12, WireType.String, b);
                BclHelpers.WriteDateTime(dateTime, b);
            }
            // Written only when HasValue, so a sequence of 0 is still sent while null is omitted;
            // that is how a reader can tell 0 apart from null.
            int? achievementDailyAchievementSequence = a.DailyAchievementSequence;
            if (achievementDailyAchievementSequence.HasValue) {
                int valueOrDefault = achievementDailyAchievementSequence.GetValueOrDefault();
                ProtoWriter.WriteFieldHeader(13, WireType.Variant, b);
                ProtoWriter.WriteInt32(valueOrDefault, b);
            }
            // Each reward becomes its own field-14 record: a header, then a length-prefixed body
            // filled by the AchievementReward overload of Write. An empty list writes nothing,
            // just like null, so a reader cannot tell the two apart.
            List<TorneVik.Common.AchievementReward> achievementRewards = a.AchievementRewards;
            if (achievementRewards == null) {
            }
            else {
                List<TorneVik.Common.AchievementReward>.Enumerator enumerator = achievementRewards.GetEnumerator();
                try {
                    while (enumerator.MoveNext()) {
                        TorneVik.Common.AchievementReward current = enumerator.Current;
                        ProtoWriter.WriteFieldHeader(14, WireType.String, b);
                        // The token from StartSubItem must be passed to EndSubItem to close this
                        // reward's length prefix; the pair must nest around the reward write, or
                        // the lengths of this and any outer sub-items would be wrong.
                        SubItemToken token = ProtoWriter.StartSubItem(current, b);
                        Pantheon.Client.Serializers.Write(current, b);
                        ProtoWriter.EndSubItem(token, b);
                    }
                }
                finally {
                    // Disposing in finally mirrors a foreach loop; if the list is changed during
                    // the loop MoveNext throws and the enumerator is still disposed.
                    enumerator.Dispose();
                }
            }
            string metadata = a.Metadata;
            if (metadata == null) {
            }
            else {
                ProtoWriter.WriteFieldHeader(15, WireType.String, b);
                ProtoWriter.WriteString(metadata, b);
            }
            // The dailyAchievementDate local is reused for StartDate and EndDate, and each is
            // reloaded from a before its HasValue test, so an earlier value cannot leak into a
            // later field.
            dailyAchievementDate = a.StartDate;
            if (dailyAchievementDate.HasValue) {
                DateTime dateTime = dailyAchievementDate.GetValueOrDefault();
                ProtoWriter.WriteFieldHeader(16, WireType.String, b);
                BclHelpers.WriteDateTime(dateTime, b);
            }
            dailyAchievementDate = a.EndDate;
            if (dailyAchievementDate.HasValue) {
                DateTime dateTime = dailyAchievementDate.GetValueOrDefault();
                ProtoWriter.WriteFieldHeader(17, WireType.String, b);
                BclHelpers.WriteDateTime(dateTime, b);
            }
            // TimeStamp is a plain int written on every call, 0 included.
            int timeStamp = a.TimeStamp;
            ProtoWriter.WriteFieldHeader(18, WireType.Variant, b);
            ProtoWriter.WriteInt32(timeStamp, b);
        }

        /// <summary>
        /// Merges fields from b into a, creating an Achievement on first need when a is null, and
        /// returns the instance. Fields absent from the stream keep their existing values, and a
        /// scalar field seen twice is overwritten, so the last one wins. For example, reading a
        /// stream holding only field 1 = 7 into an Achievement with Order 5 yields Id 7 and Order
        /// still 5.
        /// </summary>
        private static TorneVik.Common.Achievement Read(TorneVik.Common.Achievement a, ProtoReader b) {
            int fieldNumber;
            // ReadFieldHeader returns 0 at the end of the message or sub-item, which ends the
            // loop; field order in the stream does not matter because each header is dispatched by
            // its number.
            while ((fieldNumber = b.ReadFieldHeader()) > 0) {
                switch (fieldNumber) {
                    case 1:
                        // Every case repeats this lazy creation so the object exists before its
                        // first property set; NoteObject registers the new instance with the
                        // reader as the object being built.
                        if ((object)a == null) {
                            TorneVik.Common.Achievement instance = new TorneVik.Common.Achievement();
                            ProtoReader.NoteObject(instance, b);
                            a = instance;
                        }
                        int num1 = b.ReadInt32();
                        a.Id = num1;
                        continue;
                    case 2:
                        if ((object)a == null) {
                            TorneVik.Common.Achievement instance = new TorneVik.Common.Achievement();
                            ProtoReader.NoteObject(instance, b);
                            a = instance;
                        }
                        string str1 = b.ReadString();
                        // A zero-length string arrives as empty, not null, and is stored; only a
                        // null result leaves Title untouched.
                        if (str1 != null)
                        {
                            a.Title = str1;
                            continue;
                        }
                        continue;
                    case 3:
                        if ((object)a == null) {
                            TorneVik.Common.Achievement instance = new TorneVik.Common.Achievement();
                            ProtoReader.NoteObject(instance, b);
                            a = instance;
                        }
                        string str2 = b.ReadString();
                        if (str2 != null)
                        {
                            a.Description = str2;
                            continue;
                        }
                        continue;
                    case 4:
                        if ((object)a == null) {
                            TorneVik.Common.Achievement instance = new TorneVik.Common.Achievement();
                            ProtoReader.NoteObject(instance, b);
                            a = instance;
                        }
                        // The raw int is cast without checking it against the enum's defined
                        // members, so an unknown number becomes an undefined enum value rather
                        // than an error.
                        TorneVik.Common.AchievementType achievementType = (TorneVik.Common.AchievementType) b.ReadInt32();
                        a.Type = achievementType;
                        continue;
                    case 5:
                        if ((object)a == null) {
                            TorneVik.Common.Achievement instance = new TorneVik.Common.Achievement();
                            ProtoReader.NoteObject(instance, b);
                            a = instance;
                        }
                        TorneVik.Common.AchievementScope achievementScope = (TorneVik.Common.AchievementScope) b.ReadInt32();
                        a.Scope = achievementScope;
                        continue;
                    case 6:
                        if ((object)a == null) {
                            TorneVik.Common.Achievement instance = new TorneVik.Common.Achievement();
                            ProtoReader.NoteObject(instance, b);
                            a = instance;
                        }
                        TorneVik.Common.AchievementTrackingMethod achievementTrackingMethod = (TorneVik.Common.AchievementTrackingMethod) b.ReadInt32();
                        a.TrackingMethod = achievementTrackingMethod;
                        continue;
                    case 7:
                        if ((object)a == null) {
                            TorneVik.Common.Achievement instance = new TorneVik.Common.Achievement();
                            ProtoReader.NoteObject(instance, b);
                            a = instance;
                        }
                        // Reverses the Write table for IncrementMode: 0 becomes Increment, 1
                        // becomes Assign, and anything else, say 3, makes ThrowEnumException
                        // throw, so the default set just below is never stored.
                        int num2 = b.ReadInt32();
                        TorneVik.Common.AchievementIncrementMode achievementIncrementMode1 = default(TorneVik.Common.AchievementIncrementMode);
                        if (num2 == 0) {
                            achievementIncrementMode1 = TorneVik.Common.AchievementIncrementMode.Increment;
                        }
                        else if (num2 == 1) {
                            achievementIncrementMode1 = TorneVik.Common.AchievementIncrementMode.Assign;
                        }
                        else {
                            b.ThrowEnumException(typeof (TorneVik.Common.AchievementIncrementMode), num2);
                        }
                        a.IncrementMode = achievementIncrementMode1;
                        continue;
                    case 8:
                        if ((object)a == null) {
                            TorneVik.Common.Achievement instance = new TorneVik.Common.Achievement();
                            ProtoReader.NoteObject(instance, b);
                            a = instance;
                        }
                        string str3 = b.ReadString();
                        if (str3 != null)
                        {
                            a.Metric = str3;
                            continue;
                        }
                        continue;
                    case 9:
                        if ((object)a == null) {
                            TorneVik.Common.Achievement instance = new TorneVik.Common.Achievement();
                            ProtoReader.NoteObject(instance, b);
                            a = instance;
                        }
                        int num3 = b.ReadInt32();
                        a.MetricQuantity = num3;
                        continue;
                    case 10:
                        if ((object)a == null) {
                            TorneVik.Common.Achievement instance = new TorneVik.Common.Achievement();
                            ProtoReader.NoteObject(instance, b);
                            a = instance;
                        }
                        bool flag = b.ReadBoolean();
                        a.ShowProgress = flag;
                        continue;
                    case 11:
                        if ((object)a == null) {
                            TorneVik.Common.Achievement instance = new TorneVik.Common.Achievement();
                            ProtoReader.NoteObject(instance, b);
                            a = instance;
                        }
                        int num4 = b.ReadInt32();
                        a.Order = num4;
                        continue;
                    case 12:
                        if ((object)a == null) {
                            TorneVik.Common.Achievement instance = new TorneVik.Common.Achievement();
                            ProtoReader.NoteObject(instance, b);
                            a = instance;
                        }
                        // Any occurrence of field 12 sets HasValue; when the field is absent,
                        // DailyAchievementDate keeps the value it had before the read.
                        DateTime? nullable1 = new DateTime?(BclHelpers.ReadDateTime(b));
                        a.DailyAchievementDate = nullable1;
                        continue;
                    case 13:
                        if ((object)a == null) {
                            TorneVik.Common.Achievement instance = new TorneVik.Common.Achievement();
                            ProtoReader.NoteObject(instance, b);
                            a = instance;
                        }
                        int? nullable2 = new int?(b.ReadInt32());
                        a.DailyAchievementSequence = nullable2;
                        continue;
                    case 14:
                        if ((object)a == null) {
                            TorneVik.Common.Achievement instance = new TorneVik.Common.Achievement();
                            ProtoReader.NoteObject(instance, b);
                            a = instance;
                        }
                        // rewards holds the original reference so the code can later tell whether
                        // a new list was made. If AchievementRewards already holds a list, decoded
                        // rewards are appended to it in place and the property is not reassigned;
                        // if it is null, a new list is filled and then assigned. An instance
                        // holding two rewards read against three field-14 entries ends with five.
                        List<TorneVik.Common.AchievementReward> achievementRewards = a.AchievementRewards;
                        List<TorneVik.Common.AchievementReward> rewards = achievementRewards;
                        if (achievementRewards == null) {
                            achievementRewards = new List<TorneVik.Common.AchievementReward>();
                        }
                        // The do-while takes a run of consecutive field-14 entries:
                        // TryReadFieldHeader moves on only when the next header has this same
                        // field number, otherwise the outer ReadFieldHeader sees it. Rewards
                        // separated by other fields are still all collected, over several visits
                        // to this case.
                        int field = b.FieldNumber;
                        do {
                            List<TorneVik.Common.AchievementReward> rewards2 = achievementRewards;
                            SubItemToken token = ProtoReader.StartSubItem(b);
                            // Passing null makes the reward reader create a fresh reward for each
                            // entry, and StartSubItem and EndSubItem bound that read to the
                            // entry's length prefix.
                            TorneVik.Common.AchievementReward reward = Pantheon.Client.Serializers.Read((TorneVik.Common.AchievementReward) null, b);
                            ProtoReader.EndSubItem(token, b);
                            rewards2.Add(reward);
                        }
                        while (b.TryReadFieldHeader(field));
                        List<TorneVik.Common.AchievementReward> list = rewards == achievementRewards ? null : achievementRewards;
                        if (list != null)
                        {
                            a.AchievementRewards = list;
                            continue;
                        }
                        continue;
                    case 15:
                        if ((object)a == null) {
                            TorneVik.Common.Achievement instance = new TorneVik.Common.Achievement();
                            ProtoReader.NoteObject(instance, b);
                            a = instance;
                        }
                        string str4 = b.ReadString();
                        if (str4 != null)
                        {
                            a.Metadata = str4;
                            continue;
                        }
                        continue;
                    case 16:
                        if ((object)a == null) {
                            TorneVik.Common.Achievement instance = new TorneVik.Common.Achievement();
                            ProtoReader.NoteObject(instance, b);
                            a = instance;
                        }
                        DateTime? nullable3 = new DateTime?(BclHelpers.ReadDateTime(b));
                        a.StartDate = nullable3;
                        continue;
                    case 17:
                        if ((object)a == null) {
                            TorneVik.Common.Achievement instance = new TorneVik.Common.Achievement();
                            ProtoReader.NoteObject(instance, b);
                            a = instance;
                        }
                        DateTime? nullable4 = new DateTime?(BclHelpers.ReadDateTime(b));
                        a.EndDate = nullable4;
                        continue;
                    case 18:
                        if ((object)a == null) {
                            TorneVik.Common.Achievement instance = new TorneVik.Common.Achievement();
                            ProtoReader.NoteObject(instance, b);
                            a = instance;
                        }
                        int num5 = b.ReadInt32();
                        a.TimeStamp = num5;
                        continue;
                    default:
                        if ((object)a == null) {
                            TorneVik.Common.Achievement instance = new TorneVik.Common.Achievement();
                            ProtoReader.NoteObject(instance, b);
                            a = instance;
                        }
                        // Unknown field numbers are skipped according to their wire type, so
                        // streams with extra fields still decode; the instance is created first so
                        // a message holding only unknown fields still returns a non-null result.
                        b.SkipField();
                        continue;
                }
            }
            // Reached with a still null when the stream had no fields at all, such as a
            // zero-length message; an empty Achievement is returned instead of null.
            if ((object)a == null) {
                TorneVik.Common.Achievement instance = new TorneVik.Common.Achievement();
                ProtoReader.NoteObject(instance, b);
                a = instance;
            }
            return a;
        }

        /// <summary>
        /// Writes Ids as repeated field 1 with one header per element, in unpacked form: the list
        /// [4, 9] becomes the bytes 08 04 08 09. A null or empty list writes nothing, and nothing
        /// else is written.
        /// </summary>
        private static void Write(TorneVik.Common.AchievementCompleteRequest a, ProtoWriter b) {
            if ((object)a.GetType() != (object)typeof(TorneVik.Common.AchievementCompleteRequest)) {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof (TorneVik.Common.AchievementCompleteRequest), a.GetType());
            }
            List<int> ids = a.Ids;
            if (ids == null) {
            }
            else {
                List<int>.Enumerator enumerator = ids.GetEnumerator();
                try {
                    while (enumerator.MoveNext()) {
                        int current = enumerator.Current;
                        ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
                        ProtoWriter.WriteInt32(current, b);
                    }
                }
                finally {
                    enumerator.Dispose();
                }
            }
        }

        /// <summary>
        /// Accepts field 1 in either layout: unpacked, one varint per header as the writer above
        /// produces, or packed, one length-delimited block of varints, so both encodings decode
        /// into the same list.
        /// </summary>
        private static TorneVik.Common.AchievementCompleteRequest Read(TorneVik.Common.AchievementCompleteRequest a, ProtoReader b) {
            int fieldNumber;
            while ((fieldNumber = b.ReadFieldHeader()) > 0) {
                switch (fieldNumber) {
                    case 1:
                        if ((object)a == null) {
                            TorneVik.Common.AchievementCompleteRequest instance = new TorneVik.Common.AchievementCompleteRequest();
                            ProtoReader.NoteObject(instance, b);
                            a = instance;
                        }
                        List<int> ids = a.Ids;
                        List<int> list1 = ids;
                        if (ids == null)
                        {
                            ids = new List<int>();
                        }
                        // Wire type String marks the packed form; any other wire type is read as
                        // unpacked elements, one per field-1 header.
                        if (b.WireType != WireType.String)
                        {
                            int field = b.FieldNumber;
                            do
                            {
                                // As with the rewards, TryReadFieldHeader continues only while the
                                // next header is field 1 again, so a run of unpacked ids is read
                                // in one visit.
                                ids.Add(b.ReadInt32());
                            }
                            while (b.TryReadFieldHeader(field));
                        }
                        else
                        {
                            SubItemToken token = ProtoReader.StartSubItem(b);
                            // HasSubValue keeps returning true until the sub-item's length is used
                            // up; packed [4, 9] arrives as 0A 02 04 09, header, length 2, then the
                            // two varints.
                            while (ProtoReader.HasSubValue(WireType.Variant, b))
                                ids.Add(b.ReadInt32());
                            ProtoReader.EndSubItem(token, b);
                        }
                        // Same merge rule as the rewards list: values are appended to an existing
                        // Ids list, and only a newly created list is assigned back to the
                        // property.
                        List<int> list2 = list1 == ids ? null : ids;
                        if (list2 != null)
                        {
                            a.Ids = list2;
                            continue;
                        }
                        continue;
                    default:
                        if ((object)a == null) {
                            TorneVik.Common.AchievementCompleteRequest instance = new TorneVik.Common.AchievementCompleteRequest();
                            ProtoReader.NoteObject(instance, b);
                            a = instance;
                        }
                        // Skipping unknown fields keeps the request readable when the stream
                        // carries field numbers other than 1.
                        b.SkipField();
                        continue;
                }
            }
            if ((object)a == null) {
                TorneVik.Common.AchievementCompleteRequest instance = new TorneVik.Common.AchievementCompleteRequest();
                ProtoReader.NoteObject(instance, b);
                a = instance;
            }
            return a;
        }

        /// <summary>
        /// Writes an AchievementDto with the same field numbers and wire types as the Achievement
        /// writer for fields 1 to 18, plus IsShowable as field 19, so the two writers must change
        /// in step for those fields to keep matching. The Achievement reader shown here would skip
        /// field 19 through its default case.
        /// </summary>
        private static void Write(TorneVik.Common.AchievementDto a, ProtoWriter b) {
            // As for Achievement, only the exact AchievementDto type is written; a subclass throws
            // rather than being written without its extra members.
            if ((object)a.GetType() != (object)typeof(TorneVik.Common.AchievementDto)) {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof (TorneVik.Common.AchievementDto), a.GetType());
            }
            int id = a.Id;
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
            ProtoWriter.WriteInt32(id, b);
            string title = a.Title;
            if (title == null) {
            }
            else {
                ProtoWriter.WriteFieldHeader(2, WireType.String, b);
                ProtoWriter.WriteString(title, b);
            }
            string description = a.Description;
            if (description == null) {
            }
            else {
                ProtoWriter.WriteFieldHeader(3, WireType.String, b);
                ProtoWriter.WriteString(description, b);
            }
            TorneVik.Common.AchievementType type = a.Type;
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, b);
            ProtoWriter.WriteInt32((int) type, b);
            TorneVik.Common.AchievementScope scope = a.Scope;
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, b);
            ProtoWriter.WriteInt32((int) scope, b);
            TorneVik.Common.AchievementTrackingMethod trackingMethod = a.TrackingMethod;
            ProtoWriter.WriteFieldHeader(6, WireType.Variant, b);
            ProtoWriter.WriteInt32((int) trackingMethod, b);
            TorneVik.Common.AchievementIncrementMode enum1 = a.IncrementMode;
            ProtoWriter.WriteFieldHeader(7, WireType.Variant, b);
            TorneVik.Common.AchievementIncrementMode achievementIncrementMode = enum1;
            // Same strict mapping as in the Achievement writer: Increment is 0, Assign is 1, and
            // any other value throws after the field-7 header.
            if (achievementIncrementMode == TorneVik.Common.AchievementIncrementMode.Increment) {
                ProtoWriter.WriteInt32(0, b);
            }
            else if (achievementIncrementMode == TorneVik.Common.AchievementIncrementMode.Assign) {
                ProtoWriter.WriteInt32(1, b);
            }
            else {
                ProtoWriter.ThrowEnumException(b, achievementIncrementMode);
            }
            string metric = a.Metric;
            if (metric == null) {
            }
            else {
                ProtoWriter.WriteFieldHeader(8, WireType.String, b);
                ProtoWriter.WriteString(metric, b);
            }
            int metricQuantity = a.MetricQuantity;
            ProtoWriter.WriteFieldHeader(9, WireType.Variant, b);
            ProtoWriter.WriteInt32(metricQuantity, b);
            bool showProgress = a.ShowProgress;
            ProtoWriter.WriteFieldHeader(10, WireType.Variant, b);
            ProtoWriter.WriteBoolean(showProgress, b);
            int order = a.Order;
            ProtoWriter.WriteFieldHeader(11, WireType.Variant, b);
            ProtoWriter.WriteInt32(order, b);
            DateTime? dailyAchievementDate = a.DailyAchievementDate;
            if (dailyAchievementDate.HasValue) {
                DateTime dateTime = dailyAchievementDate.GetValueOrDefault();
                ProtoWriter.WriteFieldHeader(12, WireType.String, b);
                BclHelpers.WriteDateTime(dateTime, b);
            }
            int? achievementDailyAchievementSequence = a.DailyAchievementSequence;
            if (achievementDailyAchievementSequence.HasValue) {
                int valueOrDefault = achievementDailyAchievementSequence.GetValueOrDefault();
                ProtoWriter.WriteFieldHeader(13, WireType.Variant, b);
                ProtoWriter.WriteInt32(valueOrDefault, b);
            }
            // Rewards are framed exactly as in the Achievement writer, one field-14 sub-item per
            // element; null and empty both write nothing.
            List<TorneVik.Common.AchievementReward> achievementRewards = a.AchievementRewards;
            if (achievementRewards == null) {
            }
            else {
                List<TorneVik.Common.AchievementReward>.Enumerator enumerator = achievementRewards.GetEnumerator();
                try {
                    while (enumerator.MoveNext()) {
                        TorneVik.Common.AchievementReward current = enumerator.Current;
                        ProtoWriter.WriteFieldHeader(14, WireType.String, b);
                        SubItemToken token = ProtoWriter.StartSubItem(current, b);
                        Pantheon.Client.Serializers.Write(current, b);
                        ProtoWriter.EndSubItem(token, b);
                    }
                }
                finally {
                    enumerator.Dispose();
                }
            }
            string metadata = a.Metadata;
            if (metadata == null) {
            }
            else {
                ProtoWriter.WriteFieldHeader(15, WireType.String, b);
                ProtoWriter.WriteString(metadata, b);
            }
            dailyAchievementDate = a.StartDate;
            if (dailyAchievementDate.HasValue) {
                DateTime dateTime = dailyAchievementDate.GetValueOrDefault();
                ProtoWriter.WriteFieldHeader(16, WireType.String, b);
                BclHelpers.WriteDateTime(dateTime, b);
            }
            dailyAchievementDate = a.EndDate;
            if (dailyAchievementDate.HasValue) {
                DateTime dateTime = dailyAchievementDate.GetValueOrDefault();
                ProtoWriter.WriteFieldHeader(17, WireType.String, b);
                BclHelpers.WriteDateTime(dateTime, b);
            }
            int timeStamp = a.TimeStamp;
            ProtoWriter.WriteFieldHeader(18, WireType.Variant, b);
            ProtoWriter.WriteInt32(timeStamp, b);
            // IsShowable is written even when false, so field 19 is present in every DTO message
            // this method produces.
            bool showable = a.IsShowable;
            ProtoWriter.WriteFieldHeader(19, WireType.Variant, b);
            ProtoWriter.WriteBoolean(showable, b);
        }
    }
}
