/*
 * Serializes the tree-climb data types with protobuf-net, as part of the partial Serializers type
 * model: TreeClimbDto, TreeClimbFixedRewardDto and TreeClimbRewardResponse each get a Write/Read
 * pair, and Response<TreeClimbRewardResponse> gets a Write. Each Write emits its fields in
 * ascending field-number order, leaves out null references, and nests child objects as
 * length-delimited sub-messages opened and closed with StartSubItem/EndSubItem tokens. Nested
 * objects and list items go to the matching Write or Read overload for their type, so the
 * overloads call each other down the object graph. Each Read loops over field headers in whatever
 * order they arrive, creates its target only when needed, merges into an instance passed in, and
 * skips numbers it does not know. Field numbers and wire types in a Write must match those in its
 * Read, or data written by one will be misread or skipped by the other.
 */
using System;
using System.Collections.Generic;
using ProtoBuf.Meta;
using ProtoBuf;

namespace Pantheon.Client {
    public sealed partial class Serializers : TypeModel {
    /// <summary>
    /// Writes a TreeClimbDto as nineteen numbered fields; reference-typed fields and null nullable
    /// dates are left out, while every int, bool, DateTime and enum field is always written, even
    /// when it is zero or false.
    /// </summary>
    private static void Write(global::TorneVik.Common.TreeClimb.TreeClimbDto obj, ProtoWriter writer)
    {
        {
            // The exact-type comparison means a subclass of TreeClimbDto is not written through
            // this overload; ThrowUnexpectedSubtype receives the expected and actual types instead
            // of the fields being written.
            if(obj.GetType() != typeof(global::TorneVik.Common.TreeClimb.TreeClimbDto)) 
            {
                ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.TreeClimb.TreeClimbDto), obj.GetType());
            }
            string key = obj.Key;
            // A null Key writes nothing, so on read the property keeps whatever value the new or
            // merged instance already had.
            if(key != null) { ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer); ProtoBuf.ProtoWriter.WriteString(key, writer); }
            System.DateTime startDate = obj.StartDate;
            // The header uses the length-delimited String wire type because
            // BclHelpers.WriteDateTime encodes a DateTime as a small nested message, not as a
            // single varint; ReadDateTime in Read expects the same layout.
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer); ProtoBuf.BclHelpers.WriteDateTime(startDate, writer);
            System.DateTime endDate = obj.EndDate;
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer); ProtoBuf.BclHelpers.WriteDateTime(endDate, writer);
            // One nullable local is reused for fields 4, 5 and 6; each date is written only when
            // it has a value, so a missing field on read means the property was null.
            global::System.DateTime? nullableDate = obj.WarningDate;
            if(nullableDate != null) 
            {
                System.DateTime warningDate = (System.DateTime)nullableDate;
                ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer); ProtoBuf.BclHelpers.WriteDateTime(warningDate, writer);
            }
            nullableDate = obj.GracePeriodEndDate;
            if(nullableDate != null) 
            {
                System.DateTime gracePeriodEndDate = (System.DateTime)nullableDate;
                ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, writer); ProtoBuf.BclHelpers.WriteDateTime(gracePeriodEndDate, writer);
            }
            nullableDate = obj.NextEntryDate;
            if(nullableDate != null) 
            {
                System.DateTime nextEntryDate = (System.DateTime)nullableDate;
                ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, writer); ProtoBuf.BclHelpers.WriteDateTime(nextEntryDate, writer);
            }
            TorneVik.Common.LineItemAdjustmentDto entryCost = obj.EntryCost;
            // EntryCost becomes field 7 only when set; it is nested as a sub-message whose length
            // is fixed up when the token is closed.
            if(entryCost != null) 
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.String, writer);
                // The token from StartSubItem must go back to EndSubItem on the same writer, and
                // calls must nest in strict order, which is why each child write sits between the
                // pair.
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(entryCost, writer);
                {
                    Write(entryCost, writer);
                }
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
            int currentScore = obj.CurrentScore;
            // Scores, goal and counters use Variant encoding through WriteInt32; a negative int
            // takes ten bytes on the wire, while small positive values like 5 take one.
            ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, writer); ProtoBuf.ProtoWriter.WriteInt32(currentScore, writer);
            int acknowledgedScore = obj.AcknowledgedScore;
            ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Variant, writer); ProtoBuf.ProtoWriter.WriteInt32(acknowledgedScore, writer);
            int goal = obj.Goal;
            ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.Variant, writer); ProtoBuf.ProtoWriter.WriteInt32(goal, writer);
            List<TorneVik.Common.LineItemAdjustmentDto> completionRewards = obj.CompletionRewards;
            // Each list element is written as its own field-11 record rather than a single packed
            // block, so a list of three rewards produces three field headers in a row; a null or
            // empty list writes nothing, and Read cannot tell the two apart.
            if(completionRewards != null)
            {
                foreach(TorneVik.Common.LineItemAdjustmentDto item in ((List<TorneVik.Common.LineItemAdjustmentDto>)completionRewards))
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.String, writer);
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(item, writer);
                    {
                        Write(item, writer);
                    }
                    ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                }
            }
            bool complete = obj.Complete;
            // The bool is written as a varint of 0 or 1 through WriteBoolean, matching ReadBoolean
            // in Read.
            ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.Variant, writer); ProtoBuf.ProtoWriter.WriteBoolean(complete, writer);
            List<TorneVik.Common.TreeClimb.TreeClimbFixedRewardDto> fixedRewards = obj.FixedRewards;
            // Fixed and timed reward lists follow the same repeated-record pattern as
            // CompletionRewards, under field numbers 13 and 14 and using the overloads for their
            // own item types.
            if(fixedRewards != null)
            {
                foreach(TorneVik.Common.TreeClimb.TreeClimbFixedRewardDto item in ((List<TorneVik.Common.TreeClimb.TreeClimbFixedRewardDto>)fixedRewards))
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(13, global::ProtoBuf.WireType.String, writer);
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(item, writer);
                    {
                        Write(item, writer);
                    }
                    ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                }
            }
            List<TorneVik.Common.TreeClimb.TreeClimbTimedRewardDto> timedRewards = obj.TimedRewards;
            if(timedRewards != null)
            {
                foreach(TorneVik.Common.TreeClimb.TreeClimbTimedRewardDto item in ((List<TorneVik.Common.TreeClimb.TreeClimbTimedRewardDto>)timedRewards))
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(14, global::ProtoBuf.WireType.String, writer);
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(item, writer);
                    {
                        Write(item, writer);
                    }
                    ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                }
            }
            string name = obj.Name;
            // Name is field 15 even though it comes after the lists; field order on the wire only
            // needs to be ascending here for tidiness, since Read accepts fields in any order.
            if(name != null) { ProtoBuf.ProtoWriter.WriteFieldHeader(15, global::ProtoBuf.WireType.String, writer); ProtoBuf.ProtoWriter.WriteString(name, writer); }
            int lossThreshold = obj.LossThreshold;
            ProtoBuf.ProtoWriter.WriteFieldHeader(16, global::ProtoBuf.WireType.Variant, writer); ProtoBuf.ProtoWriter.WriteInt32(lossThreshold, writer);
            TorneVik.Common.Modules.TreeClimb.LossConsequenceType lossConsequence = obj.LossConsequence;
            // The enum goes out as its underlying int value, so renumbering LossConsequenceType
            // members changes what old data means when read back.
            ProtoBuf.ProtoWriter.WriteFieldHeader(17, global::ProtoBuf.WireType.Variant, writer); ProtoBuf.ProtoWriter.WriteInt32((int)lossConsequence, writer);
            int losses = obj.Losses;
            ProtoBuf.ProtoWriter.WriteFieldHeader(18, global::ProtoBuf.WireType.Variant, writer); ProtoBuf.ProtoWriter.WriteInt32(losses, writer);
            int winStreak = obj.WinStreak;
            ProtoBuf.ProtoWriter.WriteFieldHeader(19, global::ProtoBuf.WireType.Variant, writer); ProtoBuf.ProtoWriter.WriteInt32(winStreak, writer);
        }
    }
    /// <summary>
    /// Reads a TreeClimbDto from the current message or sub-message, filling obj in place when one
    /// is supplied and otherwise creating it; the result is never null, even for a message with no
    /// fields.
    /// </summary>
    private static global::TorneVik.Common.TreeClimb.TreeClimbDto Read(global::TorneVik.Common.TreeClimb.TreeClimbDto obj, ProtoReader reader)
    {
        {
            int field;
            // ReadFieldHeader returns zero at the end of the current sub-message or stream, which
            // ends the loop; each known field number is handled by one if-block that finishes with
            // continue.
            while((field = reader.ReadFieldHeader()) > 0)
            {
            if(field == 1)
            {
                // The target is created lazily in every branch, so an instance passed in by the
                // caller is merged into rather than replaced, and new instances appear only when
                // there is data or at the end.
                if(((global::TorneVik.Common.TreeClimb.TreeClimbDto)obj) == null)
                {
                    global::TorneVik.Common.TreeClimb.TreeClimbDto created = new global::TorneVik.Common.TreeClimb.TreeClimbDto();
                    // NoteObject records the new instance with the reader before any of its fields
                    // are read, so the reader's object tracking sees it from the start.
                    global::ProtoBuf.ProtoReader.NoteObject(((global::TorneVik.Common.TreeClimb.TreeClimbDto)created), reader);
                    obj = created;
                }
                string key = reader.ReadString();
                // Only a non-null string overwrites Key, so an existing value on a merged instance
                // is not cleared by this branch.
                if(key != null)
                {
                    ((global::TorneVik.Common.TreeClimb.TreeClimbDto)obj).Key = key;
                }
                continue;
            }


            if(field == 2)
            {
                if(((global::TorneVik.Common.TreeClimb.TreeClimbDto)obj) == null)
                {
                    global::TorneVik.Common.TreeClimb.TreeClimbDto created = new global::TorneVik.Common.TreeClimb.TreeClimbDto();
                    global::ProtoBuf.ProtoReader.NoteObject(((global::TorneVik.Common.TreeClimb.TreeClimbDto)created), reader);
                    obj = created;
                }
                System.DateTime startDate = ProtoBuf.BclHelpers.ReadDateTime(reader);
                ((global::TorneVik.Common.TreeClimb.TreeClimbDto)obj).StartDate = startDate;
                continue;
            }


            if(field == 3)
            {
                if(((global::TorneVik.Common.TreeClimb.TreeClimbDto)obj) == null)
                {
                    global::TorneVik.Common.TreeClimb.TreeClimbDto created = new global::TorneVik.Common.TreeClimb.TreeClimbDto();
                    global::ProtoBuf.ProtoReader.NoteObject(((global::TorneVik.Common.TreeClimb.TreeClimbDto)created), reader);
                    obj = created;
                }
                System.DateTime endDate = ProtoBuf.BclHelpers.ReadDateTime(reader);
                ((global::TorneVik.Common.TreeClimb.TreeClimbDto)obj).EndDate = endDate;
                continue;
            }


            if(field == 4)
            {
                if(((global::TorneVik.Common.TreeClimb.TreeClimbDto)obj) == null)
                {
                    global::TorneVik.Common.TreeClimb.TreeClimbDto created = new global::TorneVik.Common.TreeClimb.TreeClimbDto();
                    global::ProtoBuf.ProtoReader.NoteObject(((global::TorneVik.Common.TreeClimb.TreeClimbDto)created), reader);
                    obj = created;
                }
                // A present field 4 always produces a non-null WarningDate; an absent field leaves
                // the property as it was, which is how a null written by Write comes back as null
                // on a fresh instance.
                System.DateTime? warningDate = new System.DateTime?(ProtoBuf.BclHelpers.ReadDateTime(reader));
                ((global::TorneVik.Common.TreeClimb.TreeClimbDto)obj).WarningDate = (System.DateTime?)warningDate;
                continue;
            }


            if(field == 5)
            {
                if(((global::TorneVik.Common.TreeClimb.TreeClimbDto)obj) == null)
                {
                    global::TorneVik.Common.TreeClimb.TreeClimbDto created = new global::TorneVik.Common.TreeClimb.TreeClimbDto();
                    global::ProtoBuf.ProtoReader.NoteObject(((global::TorneVik.Common.TreeClimb.TreeClimbDto)created), reader);
                    obj = created;
                }
                System.DateTime? gracePeriodEndDate = new System.DateTime?(ProtoBuf.BclHelpers.ReadDateTime(reader));
                ((global::TorneVik.Common.TreeClimb.TreeClimbDto)obj).GracePeriodEndDate = (System.DateTime?)gracePeriodEndDate;
                continue;
            }


            if(field == 6)
            {
                if(((global::TorneVik.Common.TreeClimb.TreeClimbDto)obj) == null)
                {
                    global::TorneVik.Common.TreeClimb.TreeClimbDto created = new global::TorneVik.Common.TreeClimb.TreeClimbDto();
                    global::ProtoBuf.ProtoReader.NoteObject(((global::TorneVik.Common.TreeClimb.TreeClimbDto)created), reader);
                    obj = created;
                }
                System.DateTime? nextEntryDate = new System.DateTime?(ProtoBuf.BclHelpers.ReadDateTime(reader));
                ((global::TorneVik.Common.TreeClimb.TreeClimbDto)obj).NextEntryDate = (System.DateTime?)nextEntryDate;
                continue;
            }


            if(field == 7)
            {
                if(((global::TorneVik.Common.TreeClimb.TreeClimbDto)obj) == null)
                {
                    global::TorneVik.Common.TreeClimb.TreeClimbDto created = new global::TorneVik.Common.TreeClimb.TreeClimbDto();
                    global::ProtoBuf.ProtoReader.NoteObject(((global::TorneVik.Common.TreeClimb.TreeClimbDto)created), reader);
                    obj = created;
                }
                // The current EntryCost is passed into the nested Read, so a field-7 record merges
                // into the existing object; if the property was null the nested Read creates one.
                global::TorneVik.Common.LineItemAdjustmentDto entryCost = ((global::TorneVik.Common.TreeClimb.TreeClimbDto)obj).EntryCost;
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                global::TorneVik.Common.LineItemAdjustmentDto readEntryCost = Read(entryCost, reader);
                ProtoBuf.ProtoReader.EndSubItem(token, reader);
                global::TorneVik.Common.LineItemAdjustmentDto value = readEntryCost;
                // The property is set only when the nested Read returns non-null, so an existing
                // EntryCost is never replaced with null here.
                if(value != null)
                {
                    ((global::TorneVik.Common.TreeClimb.TreeClimbDto)obj).EntryCost = value;
                }
                continue;
            }


            if(field == 8)
            {
                if(((global::TorneVik.Common.TreeClimb.TreeClimbDto)obj) == null)
                {
                    global::TorneVik.Common.TreeClimb.TreeClimbDto created = new global::TorneVik.Common.TreeClimb.TreeClimbDto();
                    global::ProtoBuf.ProtoReader.NoteObject(((global::TorneVik.Common.TreeClimb.TreeClimbDto)created), reader);
                    obj = created;
                }
                int currentScore = reader.ReadInt32();
                ((global::TorneVik.Common.TreeClimb.TreeClimbDto)obj).CurrentScore = currentScore;
                continue;
            }


            if(field == 9)
            {
                if(((global::TorneVik.Common.TreeClimb.TreeClimbDto)obj) == null)
                {
                    global::TorneVik.Common.TreeClimb.TreeClimbDto created = new global::TorneVik.Common.TreeClimb.TreeClimbDto();
                    global::ProtoBuf.ProtoReader.NoteObject(((global::TorneVik.Common.TreeClimb.TreeClimbDto)created), reader);
                    obj = created;
                }
                int acknowledgedScore = reader.ReadInt32();
                ((global::TorneVik.Common.TreeClimb.TreeClimbDto)obj).AcknowledgedScore = acknowledgedScore;
                continue;
            }


            if(field == 10)
            {
                if(((global::TorneVik.Common.TreeClimb.TreeClimbDto)obj) == null)
                {
                    global::TorneVik.Common.TreeClimb.TreeClimbDto created = new global::TorneVik.Common.TreeClimb.TreeClimbDto();
                    global::ProtoBuf.ProtoReader.NoteObject(((global::TorneVik.Common.TreeClimb.TreeClimbDto)created), reader);
                    obj = created;
                }
                int goal = reader.ReadInt32();
                ((global::TorneVik.Common.TreeClimb.TreeClimbDto)obj).Goal = goal;
                continue;
            }


            if(field == 11)
            {
                if(((global::TorneVik.Common.TreeClimb.TreeClimbDto)obj) == null)
                {
                    global::TorneVik.Common.TreeClimb.TreeClimbDto created = new global::TorneVik.Common.TreeClimb.TreeClimbDto();
                    global::ProtoBuf.ProtoReader.NoteObject(((global::TorneVik.Common.TreeClimb.TreeClimbDto)created), reader);
                    obj = created;
                }
                // Items are appended to the existing CompletionRewards list if there is one; only
                // when the property is null does a new list get built and assigned afterwards.
                List<TorneVik.Common.LineItemAdjustmentDto> list = ((global::TorneVik.Common.TreeClimb.TreeClimbDto)obj).CompletionRewards;
                List<TorneVik.Common.LineItemAdjustmentDto> listToAssign = list;
                if(list == null)
                {
                    list = new List<TorneVik.Common.LineItemAdjustmentDto>();
                }
                // The do/while reads one item, then TryReadFieldHeader consumes the next header
                // only if it carries the same field number, so a run of consecutive field-11
                // records is read in one pass; a later, non-adjacent field-11 record re-enters
                // this branch and appends to the same list.
                int fieldNumber = reader.FieldNumber; do
                {
                    List<TorneVik.Common.LineItemAdjustmentDto> target = list;
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                    // Each item is read with null as its target, so every record yields a fresh
                    // object and list entries are never merged with one another.
                    global::TorneVik.Common.LineItemAdjustmentDto item = Read((global::TorneVik.Common.LineItemAdjustmentDto)null, reader);
                    ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    target.Add(item);
                }
                while(reader.TryReadFieldHeader(fieldNumber));
                // If listToAssign still refers to the list that was filled, that list was the
                // property's own and is already updated, so the setter is skipped; for example, an
                // existing list of 2 plus 3 incoming records ends with 5 items and no assignment,
                // while a null property ends with a new 3-item list assigned.
                listToAssign = ((object)listToAssign == (object)list ? null : list);
                if(listToAssign != null)
                {
                    ((global::TorneVik.Common.TreeClimb.TreeClimbDto)obj).CompletionRewards = listToAssign;
                }
                continue;
            }


            if(field == 12)
            {
                if(((global::TorneVik.Common.TreeClimb.TreeClimbDto)obj) == null)
                {
                    global::TorneVik.Common.TreeClimb.TreeClimbDto created = new global::TorneVik.Common.TreeClimb.TreeClimbDto();
                    global::ProtoBuf.ProtoReader.NoteObject(((global::TorneVik.Common.TreeClimb.TreeClimbDto)created), reader);
                    obj = created;
                }
                bool complete = reader.ReadBoolean();
                ((global::TorneVik.Common.TreeClimb.TreeClimbDto)obj).Complete = complete;
                continue;
            }


            if(field == 13)
            {
                if(((global::TorneVik.Common.TreeClimb.TreeClimbDto)obj) == null)
                {
                    global::TorneVik.Common.TreeClimb.TreeClimbDto created = new global::TorneVik.Common.TreeClimb.TreeClimbDto();
                    global::ProtoBuf.ProtoReader.NoteObject(((global::TorneVik.Common.TreeClimb.TreeClimbDto)created), reader);
                    obj = created;
                }
                // Fixed rewards use the same append-or-create list logic as field 11, with items
                // read by the TreeClimbFixedRewardDto overload.
                List<TorneVik.Common.TreeClimb.TreeClimbFixedRewardDto> list = ((global::TorneVik.Common.TreeClimb.TreeClimbDto)obj).FixedRewards;
                List<TorneVik.Common.TreeClimb.TreeClimbFixedRewardDto> listToAssign = list;
                if(list == null)
                {
                    list = new List<TorneVik.Common.TreeClimb.TreeClimbFixedRewardDto>();
                }
                int fieldNumber = reader.FieldNumber; do
                {
                    List<TorneVik.Common.TreeClimb.TreeClimbFixedRewardDto> target = list;
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                    global::TorneVik.Common.TreeClimb.TreeClimbFixedRewardDto item = Read((global::TorneVik.Common.TreeClimb.TreeClimbFixedRewardDto)null, reader);
                    ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    target.Add(item);
                }
                while(reader.TryReadFieldHeader(fieldNumber));
                listToAssign = ((object)listToAssign == (object)list ? null : list);
                if(listToAssign != null)
                {
                    ((global::TorneVik.Common.TreeClimb.TreeClimbDto)obj).FixedRewards = listToAssign;
                }
                continue;
            }


            if(field == 14)
            {
                if(((global::TorneVik.Common.TreeClimb.TreeClimbDto)obj) == null)
                {
                    global::TorneVik.Common.TreeClimb.TreeClimbDto created = new global::TorneVik.Common.TreeClimb.TreeClimbDto();
                    global::ProtoBuf.ProtoReader.NoteObject(((global::TorneVik.Common.TreeClimb.TreeClimbDto)created), reader);
                    obj = created;
                }
                // Timed rewards follow the same pattern again, with items read by the
                // TreeClimbTimedRewardDto overload.
                List<TorneVik.Common.TreeClimb.TreeClimbTimedRewardDto> list = ((global::TorneVik.Common.TreeClimb.TreeClimbDto)obj).TimedRewards;
                List<TorneVik.Common.TreeClimb.TreeClimbTimedRewardDto> listToAssign = list;
                if(list == null)
                {
                    list = new List<TorneVik.Common.TreeClimb.TreeClimbTimedRewardDto>();
                }
                int fieldNumber = reader.FieldNumber; do
                {
                    List<TorneVik.Common.TreeClimb.TreeClimbTimedRewardDto> target = list;
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                    global::TorneVik.Common.TreeClimb.TreeClimbTimedRewardDto item = Read((global::TorneVik.Common.TreeClimb.TreeClimbTimedRewardDto)null, reader);
                    ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    target.Add(item);
                }
                while(reader.TryReadFieldHeader(fieldNumber));
                listToAssign = ((object)listToAssign == (object)list ? null : list);
                if(listToAssign != null)
                {
                    ((global::TorneVik.Common.TreeClimb.TreeClimbDto)obj).TimedRewards = listToAssign;
                }
                continue;
            }


            if(field == 15)
            {
                if(((global::TorneVik.Common.TreeClimb.TreeClimbDto)obj) == null)
                {
                    global::TorneVik.Common.TreeClimb.TreeClimbDto created = new global::TorneVik.Common.TreeClimb.TreeClimbDto();
                    global::ProtoBuf.ProtoReader.NoteObject(((global::TorneVik.Common.TreeClimb.TreeClimbDto)created), reader);
                    obj = created;
                }
                string name = reader.ReadString();
                if(name != null)
                {
                    ((global::TorneVik.Common.TreeClimb.TreeClimbDto)obj).Name = name;
                }
                continue;
            }


            if(field == 16)
            {
                if(((global::TorneVik.Common.TreeClimb.TreeClimbDto)obj) == null)
                {
                    global::TorneVik.Common.TreeClimb.TreeClimbDto created = new global::TorneVik.Common.TreeClimb.TreeClimbDto();
                    global::ProtoBuf.ProtoReader.NoteObject(((global::TorneVik.Common.TreeClimb.TreeClimbDto)created), reader);
                    obj = created;
                }
                int lossThreshold = reader.ReadInt32();
                ((global::TorneVik.Common.TreeClimb.TreeClimbDto)obj).LossThreshold = lossThreshold;
                continue;
            }


            if(field == 17)
            {
                if(((global::TorneVik.Common.TreeClimb.TreeClimbDto)obj) == null)
                {
                    global::TorneVik.Common.TreeClimb.TreeClimbDto created = new global::TorneVik.Common.TreeClimb.TreeClimbDto();
                    global::ProtoBuf.ProtoReader.NoteObject(((global::TorneVik.Common.TreeClimb.TreeClimbDto)created), reader);
                    obj = created;
                }
                // The unchecked cast keeps any int from the wire, including numbers that match no
                // LossConsequenceType member, instead of failing on them.
                TorneVik.Common.Modules.TreeClimb.LossConsequenceType lossConsequence = unchecked((global::TorneVik.Common.Modules.TreeClimb.LossConsequenceType)reader.ReadInt32());
                ((global::TorneVik.Common.TreeClimb.TreeClimbDto)obj).LossConsequence = lossConsequence;
                continue;
            }


            if(field == 18)
            {
                if(((global::TorneVik.Common.TreeClimb.TreeClimbDto)obj) == null)
                {
                    global::TorneVik.Common.TreeClimb.TreeClimbDto created = new global::TorneVik.Common.TreeClimb.TreeClimbDto();
                    global::ProtoBuf.ProtoReader.NoteObject(((global::TorneVik.Common.TreeClimb.TreeClimbDto)created), reader);
                    obj = created;
                }
                int losses = reader.ReadInt32();
                ((global::TorneVik.Common.TreeClimb.TreeClimbDto)obj).Losses = losses;
                continue;
            }


            if(field == 19)
            {
                if(((global::TorneVik.Common.TreeClimb.TreeClimbDto)obj) == null)
                {
                    global::TorneVik.Common.TreeClimb.TreeClimbDto created = new global::TorneVik.Common.TreeClimb.TreeClimbDto();
                    global::ProtoBuf.ProtoReader.NoteObject(((global::TorneVik.Common.TreeClimb.TreeClimbDto)created), reader);
                    obj = created;
                }
                int winStreak = reader.ReadInt32();
                ((global::TorneVik.Common.TreeClimb.TreeClimbDto)obj).WinStreak = winStreak;
                continue;
            }


                // Any unrecognised field number still forces the instance into existence, so a
                // message made only of unknown fields still returns an object.
                if(((global::TorneVik.Common.TreeClimb.TreeClimbDto)obj) == null)
                {
                    global::TorneVik.Common.TreeClimb.TreeClimbDto created = new global::TorneVik.Common.TreeClimb.TreeClimbDto();
                    global::ProtoBuf.ProtoReader.NoteObject(((global::TorneVik.Common.TreeClimb.TreeClimbDto)created), reader);
                    obj = created;
                }
                // SkipField moves past the unknown field's payload using its wire type, which lets
                // older readers accept messages that carry extra fields.
                reader.SkipField();
            }
            // This final creation covers a message with no fields at all, such as an empty
            // sub-message, so callers always get a non-null TreeClimbDto.
            if(((global::TorneVik.Common.TreeClimb.TreeClimbDto)obj) == null)
            {
                global::TorneVik.Common.TreeClimb.TreeClimbDto created = new global::TorneVik.Common.TreeClimb.TreeClimbDto();
                global::ProtoBuf.ProtoReader.NoteObject(((global::TorneVik.Common.TreeClimb.TreeClimbDto)created), reader);
                obj = created;
            }
            return (global::TorneVik.Common.TreeClimb.TreeClimbDto)obj;
        }
    }
    /// <summary>
    /// Writes a TreeClimbFixedRewardDto as four fields: Key when set, Score and Claimed always, and
    /// each Rewards item as a separate field-3 sub-message.
    /// </summary>
    private static void Write(global::TorneVik.Common.TreeClimb.TreeClimbFixedRewardDto obj, ProtoWriter writer)
    {
        {
            // Same exact-type check as the TreeClimbDto writer; a subclass reaches
            // ThrowUnexpectedSubtype before any bytes are written.
            if(obj.GetType() != typeof(global::TorneVik.Common.TreeClimb.TreeClimbFixedRewardDto)) 
            {
                ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.TreeClimb.TreeClimbFixedRewardDto), obj.GetType());
            }
            string key = obj.Key;
            if(key != null) { ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer); ProtoBuf.ProtoWriter.WriteString(key, writer); }
            int score = obj.Score;
            // Score is written even when it is zero, so a reader always sees field 2 from this
            // writer.
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer); ProtoBuf.ProtoWriter.WriteInt32(score, writer);
            List<TorneVik.Common.LineItemAdjustmentDto> rewards = obj.Rewards;
            if(rewards != null)
            {
                foreach(TorneVik.Common.LineItemAdjustmentDto item in ((List<TorneVik.Common.LineItemAdjustmentDto>)rewards))
                {
                    // Field 3 repeats once per reward item, matching the do/while loop in the
                    // reader below; an empty list writes no field-3 records.
                    ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(item, writer);
                    {
                        Write(item, writer);
                    }
                    ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                }
            }
            bool claimed = obj.Claimed;
            // Claimed goes out as a 0 or 1 varint and is read back with ReadBoolean.
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer); ProtoBuf.ProtoWriter.WriteBoolean(claimed, writer);
        }
    }
    /// <summary>
    /// Reads a TreeClimbFixedRewardDto, merging into obj when supplied; it is the overload the
    /// TreeClimbDto reader calls for each field-13 item, always with a null target.
    /// </summary>
    private static global::TorneVik.Common.TreeClimb.TreeClimbFixedRewardDto Read(global::TorneVik.Common.TreeClimb.TreeClimbFixedRewardDto obj, ProtoReader reader)
    {
        {
            int field;
            while((field = reader.ReadFieldHeader()) > 0)
            {
            if(field == 1)
            {
                if(((global::TorneVik.Common.TreeClimb.TreeClimbFixedRewardDto)obj) == null)
                {
                    global::TorneVik.Common.TreeClimb.TreeClimbFixedRewardDto created = new global::TorneVik.Common.TreeClimb.TreeClimbFixedRewardDto();
                    global::ProtoBuf.ProtoReader.NoteObject(((global::TorneVik.Common.TreeClimb.TreeClimbFixedRewardDto)created), reader);
                    obj = created;
                }
                // Key is assigned only for a non-null string, as in the TreeClimbDto reader.
                string key = reader.ReadString();
                if(key != null)
                {
                    ((global::TorneVik.Common.TreeClimb.TreeClimbFixedRewardDto)obj).Key = key;
                }
                continue;
            }


            if(field == 2)
            {
                if(((global::TorneVik.Common.TreeClimb.TreeClimbFixedRewardDto)obj) == null)
                {
                    global::TorneVik.Common.TreeClimb.TreeClimbFixedRewardDto created = new global::TorneVik.Common.TreeClimb.TreeClimbFixedRewardDto();
                    global::ProtoBuf.ProtoReader.NoteObject(((global::TorneVik.Common.TreeClimb.TreeClimbFixedRewardDto)created), reader);
                    obj = created;
                }
                int score = reader.ReadInt32();
                ((global::TorneVik.Common.TreeClimb.TreeClimbFixedRewardDto)obj).Score = score;
                continue;
            }


            if(field == 3)
            {
                if(((global::TorneVik.Common.TreeClimb.TreeClimbFixedRewardDto)obj) == null)
                {
                    global::TorneVik.Common.TreeClimb.TreeClimbFixedRewardDto created = new global::TorneVik.Common.TreeClimb.TreeClimbFixedRewardDto();
                    global::ProtoBuf.ProtoReader.NoteObject(((global::TorneVik.Common.TreeClimb.TreeClimbFixedRewardDto)created), reader);
                    obj = created;
                }
                // Rewards items are appended to any existing list; a new list is created only when
                // the property is null and is then assigned after the loop.
                List<TorneVik.Common.LineItemAdjustmentDto> list = ((global::TorneVik.Common.TreeClimb.TreeClimbFixedRewardDto)obj).Rewards;
                List<TorneVik.Common.LineItemAdjustmentDto> listToAssign = list;
                if(list == null)
                {
                    list = new List<TorneVik.Common.LineItemAdjustmentDto>();
                }
                int fieldNumber = reader.FieldNumber; do
                {
                    List<TorneVik.Common.LineItemAdjustmentDto> target = list;
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                    global::TorneVik.Common.LineItemAdjustmentDto item = Read((global::TorneVik.Common.LineItemAdjustmentDto)null, reader);
                    ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    target.Add(item);
                }
                while(reader.TryReadFieldHeader(fieldNumber));
                // The reference comparison decides whether the setter is needed: an existing list
                // was already filled in place, while a newly created one must be stored on the
                // object.
                listToAssign = ((object)listToAssign == (object)list ? null : list);
                if(listToAssign != null)
                {
                    ((global::TorneVik.Common.TreeClimb.TreeClimbFixedRewardDto)obj).Rewards = listToAssign;
                }
                continue;
            }


            if(field == 4)
            {
                if(((global::TorneVik.Common.TreeClimb.TreeClimbFixedRewardDto)obj) == null)
                {
                    global::TorneVik.Common.TreeClimb.TreeClimbFixedRewardDto created = new global::TorneVik.Common.TreeClimb.TreeClimbFixedRewardDto();
                    global::ProtoBuf.ProtoReader.NoteObject(((global::TorneVik.Common.TreeClimb.TreeClimbFixedRewardDto)created), reader);
                    obj = created;
                }
                bool claimed = reader.ReadBoolean();
                ((global::TorneVik.Common.TreeClimb.TreeClimbFixedRewardDto)obj).Claimed = claimed;
                continue;
            }


                // Unknown field numbers create the instance if needed and are skipped, keeping the
                // reader tolerant of added fields.
                if(((global::TorneVik.Common.TreeClimb.TreeClimbFixedRewardDto)obj) == null)
                {
                    global::TorneVik.Common.TreeClimb.TreeClimbFixedRewardDto created = new global::TorneVik.Common.TreeClimb.TreeClimbFixedRewardDto();
                    global::ProtoBuf.ProtoReader.NoteObject(((global::TorneVik.Common.TreeClimb.TreeClimbFixedRewardDto)created), reader);
                    obj = created;
                }
                reader.SkipField();
            }
            // Guarantees a non-null result for an empty sub-message, so a list entry read from an
            // empty record is an instance with default values, not null.
            if(((global::TorneVik.Common.TreeClimb.TreeClimbFixedRewardDto)obj) == null)
            {
                global::TorneVik.Common.TreeClimb.TreeClimbFixedRewardDto created = new global::TorneVik.Common.TreeClimb.TreeClimbFixedRewardDto();
                global::ProtoBuf.ProtoReader.NoteObject(((global::TorneVik.Common.TreeClimb.TreeClimbFixedRewardDto)created), reader);
                obj = created;
            }
            return (global::TorneVik.Common.TreeClimb.TreeClimbFixedRewardDto)obj;
        }
    }
    /// <summary>
    /// Writes a TreeClimbRewardResponse as one repeated field: each Rewards item as its own field-1
    /// sub-message; a null or empty list produces an empty message.
    /// </summary>
    private static void Write(global::TorneVik.Common.TreeClimb.TreeClimbRewardResponse obj, ProtoWriter writer)
    {
        {
            // Exact-type check, so only TreeClimbRewardResponse itself is written by this
            // overload.
            if(obj.GetType() != typeof(global::TorneVik.Common.TreeClimb.TreeClimbRewardResponse)) 
            {
                ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.TreeClimb.TreeClimbRewardResponse), obj.GetType());
            }
            List<TorneVik.Common.LineItemAdjustmentDto> rewards = obj.Rewards;
            if(rewards != null)
            {
                foreach(TorneVik.Common.LineItemAdjustmentDto item in ((List<TorneVik.Common.LineItemAdjustmentDto>)rewards))
                {
                    // Every item gets its own header and its own StartSubItem/EndSubItem pair,
                    // since the encoding is unpacked.
                    ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(item, writer);
                    {
                        Write(item, writer);
                    }
                    ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                }
            }
        }
    }
    /// <summary>
    /// Reads a TreeClimbRewardResponse whose only known field is the repeated Rewards list under
    /// field 1, merging into obj when supplied.
    /// </summary>
    private static global::TorneVik.Common.TreeClimb.TreeClimbRewardResponse Read(global::TorneVik.Common.TreeClimb.TreeClimbRewardResponse obj, ProtoReader reader)
    {
        {
            int field;
            while((field = reader.ReadFieldHeader()) > 0)
            {
            if(field == 1)
            {
                if(((global::TorneVik.Common.TreeClimb.TreeClimbRewardResponse)obj) == null)
                {
                    global::TorneVik.Common.TreeClimb.TreeClimbRewardResponse created = new global::TorneVik.Common.TreeClimb.TreeClimbRewardResponse();
                    global::ProtoBuf.ProtoReader.NoteObject(((global::TorneVik.Common.TreeClimb.TreeClimbRewardResponse)created), reader);
                    obj = created;
                }
                // Existing Rewards entries are kept and new ones appended; a null property gets a
                // new list that is assigned after reading.
                List<TorneVik.Common.LineItemAdjustmentDto> list = ((global::TorneVik.Common.TreeClimb.TreeClimbRewardResponse)obj).Rewards;
                List<TorneVik.Common.LineItemAdjustmentDto> listToAssign = list;
                if(list == null)
                {
                    list = new List<TorneVik.Common.LineItemAdjustmentDto>();
                }
                // The loop keeps reading items while the next header is also field 1, then falls
                // back to the outer loop for anything else.
                int fieldNumber = reader.FieldNumber; do
                {
                    List<TorneVik.Common.LineItemAdjustmentDto> target = list;
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                    global::TorneVik.Common.LineItemAdjustmentDto item = Read((global::TorneVik.Common.LineItemAdjustmentDto)null, reader);
                    ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    target.Add(item);
                }
                while(reader.TryReadFieldHeader(fieldNumber));
                // The setter runs only when a new list was created, because an existing list was
                // already changed in place.
                listToAssign = ((object)listToAssign == (object)list ? null : list);
                if(listToAssign != null)
                {
                    ((global::TorneVik.Common.TreeClimb.TreeClimbRewardResponse)obj).Rewards = listToAssign;
                }
                continue;
            }


                // Any other field number is skipped after ensuring the instance exists.
                if(((global::TorneVik.Common.TreeClimb.TreeClimbRewardResponse)obj) == null)
                {
                    global::TorneVik.Common.TreeClimb.TreeClimbRewardResponse created = new global::TorneVik.Common.TreeClimb.TreeClimbRewardResponse();
                    global::ProtoBuf.ProtoReader.NoteObject(((global::TorneVik.Common.TreeClimb.TreeClimbRewardResponse)created), reader);
                    obj = created;
                }
                reader.SkipField();
            }
            // An empty message still yields a new TreeClimbRewardResponse, never null.
            if(((global::TorneVik.Common.TreeClimb.TreeClimbRewardResponse)obj) == null)
            {
                global::TorneVik.Common.TreeClimb.TreeClimbRewardResponse created = new global::TorneVik.Common.TreeClimb.TreeClimbRewardResponse();
                global::ProtoBuf.ProtoReader.NoteObject(((global::TorneVik.Common.TreeClimb.TreeClimbRewardResponse)created), reader);
                obj = created;
            }
            return (global::TorneVik.Common.TreeClimb.TreeClimbRewardResponse)obj;
        }
    }
    /// <summary>
    /// Writes a Response&lt;TreeClimbRewardResponse&gt;: the Error, IsSuccess and Trace members of
    /// the base Response as fields 1 to 3, then Data as field 101.
    /// </summary>
    private static void Write(global::TorneVik.Common.Response<global::TorneVik.Common.TreeClimb.TreeClimbRewardResponse> obj, ProtoWriter writer)
    {
        {
            // The check compares against the closed generic type, so another Response subclass or
            // type argument is not written through this overload.
            if(obj.GetType() != typeof(global::TorneVik.Common.Response<global::TorneVik.Common.TreeClimb.TreeClimbRewardResponse>)) 
            {
                ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.Response<global::TorneVik.Common.TreeClimb.TreeClimbRewardResponse>), obj.GetType());
            }
            // The cast to the non-generic Response reads the members declared on the base type;
            // Error is written only when non-null, as a nested sub-message through the Error
            // overload.
            TorneVik.Common.Error error = ((global::TorneVik.Common.Response)obj).Error;
            if(error != null) 
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(error, writer);
                {
                    Write(error, writer);
                }
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
            bool isSuccess = ((global::TorneVik.Common.Response)obj).IsSuccess;
            // IsSuccess is always written, so a reader sees field 2 whether it is true or false.
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer); ProtoBuf.ProtoWriter.WriteBoolean(isSuccess, writer);
            string trace = ((global::TorneVik.Common.Response)obj).Trace;
            // Trace is omitted when null, so a reader cannot tell a null Trace from an absent one.
            if(trace != null) { ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer); ProtoBuf.ProtoWriter.WriteString(trace, writer); }
            TorneVik.Common.TreeClimb.TreeClimbRewardResponse data = ((global::TorneVik.Common.Response<global::TorneVik.Common.TreeClimb.TreeClimbRewardResponse>)obj).Data;
            if(data != null) 
            {
                // Data uses field 101, apart from the base fields 1 to 3, and is nested through
                // the TreeClimbRewardResponse overload above; a null Data writes nothing.
                ProtoBuf.ProtoWriter.WriteFieldHeader(101, global::ProtoBuf.WireType.String, writer);
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(data, writer);
                {
                    Write(data, writer);
                }
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
    }
  }
}
