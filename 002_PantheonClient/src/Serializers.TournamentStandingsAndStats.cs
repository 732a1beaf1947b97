/*
 * Reads and writes tournament invite requests, rank standings, tournament filters, the tournament
 * status and type enums, user behavior records and two per-game stat records in protocol buffer
 * form, as part of the Serializers type model. Each message type has a Write that emits its fields
 * by number and a Read that loops over incoming field headers and fills an instance. Read creates
 * that instance only when it meets the first field, or at the end if there were none. Enum values
 * travel as fixed integers chosen by explicit switches, so the wire numbers do not depend on the
 * enums' own values. Nested values, such as standing rewards, are handed to the Write or Read
 * overload for their own type inside a length-prefixed sub-item.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using ProtoBuf;
using System;
using System.Collections.Generic;

namespace Pantheon.Client {
    public sealed partial class Serializers : global::ProtoBuf.Meta.TypeModel {
        /// <summary>
        /// Fills obj, or a new TournamentInviteRequest when obj is null, from the reader until the
        /// message ends. Field 1 appends to UserIds and field 2 sets TournamentId. If a field
        /// number appears twice, the list gets both runs appended, but the string is overwritten,
        /// so the last TournamentId wins. Passing an existing obj merges into it instead of
        /// starting fresh.
        /// </summary>
        private static global::TorneVik.Common.TournamentInviteRequest Read(global::TorneVik.Common.TournamentInviteRequest obj, global::ProtoBuf.ProtoReader reader) {
            int num;
            // ReadFieldHeader returns 0 once the current message or sub-item has no more bytes,
            // which ends the loop. Every case ends with continue, so the next header is read
            // straight away.
            while ((num = reader.ReadFieldHeader()) > 0) {
                switch (num) {
                    case 1: {
                        if (obj == null) {
                            // The instance is created only when a field actually arrives, and
                            // NoteObject registers it with the reader as soon as it exists, before
                            // any of its fields are read.
                            global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.TournamentInviteRequest(), reader);
                        }
                        // The current list is kept in oldval so that, after reading, the property
                        // is set only when a new list had to be made. An existing list is appended
                        // to in place, so merging into a filled obj keeps the ids it already had.
                        var __pcol = obj.UserIds;
                        List<int> oldval = __pcol, val = oldval;
                        if (__pcol == null)
                            __pcol = new List<int>();
                        // Repeated ints arrive in one of two forms. Any wire type other than
                        // String means each id has its own field header. The loop reads one value,
                        // then TryReadFieldHeader consumes the next header only if it carries the
                        // same field number. For ids 3 and 7 sent this way, the loop adds 3, sees
                        // field 1 again, adds 7, and stops at the next different field or at the
                        // end.
                        if (reader.WireType != global::ProtoBuf.WireType.String) {
                            int fieldNumber = reader.FieldNumber;
                            do {
                                __pcol.Add(reader.ReadInt32());
                            } while (reader.TryReadFieldHeader(fieldNumber));
                        }
                        else {
                            // String wire type means the packed form: one length-prefixed block of
                            // varints. StartSubItem limits reading to that block, HasSubValue
                            // stays true while bytes remain in it, and EndSubItem returns the
                            // reader to the outer message. The two calls must stay paired around
                            // the loop.
                            var handle2 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, reader))
                                __pcol.Add(reader.ReadInt32());
                            global::ProtoBuf.ProtoReader.EndSubItem(handle2, reader);
                        }
                        val = __pcol;
                        if (!ReferenceEquals(oldval, val)) {
                            obj.UserIds = val;
                        }
                        continue;
                    }
                    case 2: {
                        if (obj == null) {
                            global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.TournamentInviteRequest(), reader);
                        }
                        // Only a non-null result from ReadString replaces TournamentId; otherwise
                        // the earlier value stays.
                        string oval2 = reader.ReadString();
                        if (((object)oval2) != null) {
                            obj.TournamentId = oval2;
                        }
                        continue;
                    }
                    // Unknown field numbers are stepped over by SkipField according to their wire
                    // type, so messages that carry extra fields still read. The instance is still
                    // created first, so the result is non-null even when every field is unknown.
                    default: {
                        if (obj == null) {
                            global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.TournamentInviteRequest(), reader);
                        }
                        reader.SkipField();
                        continue;
                    }
                }
            }
            // Reached when the message held no fields at all, so an empty message yields a new
            // instance with default values rather than null.
            if (obj == null) {
                global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.TournamentInviteRequest(), reader);
            }
            return obj;
        }

        /// <summary>
        /// Writes a standing as field 1 for each reward, then field 2 for RankMethod, field 3 for
        /// RankThreshold and field 4 for RankScore, in that order. obj must not be null, since
        /// GetType is called on it first. Its runtime type must also be exactly
        /// TournamentRankStandingDto; a subclass goes to ThrowUnexpectedSubtype, because only the
        /// fields listed here would be written.
        /// </summary>
        private static void Write(global::TorneVik.Common.TournamentRankStandingDto obj, global::ProtoBuf.ProtoWriter protoWriter) {
            if (((object)obj).GetType() != typeof(global::TorneVik.Common.TournamentRankStandingDto)) {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.TournamentRankStandingDto), ((object)obj).GetType());
            }
            // A null Rewards writes nothing, and so does an empty list. The reader therefore sees
            // no field 1 in either case and leaves Rewards at whatever the target instance already
            // held.
            if (obj.Rewards != null) {
                {
                    var __pcol = obj.Rewards;
                    foreach (var __record in __pcol) {
                        {
                            // Each reward is its own field-1 entry with the String wire type.
                            // StartSubItem and EndSubItem frame the nested message with a length
                            // prefix, and the overload for the element type writes the reward's
                            // fields inside that frame.
                            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, protoWriter);
                            var tok1 = global::ProtoBuf.ProtoWriter.StartSubItem(__record, protoWriter);
                            Write(__record, protoWriter);
                            global::ProtoBuf.ProtoWriter.EndSubItem(tok1, protoWriter);
                        }
                    }
                }
            }
            {
                var oval2 = obj.RankMethod;
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, protoWriter);
                // RankMethod maps Value to 0 and Rank to 1. Any other enum value, for example one
                // cast from an int, is passed to ThrowEnumException instead of being written. The
                // reader uses the same two numbers, so both switches must change together.
                switch (oval2) {
                    case global::TorneVik.Common.LeaderboardRankMethod.Value:
                        global::ProtoBuf.ProtoWriter.WriteInt32(0, protoWriter);
                        break;
                    case global::TorneVik.Common.LeaderboardRankMethod.Rank:
                        global::ProtoBuf.ProtoWriter.WriteInt32(1, protoWriter);
                        break;
                    default:
                        global::ProtoBuf.ProtoWriter.ThrowEnumException(protoWriter, oval2);
                        break;
                }
            }
            {
                // RankThreshold is written even when zero, so every standing carries fields 2 to
                // 4. A negative RankThreshold costs ten bytes as a varint, because int32 values
                // are sign-extended to 64 bits in protocol buffer encoding.
                var oval3 = obj.RankThreshold;
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, protoWriter);
                global::ProtoBuf.ProtoWriter.WriteInt32(oval3, protoWriter);
            }
            {
                // RankScore is a long and goes out through WriteInt64; the reader matches this by
                // reading field 4 with ReadInt64.
                long oval4 = obj.RankScore;
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, protoWriter);
                global::ProtoBuf.ProtoWriter.WriteInt64(oval4, protoWriter);
            }
        }

        /// <summary>
        /// Reads a standing the same way as the invite request: scalars overwrite, rewards append,
        /// unknown fields are skipped, and an empty message yields a new default instance. tmpval2
        /// is declared outside the loop and holds the most recently decoded RankMethod.
        /// </summary>
        private static global::TorneVik.Common.TournamentRankStandingDto Read(global::TorneVik.Common.TournamentRankStandingDto obj, global::ProtoBuf.ProtoReader reader) {
            int num;
            global::TorneVik.Common.LeaderboardRankMethod tmpval2 = default(global::TorneVik.Common.LeaderboardRankMethod);
            while ((num = reader.ReadFieldHeader()) > 0) {
                switch (num) {
                    case 1: {
                        if (obj == null) {
                            global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.TournamentRankStandingDto(), reader);
                        }
                        var __pcol = obj.Rewards;
                        List<global::TorneVik.Common.TournamentCommodity> oldval = __pcol, val = oldval;
                        if (__pcol == null)
                            __pcol = new List<global::TorneVik.Common.TournamentCommodity>();
                        // Rewards are read only in the unpacked form, one length-prefixed
                        // sub-message per field-1 header. TryReadFieldHeader keeps the loop going
                        // while the next header is field 1 again.
                        int fieldNumber = reader.FieldNumber;
                        do {
                            List<global::TorneVik.Common.TournamentCommodity> __pcol1 = __pcol;
                            // StartSubItem confines the element's Read to its length prefix, so
                            // the element's own header loop ends at the sub-message boundary.
                            // EndSubItem must follow before the next header is tried. Each element
                            // is built from default, so every reward read here is a new object.
                            var handle2 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            global::TorneVik.Common.TournamentCommodity __pck1 = Read(default(global::TorneVik.Common.TournamentCommodity), reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(handle2, reader);
                            __pcol1.Add(__pck1);
                        } while (reader.TryReadFieldHeader(fieldNumber));
                        val = __pcol;
                        if (!ReferenceEquals(oldval, val)) {
                            obj.Rewards = val;
                        }
                        continue;
                    }
                    case 2: {
                        if (obj == null) {
                            global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.TournamentRankStandingDto(), reader);
                        }
                        int rankMethodValue = reader.ReadInt32();
                        // Wire values 0 and 1 map back to Value and Rank, mirroring Write; any
                        // other number goes to ThrowEnumException. For a wire value of 1, tmpval2
                        // becomes Rank and RankMethod is then set to Rank.
                        switch (rankMethodValue) {
                            case 0:
                                tmpval2 = global::TorneVik.Common.LeaderboardRankMethod.Value;
                                break;
                            case 1:
                                tmpval2 = global::TorneVik.Common.LeaderboardRankMethod.Rank;
                                break;
                            default:
                                reader.ThrowEnumException(typeof(global::TorneVik.Common.LeaderboardRankMethod), rankMethodValue);
                                break;
                        }
                        obj.RankMethod = tmpval2;
                        continue;
                    }
                    case 3: {
                        if (obj == null) {
                            global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.TournamentRankStandingDto(), reader);
                        }
                        // RankThreshold and RankScore are taken as they come, with no range check.
                        obj.RankThreshold = reader.ReadInt32();
                        continue;
                    }
                    case 4: {
                        if (obj == null) {
                            global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.TournamentRankStandingDto(), reader);
                        }
                        obj.RankScore = reader.ReadInt64();
                        continue;
                    }
                    default: {
                        if (obj == null) {
                            global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.TournamentRankStandingDto(), reader);
                        }
                        reader.SkipField();
                        continue;
                    }
                }
            }
            if (obj == null) {
                global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.TournamentRankStandingDto(), reader);
            }
            return obj;
        }

        /// <summary>
        /// Writes a filter as field 1 for Type and field 3 for Count. Like the other writers, it
        /// needs a non-null obj whose runtime type is exactly TournamentsFilter.
        /// </summary>
        private static void Write(global::TorneVik.Common.TournamentsFilter obj, global::ProtoBuf.ProtoWriter protoWriter) {
            if (((object)obj).GetType() != typeof(global::TorneVik.Common.TournamentsFilter)) {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.TournamentsFilter), ((object)obj).GetType());
            }
            {
                var oval1 = obj.Type;
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, protoWriter);
                // Type maps Local through PhantomCash to 0 through 5 in that order. The same table
                // appears in the filter reader and in the standalone TournamentType writer and
                // reader, so all four must change together.
                switch (oval1) {
                    case global::TorneVik.Common.TournamentType.Local:
                        global::ProtoBuf.ProtoWriter.WriteInt32(0, protoWriter);
                        break;
                    case global::TorneVik.Common.TournamentType.PublicTournament:
                        global::ProtoBuf.ProtoWriter.WriteInt32(1, protoWriter);
                        break;
                    case global::TorneVik.Common.TournamentType.ValidPublicTournament:
                        global::ProtoBuf.ProtoWriter.WriteInt32(2, protoWriter);
                        break;
                    case global::TorneVik.Common.TournamentType.FriendsOnly:
                        global::ProtoBuf.ProtoWriter.WriteInt32(3, protoWriter);
                        break;
                    case global::TorneVik.Common.TournamentType.HeadToHead:
                        global::ProtoBuf.ProtoWriter.WriteInt32(4, protoWriter);
                        break;
                    case global::TorneVik.Common.TournamentType.PhantomCash:
                        global::ProtoBuf.ProtoWriter.WriteInt32(5, protoWriter);
                        break;
                    default:
                        global::ProtoBuf.ProtoWriter.ThrowEnumException(protoWriter, oval1);
                        break;
                }
            }
            // Count is nullable. When it has no value, field 3 is left out entirely, and a reader
            // then keeps whatever Count the target instance had. With Count set to 20, field 3
            // carries the varint 20.
            if (obj.Count != null) {
                {
                    var oval2 = obj.Count.GetValueOrDefault();
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, protoWriter);
                    global::ProtoBuf.ProtoWriter.WriteInt32(oval2, protoWriter);
                }
            }
        }

        /// <summary>
        /// Reads a filter. Field 1 decodes Type through the wire table, field 3 sets Count, and any
        /// other field number is skipped.
        /// </summary>
        private static global::TorneVik.Common.TournamentsFilter Read(global::TorneVik.Common.TournamentsFilter obj, global::ProtoBuf.ProtoReader reader) {
            int num;
            global::TorneVik.Common.TournamentType tmpval2 = default(global::TorneVik.Common.TournamentType);
            while ((num = reader.ReadFieldHeader()) > 0) {
                switch (num) {
                    case 1: {
                        if (obj == null) {
                            global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.TournamentsFilter(), reader);
                        }
                        // For wire value 4, tmpval2 becomes HeadToHead; values outside 0 to 5 go
                        // to ThrowEnumException.
                        int typeValue = reader.ReadInt32();
                        switch (typeValue) {
                            case 0:
                                tmpval2 = global::TorneVik.Common.TournamentType.Local;
                                break;
                            case 1:
                                tmpval2 = global::TorneVik.Common.TournamentType.PublicTournament;
                                break;
                            case 2:
                                tmpval2 = global::TorneVik.Common.TournamentType.ValidPublicTournament;
                                break;
                            case 3:
                                tmpval2 = global::TorneVik.Common.TournamentType.FriendsOnly;
                                break;
                            case 4:
                                tmpval2 = global::TorneVik.Common.TournamentType.HeadToHead;
                                break;
                            case 5:
                                tmpval2 = global::TorneVik.Common.TournamentType.PhantomCash;
                                break;
                            default:
                                reader.ThrowEnumException(typeof(global::TorneVik.Common.TournamentType), typeValue);
                                break;
                        }
                        obj.Type = tmpval2;
                        continue;
                    }
                    case 3: {
                        if (obj == null) {
                            global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.TournamentsFilter(), reader);
                        }
                        // Assigning the read int gives Count a value, so a filter written with
                        // Count 0 reads back as 0, not as null.
                        obj.Count = reader.ReadInt32();
                        continue;
                    }
                    default: {
                        if (obj == null) {
                            global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.TournamentsFilter(), reader);
                        }
                        reader.SkipField();
                        continue;
                    }
                }
            }
            if (obj == null) {
                global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.TournamentsFilter(), reader);
            }
            return obj;
        }

        /// <summary>
        /// Writes a TournamentStatus on its own, with its own field-1 header, using the table Won
        /// 0, Lost 1, DidNotFinish 2, Completed 3, Expired 4, Active 5. Values outside the table go
        /// to ThrowEnumException.
        /// </summary>
        private static void Write(global::TorneVik.Common.TournamentStatus obj, global::ProtoBuf.ProtoWriter protoWriter) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, protoWriter);
            switch (obj) {
                case global::TorneVik.Common.TournamentStatus.Won:
                    global::ProtoBuf.ProtoWriter.WriteInt32(0, protoWriter);
                    break;
                case global::TorneVik.Common.TournamentStatus.Lost:
                    global::ProtoBuf.ProtoWriter.WriteInt32(1, protoWriter);
                    break;
                case global::TorneVik.Common.TournamentStatus.DidNotFinish:
                    global::ProtoBuf.ProtoWriter.WriteInt32(2, protoWriter);
                    break;
                case global::TorneVik.Common.TournamentStatus.Completed:
                    global::ProtoBuf.ProtoWriter.WriteInt32(3, protoWriter);
                    break;
                case global::TorneVik.Common.TournamentStatus.Expired:
                    global::ProtoBuf.ProtoWriter.WriteInt32(4, protoWriter);
                    break;
                case global::TorneVik.Common.TournamentStatus.Active:
                    global::ProtoBuf.ProtoWriter.WriteInt32(5, protoWriter);
                    break;
                default:
                    global::ProtoBuf.ProtoWriter.ThrowEnumException(protoWriter, obj);
                    break;
            }
        }

        /// <summary>
        /// Reads a TournamentStatus as a bare int32 at the reader's current position, with no
        /// header loop, so the caller must already have consumed the field header. Each wire number
        /// maps back through the same table as the writer; for 2 the result is DidNotFinish.
        /// </summary>
        private static global::TorneVik.Common.TournamentStatus Read(global::TorneVik.Common.TournamentStatus obj, global::ProtoBuf.ProtoReader reader) {
            global::TorneVik.Common.TournamentStatus result = default(global::TorneVik.Common.TournamentStatus);
            int value = reader.ReadInt32();
            switch (value) {
                case 0:
                    result = global::TorneVik.Common.TournamentStatus.Won;
                    break;
                case 1:
                    result = global::TorneVik.Common.TournamentStatus.Lost;
                    break;
                case 2:
                    result = global::TorneVik.Common.TournamentStatus.DidNotFinish;
                    break;
                case 3:
                    result = global::TorneVik.Common.TournamentStatus.Completed;
                    break;
                case 4:
                    result = global::TorneVik.Common.TournamentStatus.Expired;
                    break;
                case 5:
                    result = global::TorneVik.Common.TournamentStatus.Active;
                    break;
                default:
                    reader.ThrowEnumException(typeof(global::TorneVik.Common.TournamentStatus), value);
                    break;
            }
            return result;
        }

        /// <summary>
        /// Writes a TournamentType on its own under field 1. It uses the same table as the filter's
        /// Type field, so a type written here and a filter's Type share wire numbers.
        /// </summary>
        private static void Write(global::TorneVik.Common.TournamentType obj, global::ProtoBuf.ProtoWriter protoWriter) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, protoWriter);
            switch (obj) {
                case global::TorneVik.Common.TournamentType.Local:
                    global::ProtoBuf.ProtoWriter.WriteInt32(0, protoWriter);
                    break;
                case global::TorneVik.Common.TournamentType.PublicTournament:
                    global::ProtoBuf.ProtoWriter.WriteInt32(1, protoWriter);
                    break;
                case global::TorneVik.Common.TournamentType.ValidPublicTournament:
                    global::ProtoBuf.ProtoWriter.WriteInt32(2, protoWriter);
                    break;
                case global::TorneVik.Common.TournamentType.FriendsOnly:
                    global::ProtoBuf.ProtoWriter.WriteInt32(3, protoWriter);
                    break;
                case global::TorneVik.Common.TournamentType.HeadToHead:
                    global::ProtoBuf.ProtoWriter.WriteInt32(4, protoWriter);
                    break;
                case global::TorneVik.Common.TournamentType.PhantomCash:
                    global::ProtoBuf.ProtoWriter.WriteInt32(5, protoWriter);
                    break;
                default:
                    global::ProtoBuf.ProtoWriter.ThrowEnumException(protoWriter, obj);
                    break;
            }
        }

        /// <summary>
        /// Reads a bare int32 as a TournamentType. Like the status reader, it expects the field
        /// header to have been read already and does not loop. For 5 the result is PhantomCash.
        /// </summary>
        private static global::TorneVik.Common.TournamentType Read(global::TorneVik.Common.TournamentType obj, global::ProtoBuf.ProtoReader reader) {
            global::TorneVik.Common.TournamentType result = default(global::TorneVik.Common.TournamentType);
            int value = reader.ReadInt32();
            switch (value) {
                case 0:
                    result = global::TorneVik.Common.TournamentType.Local;
                    break;
                case 1:
                    result = global::TorneVik.Common.TournamentType.PublicTournament;
                    break;
                case 2:
                    result = global::TorneVik.Common.TournamentType.ValidPublicTournament;
                    break;
                case 3:
                    result = global::TorneVik.Common.TournamentType.FriendsOnly;
                    break;
                case 4:
                    result = global::TorneVik.Common.TournamentType.HeadToHead;
                    break;
                case 5:
                    result = global::TorneVik.Common.TournamentType.PhantomCash;
                    break;
                default:
                    reader.ThrowEnumException(typeof(global::TorneVik.Common.TournamentType), value);
                    break;
            }
            return result;
        }

        /// <summary>
        /// Writes a behavior record with fields 1 to 7. Each string field is written only when
        /// non-null, so an empty string is still sent as a zero-length value while a null one is
        /// left out. Weight on field 6 is always written.
        /// </summary>
        private static void Write(global::TorneVik.Common.UserBehaviorDto obj, global::ProtoBuf.ProtoWriter protoWriter) {
            if (((object)obj).GetType() != typeof(global::TorneVik.Common.UserBehaviorDto)) {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.UserBehaviorDto), ((object)obj).GetType());
            }
            {
                // For each string, the header and the value are written together or not at all,
                // since a header without its value would throw off every field after it.
                string oval1 = obj.Behavior;
                if (oval1 != null) {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, protoWriter);
                    global::ProtoBuf.ProtoWriter.WriteString(oval1, protoWriter);
                }
            }
            {
                string oval2 = obj.DisplayName;
                if (oval2 != null) {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, protoWriter);
                    global::ProtoBuf.ProtoWriter.WriteString(oval2, protoWriter);
                }
            }
            {
                string oval3 = obj.Description;
                if (oval3 != null) {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, protoWriter);
                    global::ProtoBuf.ProtoWriter.WriteString(oval3, protoWriter);
                }
            }
            {
                string oval4 = obj.NewGameImage;
                if (oval4 != null) {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, protoWriter);
                    global::ProtoBuf.ProtoWriter.WriteString(oval4, protoWriter);
                }
            }
            {
                string oval5 = obj.MainMenuImage;
                if (oval5 != null) {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, protoWriter);
                    global::ProtoBuf.ProtoWriter.WriteString(oval5, protoWriter);
                }
            }
            {
                // Weight is an int and has no null check, so a zero Weight is still written as
                // field 6.
                var oval6 = obj.Weight;
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, protoWriter);
                global::ProtoBuf.ProtoWriter.WriteInt32(oval6, protoWriter);
            }
            {
                string oval7 = obj.TrackingMetric;
                if (oval7 != null) {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.String, protoWriter);
                    global::ProtoBuf.ProtoWriter.WriteString(oval7, protoWriter);
                }
            }
        }

        /// <summary>
        /// Reads a behavior record by field numbers 1 to 7. Strings are assigned only when
        /// ReadString gives non-null, and Weight is assigned directly. If a field number repeats,
        /// the later value overwrites the earlier one.
        /// </summary>
        private static global::TorneVik.Common.UserBehaviorDto Read(global::TorneVik.Common.UserBehaviorDto obj, global::ProtoBuf.ProtoReader reader) {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0) {
                switch (num) {
                    case 1: {
                        if (obj == null) {
                            global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.UserBehaviorDto(), reader);
                        }
                        string oval2 = reader.ReadString();
                        if (((object)oval2) != null) {
                            obj.Behavior = oval2;
                        }
                        continue;
                    }
                    case 2: {
                        if (obj == null) {
                            global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.UserBehaviorDto(), reader);
                        }
                        string oval3 = reader.ReadString();
                        if (((object)oval3) != null) {
                            obj.DisplayName = oval3;
                        }
                        continue;
                    }
                    case 3: {
                        if (obj == null) {
                            global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.UserBehaviorDto(), reader);
                        }
                        string oval4 = reader.ReadString();
                        if (((object)oval4) != null) {
                            obj.Description = oval4;
                        }
                        continue;
                    }
                    case 4: {
                        if (obj == null) {
                            global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.UserBehaviorDto(), reader);
                        }
                        string oval5 = reader.ReadString();
                        if (((object)oval5) != null) {
                            obj.NewGameImage = oval5;
                        }
                        continue;
                    }
                    case 5: {
                        if (obj == null) {
                            global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.UserBehaviorDto(), reader);
                        }
                        string oval6 = reader.ReadString();
                        if (((object)oval6) != null) {
                            obj.MainMenuImage = oval6;
                        }
                        continue;
                    }
                    case 6: {
                        if (obj == null) {
                            global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.UserBehaviorDto(), reader);
                        }
                        int val7 = reader.ReadInt32();
                        obj.Weight = val7;
                        continue;
                    }
                    case 7: {
                        if (obj == null) {
                            global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.UserBehaviorDto(), reader);
                        }
                        string oval8 = reader.ReadString();
                        if (((object)oval8) != null) {
                            obj.TrackingMetric = oval8;
                        }
                        continue;
                    }
                    default: {
                        if (obj == null) {
                            global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.UserBehaviorDto(), reader);
                        }
                        reader.SkipField();
                        continue;
                    }
                }
            }
            if (obj == null) {
                global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.UserBehaviorDto(), reader);
            }
            return obj;
        }

        /// <summary>
        /// Writes a blowout stat: CreationDate on field 1, TotalPlayed on field 2, then Month,
        /// Score and OpponentScore on fields 101, 102 and 103. The close-games writer uses numbers
        /// 1 and 2 for the same two properties, so those shared values keep one wire layout across
        /// both types.
        /// </summary>
        private static void Write(global::TorneVik.Common.BiggestBlowoutStatDto obj, global::ProtoBuf.ProtoWriter protoWriter) {
            if (((object)obj).GetType() != typeof(global::TorneVik.Common.BiggestBlowoutStatDto)) {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.BiggestBlowoutStatDto), ((object)obj).GetType());
            }
            // CreationDate is nullable and is omitted when empty. When set,
            // BclHelpers.WriteDateTime encodes it as a nested value, which is why the header uses
            // the String wire type rather than a fixed-width one.
            if (obj.CreationDate != null) {
                {
                    var oval1 = obj.CreationDate.GetValueOrDefault();
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, protoWriter);
                    global::ProtoBuf.BclHelpers.WriteDateTime(oval1, protoWriter);
                }
            }
            {
                long oval2 = obj.TotalPlayed;
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, protoWriter);
                global::ProtoBuf.ProtoWriter.WriteInt64(oval2, protoWriter);
            }
            {
                // Month, Score and OpponentScore are written even when zero. A Score of 3 against
                // an OpponentScore of 21 goes out as the varints 3 and 21 under fields 102 and
                // 103.
                var oval101 = obj.Month;
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(101, global::ProtoBuf.WireType.Variant, protoWriter);
                global::ProtoBuf.ProtoWriter.WriteInt32(oval101, protoWriter);
            }
            {
                var oval102 = obj.Score;
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(102, global::ProtoBuf.WireType.Variant, protoWriter);
                global::ProtoBuf.ProtoWriter.WriteInt32(oval102, protoWriter);
            }
            {
                var oval103 = obj.OpponentScore;
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(103, global::ProtoBuf.WireType.Variant, protoWriter);
                global::ProtoBuf.ProtoWriter.WriteInt32(oval103, protoWriter);
            }
        }

        /// <summary>
        /// Reads a blowout stat, matching the writer's numbers 1, 2, 101, 102 and 103. Unknown
        /// numbers are skipped, and a repeated number overwrites the earlier value.
        /// </summary>
        private static global::TorneVik.Common.BiggestBlowoutStatDto Read(global::TorneVik.Common.BiggestBlowoutStatDto obj, global::ProtoBuf.ProtoReader reader) {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0) {
                switch (num) {
                    case 1: {
                        if (obj == null) {
                            global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.BiggestBlowoutStatDto(), reader);
                        }
                        // ReadDateTime reads the nested value that WriteDateTime produced.
                        // Assigning it makes CreationDate non-null, so the date is left unset only
                        // when field 1 is absent.
                        System.DateTime oval2 = global::ProtoBuf.BclHelpers.ReadDateTime(reader);
                        obj.CreationDate = oval2;
                        continue;
                    }
                    case 2: {
                        if (obj == null) {
                            global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.BiggestBlowoutStatDto(), reader);
                        }
                        long val3 = reader.ReadInt64();
                        obj.TotalPlayed = val3;
                        continue;
                    }
                    case 101: {
                        if (obj == null) {
                            global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.BiggestBlowoutStatDto(), reader);
                        }
                        int val4 = reader.ReadInt32();
                        obj.Month = val4;
                        continue;
                    }
                    case 102: {
                        if (obj == null) {
                            global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.BiggestBlowoutStatDto(), reader);
                        }
                        int val5 = reader.ReadInt32();
                        obj.Score = val5;
                        continue;
                    }
                    case 103: {
                        if (obj == null) {
                            global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.BiggestBlowoutStatDto(), reader);
                        }
                        int val6 = reader.ReadInt32();
                        obj.OpponentScore = val6;
                        continue;
                    }
                    default: {
                        if (obj == null) {
                            global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.BiggestBlowoutStatDto(), reader);
                        }
                        reader.SkipField();
                        continue;
                    }
                }
            }
            if (obj == null) {
                global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.BiggestBlowoutStatDto(), reader);
            }
            return obj;
        }

        /// <summary>
        /// Writes a close-games stat with the shared CreationDate and TotalPlayed on fields 1 and
        /// 2, and its Count as a 64-bit varint on field 101.
        /// </summary>
        private static void Write(global::TorneVik.Common.CloseGamesStatDto obj, global::ProtoBuf.ProtoWriter protoWriter) {
            if (((object)obj).GetType() != typeof(global::TorneVik.Common.CloseGamesStatDto)) {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.CloseGamesStatDto), ((object)obj).GetType());
            }
            if (obj.CreationDate != null) {
                {
                    var oval1 = obj.CreationDate.GetValueOrDefault();
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, protoWriter);
                    global::ProtoBuf.BclHelpers.WriteDateTime(oval1, protoWriter);
                }
            }
            {
                long oval2 = obj.TotalPlayed;
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, protoWriter);
                global::ProtoBuf.ProtoWriter.WriteInt64(oval2, protoWriter);
            }
            {
                // Count is a long and is always written, zero included. The reader uses ReadInt64
                // for field 101, so values beyond the int range come back intact.
                long oval101 = obj.Count;
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(101, global::ProtoBuf.WireType.Variant, protoWriter);
                global::ProtoBuf.ProtoWriter.WriteInt64(oval101, protoWriter);
            }
        }
        
        /// <summary>
        /// Reads a close-games stat with the same loop as the other readers. Field 101 is read as a
        /// 64-bit value into Count, and an empty message yields a new instance with CreationDate
        /// left at its initial value.
        /// </summary>
        private static global::TorneVik.Common.CloseGamesStatDto Read(global::TorneVik.Common.CloseGamesStatDto obj, global::ProtoBuf.ProtoReader reader) {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0) {
                switch (num) {
                    case 1: {
                        if (obj == null) {
                            global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.CloseGamesStatDto(), reader);
                        }
                        System.DateTime oval2 = global::ProtoBuf.BclHelpers.ReadDateTime(reader);
                        obj.CreationDate = oval2;
                        continue;
                    }
                    case 2: {
                        if (obj == null) {
                            global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.CloseGamesStatDto(), reader);
                        }
                        long val3 = reader.ReadInt64();
                        obj.TotalPlayed = val3;
                        continue;
                    }
                    case 101: {
                        if (obj == null) {
                            global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.CloseGamesStatDto(), reader);
                        }
                        long val4 = reader.ReadInt64();
                        obj.Count = val4;
                        continue;
                    }
                    default: {
                        if (obj == null) {
                            global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.CloseGamesStatDto(), reader);
                        }
                        reader.SkipField();
                        continue;
                    }
                }
            }
            if (obj == null) {
                global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.CloseGamesStatDto(), reader);
            }
            return obj;
        }
    }
}

#endregion
#pragma warning restore 1591, 0612, 3021
