/*
 * Converts recurring-challenge data objects, and the Response wrapper that carries them, to and
 * from protobuf-net's wire format through private static Write and Read overloads picked by the
 * static parameter type. Each Write first rejects derived runtime types, then emits fields in
 * ascending number order, leaving out null references but always emitting value-type fields. Each
 * Read walks field headers, creates its target lazily, registers it with NoteObject, merges into
 * any instance it was handed and skips numbers it does not know. Nested objects go between
 * StartSubItem and EndSubItem through the overload for their own type, following the chain
 * Response, RecurringChallengeResponse, RecurringChallengeDto, then featured item and milestones,
 * so the field numbers used by a Write and its Read must stay in step.
 */
namespace Pantheon.Client
{
    using System;
    using System.Collections.Generic;
    using ProtoBuf;
    using ProtoBuf.Meta;

    /// This exists to compile serializers AOT that can be loaded at runtime
    public sealed partial class Serializers : TypeModel
    {
        /// <summary>
        /// Fills a RecurringChallengeDto from the reader's current message or sub-item. If obj is
        /// non-null the stream is merged into it, so any field absent from the stream keeps its old
        /// value. If obj is null, a new instance is created on the first header, or after the loop
        /// when there are no headers, so the result is never null.
        /// </summary>
        private static TorneVik.Common.RecurringChallenges.RecurringChallengeDto Read(TorneVik.Common.RecurringChallenges.RecurringChallengeDto obj, ProtoReader reader)
        {
            int fieldNumber;
            // ReadFieldHeader returns 0 at the end of the stream or at the end of the sub-item
            // bounded by the caller's StartSubItem, which ends the loop; fields may arrive in any
            // order.
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        // Each case creates and registers the object before touching it, because
                        // the first header seen may belong to any field; NoteObject records the
                        // new instance with the reader before its fields are filled.
                        if (obj == null) ProtoReader.NoteObject(obj = new TorneVik.Common.RecurringChallenges.RecurringChallengeDto(), reader);
                        var tmpItem1 = (Int32)reader.ReadInt32();
                        obj.Id = tmpItem1;
                        continue;
                    case 2:
                        if (obj == null) ProtoReader.NoteObject(obj = new TorneVik.Common.RecurringChallenges.RecurringChallengeDto(), reader);
                        // Dates are read through BclHelpers, which matches the
                        // BclHelpers.WriteDateTime encoding used on the write side in this class.
                        var tmpItem2 = (DateTime)BclHelpers.ReadDateTime(reader);
                        obj.PeriodStartDate = tmpItem2;
                        continue;
                    case 3:
                        if (obj == null) ProtoReader.NoteObject(obj = new TorneVik.Common.RecurringChallenges.RecurringChallengeDto(), reader);
                        var tmpItem3 = (DateTime)BclHelpers.ReadDateTime(reader);
                        obj.PeriodEndDate = tmpItem3;
                        continue;
                    case 4:
                        if (obj == null) ProtoReader.NoteObject(obj = new TorneVik.Common.RecurringChallenges.RecurringChallengeDto(), reader);
                        // When field 4 is present, WarningDate always ends up holding a value; it
                        // can only stay empty if the field is absent and the property was already
                        // empty.
                        var tmpItem4 = (Nullable<DateTime>)new Nullable<DateTime>(BclHelpers.ReadDateTime(reader));
                        obj.WarningDate = tmpItem4;
                        continue;
                    case 5:
                        if (obj == null) ProtoReader.NoteObject(obj = new TorneVik.Common.RecurringChallenges.RecurringChallengeDto(), reader);
                        var tmpItem5 = (Int32)reader.ReadInt32();
                        obj.CurrentScore = tmpItem5;
                        continue;
                    case 6:
                        if (obj == null) ProtoReader.NoteObject(obj = new TorneVik.Common.RecurringChallenges.RecurringChallengeDto(), reader);
                        var tmpItem6 = (Int32)reader.ReadInt32();
                        obj.Goal = tmpItem6;
                        continue;
                    case 7:
                        if (obj == null) ProtoReader.NoteObject(obj = new TorneVik.Common.RecurringChallenges.RecurringChallengeDto(), reader);
                        var oldVal7 = obj.FeaturedItem;
                        SubItemToken token7 = ProtoReader.StartSubItem(reader);
                        // The current FeaturedItem is passed in so the nested Read merges into the
                        // existing instance rather than replacing it; StartSubItem limits that
                        // Read to the sub-message's length, and EndSubItem restores the outer
                        // bounds so the loop continues with this message's next field.
                        var tmpVal7 = Read(oldVal7, reader);
                        ProtoReader.EndSubItem(token7, reader);
                        var newVal7 = tmpVal7;
                        // Assigns only a non-null result, so a null from the nested Read leaves
                        // the current FeaturedItem in place.
                        if (newVal7 != null)
                            obj.FeaturedItem = newVal7;
                        continue;
                    case 8:
                        if (obj == null) ProtoReader.NoteObject(obj = new TorneVik.Common.RecurringChallenges.RecurringChallengeDto(), reader);
                        // The original list reference is kept in tmpItem8B so the code can later
                        // tell whether it reused the caller's list or had to create one.
                        List<TorneVik.Common.RecurringChallenges.RecurringChallengeMilestoneDto> tmpItem8A = obj.Milestones;
                        List<TorneVik.Common.RecurringChallenges.RecurringChallengeMilestoneDto> tmpItem8B = tmpItem8A;
                        if (tmpItem8A == null)
                            tmpItem8A = new List<TorneVik.Common.RecurringChallenges.RecurringChallengeMilestoneDto>();
                        // Remembers field number 8 so the do-while below can consume a run of
                        // back-to-back milestone entries without going back through the switch.
                        var fieldNum8 = reader.FieldNumber;
                        do
                        {
                            List<TorneVik.Common.RecurringChallenges.RecurringChallengeMilestoneDto> tmpItem8C = tmpItem8A;
                            SubItemToken token8 = ProtoReader.StartSubItem(reader);
                            // Each milestone is read with null, so every entry becomes a new
                            // instance appended to the list; existing entries are never merged
                            // into.
                            TorneVik.Common.RecurringChallenges.RecurringChallengeMilestoneDto tmpItem8D = Read((TorneVik.Common.RecurringChallenges.RecurringChallengeMilestoneDto)null, reader);
                            ProtoReader.EndSubItem(token8, reader);
                            tmpItem8C.Add(tmpItem8D);
                        } while (reader.TryReadFieldHeader(fieldNum8));
                        // When the existing list was reused, the items were appended in place and
                        // the property is not reassigned; only a newly created list is stored.
                        // Example: a DTO already holding 2 milestones, read against a stream with
                        // 3 milestone entries, ends with 5 items in the same list object. A later,
                        // separate run of field 8 re-enters this case and appends to the now
                        // non-null list.
                        tmpItem8B = ReferenceEquals(tmpItem8B, tmpItem8A) ? null : tmpItem8A;
                        if (tmpItem8B != null)
                            obj.Milestones = tmpItem8B;
                        continue;
                    case 9:
                        if (obj == null) ProtoReader.NoteObject(obj = new TorneVik.Common.RecurringChallenges.RecurringChallengeDto(), reader);
                        var tmpVal9 = reader.ReadString();
                        // The string is assigned only when non-null, so a null result leaves the
                        // previous GoalTitle; the same holds for GoalMessage below.
                        if (tmpVal9 != null)
                            obj.GoalTitle = tmpVal9;
                        continue;
                    case 10:
                        if (obj == null) ProtoReader.NoteObject(obj = new TorneVik.Common.RecurringChallenges.RecurringChallengeDto(), reader);
                        var tmpVal10 = reader.ReadString();
                        if (tmpVal10 != null)
                            obj.GoalMessage = tmpVal10;
                        continue;
                    default:
                        if (obj == null) ProtoReader.NoteObject(obj = new TorneVik.Common.RecurringChallenges.RecurringChallengeDto(), reader);
                        // Unknown field numbers are skipped rather than rejected, so a message
                        // carrying extra fields still reads; the object is still created first, so
                        // a message of only unknown fields yields an empty instance.
                        reader.SkipField();
                        continue;
                }
            }
            // Covers an empty message or sub-item, where the loop body never ran.
            if (obj == null) ProtoReader.NoteObject(obj = new TorneVik.Common.RecurringChallenges.RecurringChallengeDto(), reader);
            return obj;
        }
        /// <summary>
        /// Writes a featured item as field 1 (CommodityKey, length-delimited) and field 2
        /// (Quantity, varint).
        /// </summary>
        private static void Write(TorneVik.Common.RecurringChallenges.RecurringChallengeFeaturedItemDto obj, ProtoWriter writer)
        {
            // Rejects objects whose runtime type derives from the declared type, since this writer
            // only knows the declared type's fields and a subclass's extra data would be lost.
            if (obj.GetType() != typeof(TorneVik.Common.RecurringChallenges.RecurringChallengeFeaturedItemDto))
            {
                ThrowUnexpectedSubtype(typeof(TorneVik.Common.RecurringChallenges.RecurringChallengeFeaturedItemDto), obj.GetType());
            }
            var tmpVal1 = obj.CommodityKey;
            // A null CommodityKey writes nothing at all, so the reader leaves the property
            // untouched rather than setting it to null.
            if (tmpVal1 == null) { }
            else
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                ProtoWriter.WriteString(tmpVal1, writer);
            }
            var tmpVal2 = obj.Quantity;
            // Quantity is written even when it is 0; for example Quantity 0 produces the tag byte
            // 0x10, from field 2 shifted left three bits with varint wire type 0, followed by the
            // byte 0x00.
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt32(tmpVal2, writer);
        }
        /// <summary>
        /// Reads field 1 into CommodityKey and field 2 into Quantity, merging into obj when one is
        /// supplied and skipping any other field number.
        /// </summary>
        private static TorneVik.Common.RecurringChallenges.RecurringChallengeFeaturedItemDto Read(TorneVik.Common.RecurringChallenges.RecurringChallengeFeaturedItemDto obj, ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        if (obj == null) ProtoReader.NoteObject(obj = new TorneVik.Common.RecurringChallenges.RecurringChallengeFeaturedItemDto(), reader);
                        var tmpVal1 = reader.ReadString();
                        // A null string does not overwrite an existing CommodityKey.
                        if (tmpVal1 != null)
                            obj.CommodityKey = tmpVal1;
                        continue;
                    case 2:
                        if (obj == null) ProtoReader.NoteObject(obj = new TorneVik.Common.RecurringChallenges.RecurringChallengeFeaturedItemDto(), reader);
                        var tmpItem2 = (Int32)reader.ReadInt32();
                        obj.Quantity = tmpItem2;
                        continue;
                    default:
                        if (obj == null) ProtoReader.NoteObject(obj = new TorneVik.Common.RecurringChallenges.RecurringChallengeFeaturedItemDto(), reader);
                        reader.SkipField();
                        continue;
                }
            }
            if (obj == null) ProtoReader.NoteObject(obj = new TorneVik.Common.RecurringChallenges.RecurringChallengeFeaturedItemDto(), reader);
            return obj;
        }
        /// <summary>
        /// Writes a milestone: Score always as field 1, then PrizeBoxTypeId and PrizeBoxId as
        /// fields 2 and 3 only when non-null.
        /// </summary>
        private static void Write(TorneVik.Common.RecurringChallenges.RecurringChallengeMilestoneDto obj, ProtoWriter writer)
        {
            if (obj.GetType() != typeof(TorneVik.Common.RecurringChallenges.RecurringChallengeMilestoneDto))
            {
                ThrowUnexpectedSubtype(typeof(TorneVik.Common.RecurringChallenges.RecurringChallengeMilestoneDto), obj.GetType());
            }
            var tmpVal1 = obj.Score;
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            // A negative Score still uses WriteInt32 with varint wire type, which by the protobuf
            // int32 rule takes ten bytes after the tag.
            ProtoWriter.WriteInt32(tmpVal1, writer);
            var tmpVal2 = obj.PrizeBoxTypeId;
            if (tmpVal2 == null) { }
            else
            {
                ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                ProtoWriter.WriteString(tmpVal2, writer);
            }
            var tmpVal3 = obj.PrizeBoxId;
            if (tmpVal3 == null) { }
            else
            {
                ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
                ProtoWriter.WriteString(tmpVal3, writer);
            }
        }
        /// <summary>
        /// Reads a milestone, filling Score from field 1 and the two prize box strings from fields
        /// 2 and 3. It is called with null from the DTO's milestone loop, so there it always builds
        /// a fresh instance.
        /// </summary>
        private static TorneVik.Common.RecurringChallenges.RecurringChallengeMilestoneDto Read(TorneVik.Common.RecurringChallenges.RecurringChallengeMilestoneDto obj, ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        if (obj == null) ProtoReader.NoteObject(obj = new TorneVik.Common.RecurringChallenges.RecurringChallengeMilestoneDto(), reader);
                        var tmpItem1 = (Int32)reader.ReadInt32();
                        obj.Score = tmpItem1;
                        continue;
                    case 2:
                        if (obj == null) ProtoReader.NoteObject(obj = new TorneVik.Common.RecurringChallenges.RecurringChallengeMilestoneDto(), reader);
                        var tmpVal2 = reader.ReadString();
                        if (tmpVal2 != null)
                            obj.PrizeBoxTypeId = tmpVal2;
                        continue;
                    case 3:
                        if (obj == null) ProtoReader.NoteObject(obj = new TorneVik.Common.RecurringChallenges.RecurringChallengeMilestoneDto(), reader);
                        var tmpVal3 = reader.ReadString();
                        if (tmpVal3 != null)
                            obj.PrizeBoxId = tmpVal3;
                        continue;
                    default:
                        if (obj == null) ProtoReader.NoteObject(obj = new TorneVik.Common.RecurringChallenges.RecurringChallengeMilestoneDto(), reader);
                        reader.SkipField();
                        continue;
                }
            }
            if (obj == null) ProtoReader.NoteObject(obj = new TorneVik.Common.RecurringChallenges.RecurringChallengeMilestoneDto(), reader);
            return obj;
        }
        /// <summary>
        /// Writes both progress values unconditionally as varints; for example OldProgress 3 and
        /// NewProgress 5 produce the bytes 08 03 10 05.
        /// </summary>
        private static void Write(TorneVik.Common.RecurringChallenges.RecurringChallengeProgressEvent obj, ProtoWriter writer)
        {
            if (obj.GetType() != typeof(TorneVik.Common.RecurringChallenges.RecurringChallengeProgressEvent))
            {
                ThrowUnexpectedSubtype(typeof(TorneVik.Common.RecurringChallenges.RecurringChallengeProgressEvent), obj.GetType());
            }
            var tmpVal1 = obj.OldProgress;
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(tmpVal1, writer);
            var tmpVal2 = obj.NewProgress;
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt32(tmpVal2, writer);
        }
        /// <summary>
        /// Reads OldProgress from field 1 and NewProgress from field 2; a message holding only one
        /// of them leaves the other at its previous value, or at the new instance's default.
        /// </summary>
        private static TorneVik.Common.RecurringChallenges.RecurringChallengeProgressEvent Read(TorneVik.Common.RecurringChallenges.RecurringChallengeProgressEvent obj, ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        if (obj == null) ProtoReader.NoteObject(obj = new TorneVik.Common.RecurringChallenges.RecurringChallengeProgressEvent(), reader);
                        var tmpItem1 = (Int32)reader.ReadInt32();
                        obj.OldProgress = tmpItem1;
                        continue;
                    case 2:
                        if (obj == null) ProtoReader.NoteObject(obj = new TorneVik.Common.RecurringChallenges.RecurringChallengeProgressEvent(), reader);
                        var tmpItem2 = (Int32)reader.ReadInt32();
                        obj.NewProgress = tmpItem2;
                        continue;
                    default:
                        if (obj == null) ProtoReader.NoteObject(obj = new TorneVik.Common.RecurringChallenges.RecurringChallengeProgressEvent(), reader);
                        reader.SkipField();
                        continue;
                }
            }
            if (obj == null) ProtoReader.NoteObject(obj = new TorneVik.Common.RecurringChallenges.RecurringChallengeProgressEvent(), reader);
            return obj;
        }
        /// <summary>
        /// Writes the challenge as nested field 1 when present, then CurrentTime as field 2.
        /// </summary>
        private static void Write(TorneVik.Common.RecurringChallenges.RecurringChallengeResponse obj, ProtoWriter writer)
        {
            if (obj.GetType() != typeof(TorneVik.Common.RecurringChallenges.RecurringChallengeResponse))
            {
                ThrowUnexpectedSubtype(typeof(TorneVik.Common.RecurringChallenges.RecurringChallengeResponse), obj.GetType());
            }
            var tmpVal1 = obj.Challenge;
            if (tmpVal1 == null) { }
            else
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                // StartSubItem and EndSubItem wrap the nested Write so the challenge is emitted as
                // a length-delimited sub-message; the Write overload is picked by the static type
                // of Challenge.
                SubItemToken token1 = ProtoWriter.StartSubItem(tmpVal1, writer);
                Write(tmpVal1, writer);
                ProtoWriter.EndSubItem(token1, writer);
            }
            var tmpVal2 = obj.CurrentTime;
            // CurrentTime is a value type, so it is always written, and BclHelpers encodes it
            // under a length-delimited header.
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            BclHelpers.WriteDateTime(tmpVal2, writer);
        }
        /// <summary>
        /// Reads a RecurringChallengeResponse: field 1 goes through the RecurringChallengeDto Read
        /// overload as a sub-item, and field 2 becomes CurrentTime.
        /// </summary>
        private static TorneVik.Common.RecurringChallenges.RecurringChallengeResponse Read(TorneVik.Common.RecurringChallenges.RecurringChallengeResponse obj, ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        if (obj == null) ProtoReader.NoteObject(obj = new TorneVik.Common.RecurringChallenges.RecurringChallengeResponse(), reader);
                        var oldVal1 = obj.Challenge;
                        SubItemToken token1 = ProtoReader.StartSubItem(reader);
                        // Passing the current Challenge lets a repeated field 1 merge into the
                        // same DTO instead of replacing it.
                        var tmpVal1 = Read(oldVal1, reader);
                        ProtoReader.EndSubItem(token1, reader);
                        var newVal1 = tmpVal1;
                        if (newVal1 != null)
                            obj.Challenge = newVal1;
                        continue;
                    case 2:
                        if (obj == null) ProtoReader.NoteObject(obj = new TorneVik.Common.RecurringChallenges.RecurringChallengeResponse(), reader);
                        var tmpItem2 = (DateTime)BclHelpers.ReadDateTime(reader);
                        obj.CurrentTime = tmpItem2;
                        continue;
                    default:
                        if (obj == null) ProtoReader.NoteObject(obj = new TorneVik.Common.RecurringChallenges.RecurringChallengeResponse(), reader);
                        reader.SkipField();
                        continue;
                }
            }
            if (obj == null) ProtoReader.NoteObject(obj = new TorneVik.Common.RecurringChallenges.RecurringChallengeResponse(), reader);
            return obj;
        }
        /// <summary>
        /// Writes the generic Response wrapper: the base class's Error, IsSuccess and Trace as
        /// fields 1 to 3, then the payload Data as field 101.
        /// </summary>
        private static void Write(TorneVik.Common.Response<TorneVik.Common.RecurringChallenges.RecurringChallengeResponse> obj, ProtoWriter writer)
        {
            if (obj.GetType() != typeof(TorneVik.Common.Response<TorneVik.Common.RecurringChallenges.RecurringChallengeResponse>))
            {
                ThrowUnexpectedSubtype(typeof(TorneVik.Common.Response<TorneVik.Common.RecurringChallenges.RecurringChallengeResponse>), obj.GetType());
            }
            // The base members are reached through a cast to the non-generic Response, and Read
            // uses the same cast, so both sides work on the base class's properties.
            var tmpVal1 = ((TorneVik.Common.Response)obj).Error;
            if (tmpVal1 == null) { }
            else
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                SubItemToken token1 = ProtoWriter.StartSubItem(tmpVal1, writer);
                // The Error object is written through the Write overload for its own type, nested
                // as a sub-message.
                Write(tmpVal1, writer);
                ProtoWriter.EndSubItem(token1, writer);
            }
            var tmpVal2 = ((TorneVik.Common.Response)obj).IsSuccess;
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            // IsSuccess is always written, so a false value also appears on the wire as field 2
            // with value 0.
            ProtoWriter.WriteBoolean(tmpVal2, writer);
            var tmpVal3 = ((TorneVik.Common.Response)obj).Trace;
            if (tmpVal3 == null) { }
            else
            {
                ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
                ProtoWriter.WriteString(tmpVal3, writer);
            }
            var tmpVal4 = obj.Data;
            if (tmpVal4 == null) { }
            else
            {
                // Data goes under field number 101, apart from the base fields 1 to 3; Read must
                // match on the same number or the payload is skipped as unknown.
                ProtoWriter.WriteFieldHeader(101, WireType.String, writer);
                SubItemToken token4 = ProtoWriter.StartSubItem(tmpVal4, writer);
                Write(tmpVal4, writer);
                ProtoWriter.EndSubItem(token4, writer);
            }
        }
        /// <summary>
        /// Reads the Response wrapper, routing fields 1 to 3 to the base class members and field
        /// 101 to Data; other numbers are skipped.
        /// </summary>
        private static TorneVik.Common.Response<TorneVik.Common.RecurringChallenges.RecurringChallengeResponse> Read(TorneVik.Common.Response<TorneVik.Common.RecurringChallenges.RecurringChallengeResponse> obj, ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        if (obj == null) ProtoReader.NoteObject(obj = new TorneVik.Common.Response<TorneVik.Common.RecurringChallenges.RecurringChallengeResponse>(), reader);
                        var oldVal1 = ((TorneVik.Common.Response)obj).Error;
                        SubItemToken token1 = ProtoReader.StartSubItem(reader);
                        // Error is merged into any existing instance through the matching Read
                        // overload, bounded by the sub-item token.
                        var tmpVal1 = Read(oldVal1, reader);
                        ProtoReader.EndSubItem(token1, reader);
                        var newVal1 = tmpVal1;
                        if (newVal1 != null)
                            ((TorneVik.Common.Response)obj).Error = newVal1;
                        continue;
                    case 2:
                        if (obj == null) ProtoReader.NoteObject(obj = new TorneVik.Common.Response<TorneVik.Common.RecurringChallenges.RecurringChallengeResponse>(), reader);
                        // IsSuccess comes from a varint as a bool; when field 2 is absent the
                        // property keeps its previous or default value.
                        var tmpItem2 = (bool)reader.ReadBoolean();
                        ((TorneVik.Common.Response)obj).IsSuccess = tmpItem2;
                        continue;
                    case 3:
                        if (obj == null) ProtoReader.NoteObject(obj = new TorneVik.Common.Response<TorneVik.Common.RecurringChallenges.RecurringChallengeResponse>(), reader);
                        var tmpVal3 = reader.ReadString();
                        if (tmpVal3 != null)
                            ((TorneVik.Common.Response)obj).Trace = tmpVal3;
                        continue;
                    // The payload is read through the RecurringChallengeResponse overload, merging
                    // into any Data already present.
                    case 101:
                        if (obj == null) ProtoReader.NoteObject(obj = new TorneVik.Common.Response<TorneVik.Common.RecurringChallenges.RecurringChallengeResponse>(), reader);
                        var oldVal4 = obj.Data;
                        SubItemToken token4 = ProtoReader.StartSubItem(reader);
                        var tmpVal4 = Read(oldVal4, reader);
                        ProtoReader.EndSubItem(token4, reader);
                        var newVal4 = tmpVal4;
                        if (newVal4 != null)
                            obj.Data = newVal4;
                        continue;
                    default:
                        if (obj == null) ProtoReader.NoteObject(obj = new TorneVik.Common.Response<TorneVik.Common.RecurringChallenges.RecurringChallengeResponse>(), reader);
                        reader.SkipField();
                        continue;
                }
            }
            if (obj == null) ProtoReader.NoteObject(obj = new TorneVik.Common.Response<TorneVik.Common.RecurringChallenges.RecurringChallengeResponse>(), reader);
            return obj;
        }
        /// <summary>
        /// Writes a claimed reward: the prize box as nested field 1 when non-null, followed by four
        /// int values as fields 2 to 5.
        /// </summary>
        private static void Write(TorneVik.Common.RecurringChallenges.RecurringChallengeRewardClaimed obj, ProtoWriter writer)
        {
            if (obj.GetType() != typeof(TorneVik.Common.RecurringChallenges.RecurringChallengeRewardClaimed))
            {
                ThrowUnexpectedSubtype(typeof(TorneVik.Common.RecurringChallenges.RecurringChallengeRewardClaimed), obj.GetType());
            }
            var tmpVal1 = obj.PrizeBox;
            if (tmpVal1 == null) { }
            else
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                SubItemToken token1 = ProtoWriter.StartSubItem(tmpVal1, writer);
                Write(tmpVal1, writer);
                ProtoWriter.EndSubItem(token1, writer);
            }
            // RecurringChallengeId, MilestoneScore, UserScore and LastUserScore are always
            // written, even when 0, each as a varint.
            var tmpVal2 = obj.RecurringChallengeId;
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt32(tmpVal2, writer);
            var tmpVal3 = obj.MilestoneScore;
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteInt32(tmpVal3, writer);
            var tmpVal4 = obj.UserScore;
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
            ProtoWriter.WriteInt32(tmpVal4, writer);
            var tmpVal5 = obj.LastUserScore;
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
            ProtoWriter.WriteInt32(tmpVal5, writer);
        }
        /// <summary>
        /// Reads a claimed reward, merging the nested prize box through its own Read overload and
        /// filling the four int fields from numbers 2 to 5.
        /// </summary>
        private static TorneVik.Common.RecurringChallenges.RecurringChallengeRewardClaimed Read(TorneVik.Common.RecurringChallenges.RecurringChallengeRewardClaimed obj, ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        if (obj == null) ProtoReader.NoteObject(obj = new TorneVik.Common.RecurringChallenges.RecurringChallengeRewardClaimed(), reader);
                        var oldVal1 = obj.PrizeBox;
                        SubItemToken token1 = ProtoReader.StartSubItem(reader);
                        var tmpVal1 = Read(oldVal1, reader);
                        ProtoReader.EndSubItem(token1, reader);
                        var newVal1 = tmpVal1;
                        // A null result from the nested Read leaves any existing PrizeBox
                        // unchanged.
                        if (newVal1 != null)
                            obj.PrizeBox = newVal1;
                        continue;
                    case 2:
                        if (obj == null) ProtoReader.NoteObject(obj = new TorneVik.Common.RecurringChallenges.RecurringChallengeRewardClaimed(), reader);
                        var tmpItem2 = (Int32)reader.ReadInt32();
                        obj.RecurringChallengeId = tmpItem2;
                        continue;
                    case 3:
                        if (obj == null) ProtoReader.NoteObject(obj = new TorneVik.Common.RecurringChallenges.RecurringChallengeRewardClaimed(), reader);
                        var tmpItem3 = (Int32)reader.ReadInt32();
                        obj.MilestoneScore = tmpItem3;
                        continue;
                    case 4:
                        if (obj == null) ProtoReader.NoteObject(obj = new TorneVik.Common.RecurringChallenges.RecurringChallengeRewardClaimed(), reader);
                        var tmpItem4 = (Int32)reader.ReadInt32();
                        obj.UserScore = tmpItem4;
                        continue;
                    case 5:
                        if (obj == null) ProtoReader.NoteObject(obj = new TorneVik.Common.RecurringChallenges.RecurringChallengeRewardClaimed(), reader);
                        var tmpItem5 = (Int32)reader.ReadInt32();
                        obj.LastUserScore = tmpItem5;
                        continue;
                    default:
                        if (obj == null) ProtoReader.NoteObject(obj = new TorneVik.Common.RecurringChallenges.RecurringChallengeRewardClaimed(), reader);
                        // Unknown numbers are skipped here as in every other Read, so extra fields
                        // in the stream do not stop the read.
                        reader.SkipField();
                        continue;
                }
            }
            // An empty sub-message still yields a new RewardClaimed with its default values.
            if (obj == null) ProtoReader.NoteObject(obj = new TorneVik.Common.RecurringChallenges.RecurringChallengeRewardClaimed(), reader);
            return obj;
        }
    }
}
