/*
 * Reads and writes the leaderboard, buddies-leaderboard, finished-tournament and Response<T>
 * wrapper types as protobuf-net messages, one field at a time, through ProtoReader and
 * ProtoWriter. Each Read method loops over field headers. It creates its target object the first
 * time any field appears, known or unknown, then fills or merges the matching member and skips
 * unknown fields. When the stream holds no fields it still returns a new empty object. Each Write
 * method first rejects subtypes, then writes members in ascending field order and leaves out null
 * references and empty nullables. Nested messages go between paired StartSubItem/EndSubItem calls
 * that hand off to the overload for the member's type, and repeated members are read as runs of
 * one field number appended to the existing list.
 */
using System;
using System.Collections.Generic;
using ProtoBuf.Meta;
using TorneVik.Common;

namespace Pantheon.Client {
    public sealed partial class Serializers :  TypeModel {
        /// <summary>
        /// Deserializes into a, or into a new instance when a is null. Fields 1, 2 and 3 are the
        /// repeated Leaderboard, InviteList and Messages members, and any other field number is
        /// skipped. Lists already present on a are appended to, not replaced.
        /// </summary>
        private static TorneVik.Common.BuddiesLeaderboardUserInfoResponse Read(TorneVik.Common.BuddiesLeaderboardUserInfoResponse a, ProtoBuf.ProtoReader b) {
            int num;
            // ReadFieldHeader returns 0 at the end of the current message or sub-item, which ends
            // the loop. Only one handler runs per header, because each known-field branch ends in
            // continue and the unknown path falls through to SkipField.
            while ((num = b.ReadFieldHeader()) > 0) {
                List<TorneVik.Common.LeaderboardUserInfoEntry> list;
                List<TorneVik.Common.LeaderboardUserInfoEntry> list2;
                int fieldNumber;
                ProtoBuf.SubItemToken token;
                if (num != 1) {
                } else {
                    // The instance is created only when the first field arrives and is registered
                    // with the reader through NoteObject before any member is filled. The same
                    // guard repeats in every branch because any field may be the first one seen.
                    if (a == null) {
                        TorneVik.Common.BuddiesLeaderboardUserInfoResponse obj = new TorneVik.Common.BuddiesLeaderboardUserInfoResponse();
                        ProtoBuf.ProtoReader.NoteObject((object)obj, b);
                        a = obj;
                    }
                    // list2 keeps the reference the property held on entry, so the code can tell
                    // afterwards whether a new list had to be created.
                    list = a.Leaderboard;
                    list2 = list;
                    if (list == null) {
                        list = new List<TorneVik.Common.LeaderboardUserInfoEntry>();
                    }
                    // The field number is captured so the loop below keeps reading while the next
                    // header repeats it. For example, three consecutive field-1 entries are read
                    // in one pass, while a different next header ends the run and is handled by
                    // the outer loop.
                    fieldNumber = b.FieldNumber;
                    do {
                        List<TorneVik.Common.LeaderboardUserInfoEntry> list3 = list;
                        // Each entry is a length-delimited sub-message. The token from
                        // StartSubItem bounds the nested read so the LeaderboardUserInfoEntry
                        // reader stops at the entry's end, and EndSubItem must receive that same
                        // token.
                        token = ProtoBuf.ProtoReader.StartSubItem(b);
                        // Passing null makes the entry reader build a new object for every element
                        // instead of merging into an earlier one.
                        TorneVik.Common.LeaderboardUserInfoEntry obj3 = Read((TorneVik.Common.LeaderboardUserInfoEntry)null, b);
                        ProtoBuf.ProtoReader.EndSubItem(token, b);
                        list3.Add(obj3);
                    } while (b.TryReadFieldHeader(fieldNumber));
                    // The list is assigned back only when it was newly created; a list the
                    // property already held was appended to in place. Example: Leaderboard null
                    // and two entries read gives a new list of two, assigned here. Leaderboard
                    // holding one entry and two read leaves the same list with three and no setter
                    // call.
                    list2 = (object)list2 == (object)list ? null : list;
                    if (list2 != null) {
                        a.Leaderboard = list2;
                    }
                    continue;
                }
                if (num != 2) {
                } else {
                    if (a == null) {
                        TorneVik.Common.BuddiesLeaderboardUserInfoResponse obj4 = new TorneVik.Common.BuddiesLeaderboardUserInfoResponse();
                        ProtoBuf.ProtoReader.NoteObject((object)obj4, b);
                        a = obj4;
                    }
                    // Same append-or-create pattern as field 1, applied to InviteList with
                    // PlayerEntry sub-messages.
                    List<TorneVik.Common.PlayerEntry> list4 = a.InviteList;
                    List<TorneVik.Common.PlayerEntry> list5 = list4;
                    if (list4 == null) {
                        list4 = new List<TorneVik.Common.PlayerEntry>();
                    }
                    fieldNumber = b.FieldNumber;
                    do {
                        List<TorneVik.Common.PlayerEntry> list6 = list4;
                        token = ProtoBuf.ProtoReader.StartSubItem(b);
                        TorneVik.Common.PlayerEntry obj6 = Read((TorneVik.Common.PlayerEntry)null, b);
                        ProtoBuf.ProtoReader.EndSubItem(token, b);
                        list6.Add(obj6);
                    } while (b.TryReadFieldHeader(fieldNumber));
                    // Same reference test as for Leaderboard: InviteList is set only if it started
                    // out null.
                    list5 = (object)list5 == (object)list4 ? null : list4;
                    if (list5 != null) {
                        a.InviteList = list5;
                    }
                    continue;
                }
                if (num != 3) {
                } else {
                    if (a == null) {
                        TorneVik.Common.BuddiesLeaderboardUserInfoResponse obj8 = new TorneVik.Common.BuddiesLeaderboardUserInfoResponse();
                        ProtoBuf.ProtoReader.NoteObject((object)obj8, b);
                        a = obj8;
                    }
                    // Messages holds plain strings, so each element is read directly with
                    // ReadString and no sub-item token is needed.
                    List<string> list7 = a.Messages;
                    List<string> list8 = list7;
                    if (list7 == null) {
                        list7 = new List<string>();
                    }
                    fieldNumber = b.FieldNumber;
                    do {
                        list7.Add(b.ReadString());
                    } while (b.TryReadFieldHeader(fieldNumber));
                    list8 = (object)list8 == (object)list7 ? null : list7;
                    if (list8 != null) {
                        a.Messages = list8;
                    }
                    continue;
                }
                // Unknown field numbers still cause the instance to be created, so a message
                // holding only unrecognised fields yields an empty object rather than null.
                // SkipField then discards the value whatever its wire type.
                if (a == null) {
                    TorneVik.Common.BuddiesLeaderboardUserInfoResponse obj10 = new TorneVik.Common.BuddiesLeaderboardUserInfoResponse();
                    ProtoBuf.ProtoReader.NoteObject((object)obj10, b);
                    a = obj10;
                }
                b.SkipField();
            }
            // Reached when the message had no fields at all, so an empty payload also returns a
            // new, registered instance and the method never returns null.
            if (a == null) {
                TorneVik.Common.BuddiesLeaderboardUserInfoResponse obj11 = new TorneVik.Common.BuddiesLeaderboardUserInfoResponse();
                ProtoBuf.ProtoReader.NoteObject((object)obj11, b);
                a = obj11;
            }
            return a;
        }
        /// <summary>
        /// Serializes the Response wrapper: Error as field 1, IsSuccess as field 2, Trace as field
        /// 3 and the payload Data as field 101. a must not be null, since GetType is called on it
        /// first.
        /// </summary>
        private static void Write(TorneVik.Common.Response<TorneVik.Common.BuddiesLeaderboardUserInfoResponse> a, ProtoBuf.ProtoWriter b) {
            // Only the exact closed generic type is accepted. An instance of a derived class goes
            // to ThrowUnexpectedSubtype instead of being written in the base shape.
            if ((object)((object)a).GetType() != (object)typeof(TorneVik.Common.Response<TorneVik.Common.BuddiesLeaderboardUserInfoResponse>)) {
                ThrowUnexpectedSubtype(typeof(TorneVik.Common.Response<TorneVik.Common.BuddiesLeaderboardUserInfoResponse>), ((object)a).GetType());
            }
            // Error, IsSuccess and Trace are read through the non-generic Response base type. A
            // null Error writes nothing, so field 1 is then absent from the output.
            TorneVik.Common.Error error = ((TorneVik.Common.Response)a).Error;
            ProtoBuf.SubItemToken token;
            if ((object)error == null) {
            } else {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, b);
                // StartSubItem receives the object being written and returns the token that
                // EndSubItem needs to close the length-delimited region holding Error.
                token = ProtoBuf.ProtoWriter.StartSubItem((object)error, b);
                Write(error, b);
                ProtoBuf.ProtoWriter.EndSubItem(token, b);
            }
            // IsSuccess is written unconditionally, false included, so output from this writer
            // always contains field 2.
            bool isSuccess = ((TorneVik.Common.Response)a).IsSuccess;
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, b);
            ProtoBuf.ProtoWriter.WriteBoolean(isSuccess, b);
            string trace = ((TorneVik.Common.Response)a).Trace;
            if (trace == null) {
            } else {
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, b);
                ProtoBuf.ProtoWriter.WriteString(trace, b);
            }
            // Data uses field 101, separate from the wrapper's fields 1 to 3. Its contents come
            // from the Write overload for BuddiesLeaderboardUserInfoResponse inside a
            // length-delimited sub-item, and a null Data writes nothing.
            TorneVik.Common.BuddiesLeaderboardUserInfoResponse data = a.Data;
            if ((object)data == null) {
            } else {
                ProtoBuf.ProtoWriter.WriteFieldHeader(101, ProtoBuf.WireType.String, b);
                token = ProtoBuf.ProtoWriter.StartSubItem((object)data, b);
                Write(data, b);
                ProtoBuf.ProtoWriter.EndSubItem(token, b);
            }
        }
        /// <summary>
        /// Mirror of the writer above: fields 1, 2, 3 and 101 map to Error, IsSuccess, Trace and
        /// Data, other fields are skipped, and the result is never null.
        /// </summary>
        private static TorneVik.Common.Response<TorneVik.Common.BuddiesLeaderboardUserInfoResponse> Read(TorneVik.Common.Response<TorneVik.Common.BuddiesLeaderboardUserInfoResponse> a, ProtoBuf.ProtoReader b) {
            int num;
            while ((num = b.ReadFieldHeader()) > 0) {
                ProtoBuf.SubItemToken token;
                if (num != 1) {
                } else {
                    if (a == null) {
                        TorneVik.Common.Response<TorneVik.Common.BuddiesLeaderboardUserInfoResponse> obj = new TorneVik.Common.Response<TorneVik.Common.BuddiesLeaderboardUserInfoResponse>();
                        ProtoBuf.ProtoReader.NoteObject((object)obj, b);
                        a = obj;
                    }
                    // The current Error is passed to the nested reader, and only a non-null result
                    // is stored back, so an existing Error is never replaced with null.
                    TorneVik.Common.Error error = ((TorneVik.Common.Response)a).Error;
                    token = ProtoBuf.ProtoReader.StartSubItem(b);
                    TorneVik.Common.Error obj2 = Read(error, b);
                    ProtoBuf.ProtoReader.EndSubItem(token, b);
                    TorneVik.Common.Error obj3 = obj2;
                    if ((object)obj3 != null) {
                        ((TorneVik.Common.Response)a).Error = obj3;
                    }
                    continue;
                }
                if (num != 2) {
                } else {
                    if (a == null) {
                        TorneVik.Common.Response<TorneVik.Common.BuddiesLeaderboardUserInfoResponse> obj4 = new TorneVik.Common.Response<TorneVik.Common.BuddiesLeaderboardUserInfoResponse>();
                        ProtoBuf.ProtoReader.NoteObject((object)obj4, b);
                        a = obj4;
                    }
                    // Each field-2 value is assigned directly, so if the field repeats, the last
                    // occurrence wins.
                    bool isSuccess = b.ReadBoolean();
                    ((TorneVik.Common.Response)a).IsSuccess = isSuccess;
                    continue;
                }
                if (num != 3) {
                } else {
                    if (a == null) {
                        TorneVik.Common.Response<TorneVik.Common.BuddiesLeaderboardUserInfoResponse> obj6 = new TorneVik.Common.Response<TorneVik.Common.BuddiesLeaderboardUserInfoResponse>();
                        ProtoBuf.ProtoReader.NoteObject((object)obj6, b);
                        a = obj6;
                    }
                    // Trace is stored only when ReadString gives a non-null string; otherwise any
                    // existing Trace is kept.
                    string text = b.ReadString();
                    if (text != null) {
                        ((TorneVik.Common.Response)a).Trace = text;
                    }
                    continue;
                }
                if (num != 101) {
                } else {
                    if (a == null) {
                        TorneVik.Common.Response<TorneVik.Common.BuddiesLeaderboardUserInfoResponse> obj8 = new TorneVik.Common.Response<TorneVik.Common.BuddiesLeaderboardUserInfoResponse>();
                        ProtoBuf.ProtoReader.NoteObject((object)obj8, b);
                        a = obj8;
                    }
                    // The existing Data object is handed to the BuddiesLeaderboardUserInfoResponse
                    // reader above, which fills it when non-null and creates one otherwise. If
                    // field 101 appears twice, the second payload's list entries are therefore
                    // appended to the first.
                    TorneVik.Common.BuddiesLeaderboardUserInfoResponse data = a.Data;
                    token = ProtoBuf.ProtoReader.StartSubItem(b);
                    TorneVik.Common.BuddiesLeaderboardUserInfoResponse obj9 = Read(data, b);
                    ProtoBuf.ProtoReader.EndSubItem(token, b);
                    TorneVik.Common.BuddiesLeaderboardUserInfoResponse obj10 = obj9;
                    if ((object)obj10 != null) {
                        a.Data = obj10;
                    }
                    continue;
                }
                if (a == null) {
                    TorneVik.Common.Response<TorneVik.Common.BuddiesLeaderboardUserInfoResponse> obj11 = new TorneVik.Common.Response<TorneVik.Common.BuddiesLeaderboardUserInfoResponse>();
                    ProtoBuf.ProtoReader.NoteObject((object)obj11, b);
                    a = obj11;
                }
                b.SkipField();
            }
            if (a == null) {
                TorneVik.Common.Response<TorneVik.Common.BuddiesLeaderboardUserInfoResponse> obj12 = new TorneVik.Common.Response<TorneVik.Common.BuddiesLeaderboardUserInfoResponse>();
                ProtoBuf.ProtoReader.NoteObject((object)obj12, b);
                a = obj12;
            }
            return a;
        }
        /// <summary>
        /// Writes Rank and Score as optional int64 varints (fields 1 and 2), each PrizesWon item as
        /// its own field-3 sub-message, and PrizesWonRewardInboxId as field 4 when non-null.
        /// </summary>
        private static void Write(TorneVik.Common.FinishedTournamentPlayerDto a, ProtoBuf.ProtoWriter b) {
            if ((object)((object)a).GetType() != (object)typeof(TorneVik.Common.FinishedTournamentPlayerDto)) {
                ThrowUnexpectedSubtype(typeof(TorneVik.Common.FinishedTournamentPlayerDto), ((object)a).GetType());
            }
            System.Nullable<long> rank = a.Rank;
            // A null Rank writes nothing, while a Rank of 0 is still written, so null and zero
            // stay distinct across a write and read.
            if (rank.HasValue) {
                long value = rank.GetValueOrDefault();
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, b);
                ProtoBuf.ProtoWriter.WriteInt64(value, b);
            }
            // The rank local is reused to hold Score; the two values are independent.
            rank = a.Score;
            if (rank.HasValue) {
                long value2 = rank.GetValueOrDefault();
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, b);
                ProtoBuf.ProtoWriter.WriteInt64(value2, b);
            }
            // The list is not packed: each item gets its own header, so three prizes produce three
            // field-3 records. An empty list produces none, the same output as null.
            List<TorneVik.Common.TournamentCommodity> prizesWon = a.PrizesWon;
            if (prizesWon == null) {
            } else {
                List<TorneVik.Common.TournamentCommodity> list = prizesWon;
                foreach (TorneVik.Common.TournamentCommodity item in list) {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, b);
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem((object)item, b);
                    Write(item, b);
                    ProtoBuf.ProtoWriter.EndSubItem(token, b);
                }
            }
            string prizesWonRewardInboxId = a.PrizesWonRewardInboxId;
            if (prizesWonRewardInboxId == null) {
            } else {
                ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, b);
                ProtoBuf.ProtoWriter.WriteString(prizesWonRewardInboxId, b);
            }
        }
        /// <summary>
        /// Builds or fills a FinishedTournamentPlayerDto with the shared pattern: create on first
        /// field, read lists as runs, skip unknown fields, and never return null.
        /// </summary>
        private static TorneVik.Common.FinishedTournamentPlayerDto Read(TorneVik.Common.FinishedTournamentPlayerDto a, ProtoBuf.ProtoReader b) {
            int num;
            while ((num = b.ReadFieldHeader()) > 0) {
                System.Nullable<long> rank;
                if (num != 1) {
                } else {
                    if (a == null) {
                        TorneVik.Common.FinishedTournamentPlayerDto obj = new TorneVik.Common.FinishedTournamentPlayerDto();
                        ProtoBuf.ProtoReader.NoteObject((object)obj, b);
                        a = obj;
                    }
                    // Any field-1 value, 0 included, becomes a Nullable with HasValue true, so
                    // Rank stays null only when the field is absent.
                    rank = new System.Nullable<long>(b.ReadInt64());
                    a.Rank = rank;
                    continue;
                }
                if (num != 2) {
                } else {
                    if (a == null) {
                        TorneVik.Common.FinishedTournamentPlayerDto obj2 = new TorneVik.Common.FinishedTournamentPlayerDto();
                        ProtoBuf.ProtoReader.NoteObject((object)obj2, b);
                        a = obj2;
                    }
                    rank = new System.Nullable<long>(b.ReadInt64());
                    a.Score = rank;
                    continue;
                }
                if (num != 3) {
                } else {
                    if (a == null) {
                        TorneVik.Common.FinishedTournamentPlayerDto obj4 = new TorneVik.Common.FinishedTournamentPlayerDto();
                        ProtoBuf.ProtoReader.NoteObject((object)obj4, b);
                        a = obj4;
                    }
                    List<TorneVik.Common.TournamentCommodity> prizesWon = a.PrizesWon;
                    List<TorneVik.Common.TournamentCommodity> list = prizesWon;
                    if (prizesWon == null) {
                        prizesWon = new List<TorneVik.Common.TournamentCommodity>();
                    }
                    // Consecutive field-3 records are read as one run and appended to PrizesWon.
                    // The list is created only if it was null, and then assigned back below.
                    int fieldNumber = b.FieldNumber;
                    do {
                        List<TorneVik.Common.TournamentCommodity> list2 = prizesWon;
                        ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(b);
                        TorneVik.Common.TournamentCommodity obj6 = Read((TorneVik.Common.TournamentCommodity)null, b);
                        ProtoBuf.ProtoReader.EndSubItem(token, b);
                        list2.Add(obj6);
                    } while (b.TryReadFieldHeader(fieldNumber));
                    list = (object)list == (object)prizesWon ? null : prizesWon;
                    if (list != null) {
                        a.PrizesWon = list;
                    }
                    continue;
                }
                if (num != 4) {
                } else {
                    if (a == null) {
                        TorneVik.Common.FinishedTournamentPlayerDto obj7 = new TorneVik.Common.FinishedTournamentPlayerDto();
                        ProtoBuf.ProtoReader.NoteObject((object)obj7, b);
                        a = obj7;
                    }
                    // The inbox id replaces the previous value only for a non-null string.
                    string text = b.ReadString();
                    if (text != null) {
                        a.PrizesWonRewardInboxId = text;
                    }
                    continue;
                }
                if (a == null) {
                    TorneVik.Common.FinishedTournamentPlayerDto obj9 = new TorneVik.Common.FinishedTournamentPlayerDto();
                    ProtoBuf.ProtoReader.NoteObject((object)obj9, b);
                    a = obj9;
                }
                b.SkipField();
            }
            if (a == null) {
                TorneVik.Common.FinishedTournamentPlayerDto obj10 = new TorneVik.Common.FinishedTournamentPlayerDto();
                ProtoBuf.ProtoReader.NoteObject((object)obj10, b);
                a = obj10;
            }
            return a;
        }
        /// <summary>
        /// Writes the enum as field 1 holding a varint, mapping DefaultLoad, FriendsAndBetterLoad
        /// and SurroundingPlayers to 0, 1 and 2. For example, SurroundingPlayers produces header 1
        /// followed by value 2. Any other value, such as an undefined integer cast to the enum,
        /// reaches ThrowEnumException.
        /// </summary>
        private static void Write(TorneVik.Common.LeaderboardLoadBehavior a, ProtoBuf.ProtoWriter b) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, b);
            if (a == TorneVik.Common.LeaderboardLoadBehavior.DefaultLoad) {
                ProtoBuf.ProtoWriter.WriteInt32(0, b);
            } else if (a == TorneVik.Common.LeaderboardLoadBehavior.FriendsAndBetterLoad) {
                ProtoBuf.ProtoWriter.WriteInt32(1, b);
            } else if (a == TorneVik.Common.LeaderboardLoadBehavior.SurroundingPlayers) {
                ProtoBuf.ProtoWriter.WriteInt32(2, b);
            } else {
                ProtoBuf.ProtoWriter.ThrowEnumException(b, (object)a);
            }
        }
        /// <summary>
        /// Reads only the Int32 value, with no field header, and maps 0, 1 and 2 back to the three
        /// members; the parameter a is not used. Any other integer, for example 3, goes to
        /// ThrowEnumException.
        /// </summary>
        private static TorneVik.Common.LeaderboardLoadBehavior Read(TorneVik.Common.LeaderboardLoadBehavior a, ProtoBuf.ProtoReader b) {
            // Initialised to the default so the variable is assigned on every path, including the
            // one through ThrowEnumException.
            TorneVik.Common.LeaderboardLoadBehavior leaderboardLoadBehavior = default(TorneVik.Common.LeaderboardLoadBehavior);
            int num = b.ReadInt32();
            if (num == 0) {
                leaderboardLoadBehavior = TorneVik.Common.LeaderboardLoadBehavior.DefaultLoad;
            } else if (num == 1) {
                leaderboardLoadBehavior = TorneVik.Common.LeaderboardLoadBehavior.FriendsAndBetterLoad;
            } else if (num == 2) {
                leaderboardLoadBehavior = TorneVik.Common.LeaderboardLoadBehavior.SurroundingPlayers;
            } else {
                b.ThrowEnumException(typeof(TorneVik.Common.LeaderboardLoadBehavior), num);
            }
            return leaderboardLoadBehavior;
        }
        /// <summary>
        /// Same scheme with two members: DefaultRank is written as 0 and DenseRank as 1 under field
        /// 1, and any other value goes to ThrowEnumException.
        /// </summary>
        private static void Write(TorneVik.Common.LeaderboardRankMethod a, ProtoBuf.ProtoWriter b) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, b);
            if (a == TorneVik.Common.LeaderboardRankMethod.DefaultRank) {
                ProtoBuf.ProtoWriter.WriteInt32(0, b);
            } else if (a == TorneVik.Common.LeaderboardRankMethod.DenseRank) {
                ProtoBuf.ProtoWriter.WriteInt32(1, b);
            } else {
                ProtoBuf.ProtoWriter.ThrowEnumException(b, (object)a);
            }
        }
        /// <summary>
        /// Inverse of the writer above: 0 gives DefaultRank and 1 gives DenseRank. Anything else,
        /// for example 2, goes to ThrowEnumException, and a is ignored.
        /// </summary>
        private static TorneVik.Common.LeaderboardRankMethod Read(TorneVik.Common.LeaderboardRankMethod a, ProtoBuf.ProtoReader b) {
            TorneVik.Common.LeaderboardRankMethod leaderboardRankMethod = default(TorneVik.Common.LeaderboardRankMethod);
            int num = b.ReadInt32();
            if (num == 0) {
                leaderboardRankMethod = TorneVik.Common.LeaderboardRankMethod.DefaultRank;
            } else if (num == 1) {
                leaderboardRankMethod = TorneVik.Common.LeaderboardRankMethod.DenseRank;
            } else {
                b.ThrowEnumException(typeof(TorneVik.Common.LeaderboardRankMethod), num);
            }
            return leaderboardRankMethod;
        }
        /// <summary>
        /// Writes UserId (field 1, int32), Rank (2, int64) and Score (4, int64) every time, even
        /// when zero. DisplayRank (3) is written only when it has a value, and Player (5) only when
        /// non-null.
        /// </summary>
        private static void Write(TorneVik.Common.LeaderboardUserInfoEntry a, ProtoBuf.ProtoWriter b) {
            if ((object)((object)a).GetType() != (object)typeof(TorneVik.Common.LeaderboardUserInfoEntry)) {
                ThrowUnexpectedSubtype(typeof(TorneVik.Common.LeaderboardUserInfoEntry), ((object)a).GetType());
            }
            int userId = a.UserId;
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, b);
            ProtoBuf.ProtoWriter.WriteInt32(userId, b);
            long rank = a.Rank;
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, b);
            ProtoBuf.ProtoWriter.WriteInt64(rank, b);
            // DisplayRank falls between Rank and Score in field order and may be null. An entry
            // with Rank 7 and no DisplayRank writes fields 1, 2 and 4, plus 5 if Player is set.
            System.Nullable<long> displayRank = a.DisplayRank;
            if (displayRank.HasValue) {
                long value = displayRank.GetValueOrDefault();
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, b);
                ProtoBuf.ProtoWriter.WriteInt64(value, b);
            }
            long score = a.Score;
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, b);
            ProtoBuf.ProtoWriter.WriteInt64(score, b);
            TorneVik.Common.UserInfo player = a.Player;
            if ((object)player == null) {
            } else {
                ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, b);
                // Player is framed as a length-delimited sub-item; the token ties StartSubItem to
                // EndSubItem around the UserInfo writer.
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem((object)player, b);
                Write(player, b);
                ProtoBuf.ProtoWriter.EndSubItem(token, b);
            }
        }
        /// <summary>
        /// Reads the five entry fields. Each scalar assignment overwrites, so a repeated field
        /// keeps its last value, and the Player sub-message is read into the existing Player when
        /// there is one.
        /// </summary>
        private static TorneVik.Common.LeaderboardUserInfoEntry Read(TorneVik.Common.LeaderboardUserInfoEntry a, ProtoBuf.ProtoReader b) {
            int num;
            while ((num = b.ReadFieldHeader()) > 0) {
                int userId;
                if (num != 1) {
                } else {
                    if (a == null) {
                        TorneVik.Common.LeaderboardUserInfoEntry obj = new TorneVik.Common.LeaderboardUserInfoEntry();
                        ProtoBuf.ProtoReader.NoteObject((object)obj, b);
                        a = obj;
                    }
                    userId = b.ReadInt32();
                    a.UserId = userId;
                    continue;
                }
                long rank;
                if (num != 2) {
                } else {
                    if (a == null) {
                        TorneVik.Common.LeaderboardUserInfoEntry obj2 = new TorneVik.Common.LeaderboardUserInfoEntry();
                        ProtoBuf.ProtoReader.NoteObject((object)obj2, b);
                        a = obj2;
                    }
                    rank = b.ReadInt64();
                    a.Rank = rank;
                    continue;
                }
                if (num != 3) {
                } else {
                    if (a == null) {
                        TorneVik.Common.LeaderboardUserInfoEntry obj4 = new TorneVik.Common.LeaderboardUserInfoEntry();
                        ProtoBuf.ProtoReader.NoteObject((object)obj4, b);
                        a = obj4;
                    }
                    // Reading field 3 at all gives DisplayRank a value, 0 included; it stays null
                    // only when the field is absent.
                    System.Nullable<long> displayRank = new System.Nullable<long>(b.ReadInt64());
                    a.DisplayRank = displayRank;
                    continue;
                }
                if (num != 4) {
                } else {
                    if (a == null) {
                        TorneVik.Common.LeaderboardUserInfoEntry obj5 = new TorneVik.Common.LeaderboardUserInfoEntry();
                        ProtoBuf.ProtoReader.NoteObject((object)obj5, b);
                        a = obj5;
                    }
                    // The rank local is reused here to carry Score.
                    rank = b.ReadInt64();
                    a.Score = rank;
                    continue;
                }
                if (num != 5) {
                } else {
                    if (a == null) {
                        TorneVik.Common.LeaderboardUserInfoEntry obj7 = new TorneVik.Common.LeaderboardUserInfoEntry();
                        ProtoBuf.ProtoReader.NoteObject((object)obj7, b);
                        a = obj7;
                    }
                    // The current Player is passed to the UserInfo reader, and only a non-null
                    // result is stored, so an existing Player is not cleared.
                    TorneVik.Common.UserInfo player = a.Player;
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(b);
                    TorneVik.Common.UserInfo obj8 = Read(player, b);
                    ProtoBuf.ProtoReader.EndSubItem(token, b);
                    TorneVik.Common.UserInfo obj9 = obj8;
                    if ((object)obj9 != null) {
                        a.Player = obj9;
                    }
                    continue;
                }
                if (a == null) {
                    TorneVik.Common.LeaderboardUserInfoEntry obj10 = new TorneVik.Common.LeaderboardUserInfoEntry();
                    ProtoBuf.ProtoReader.NoteObject((object)obj10, b);
                    a = obj10;
                }
                b.SkipField();
            }
            if (a == null) {
                TorneVik.Common.LeaderboardUserInfoEntry obj11 = new TorneVik.Common.LeaderboardUserInfoEntry();
                ProtoBuf.ProtoReader.NoteObject((object)obj11, b);
                a = obj11;
            }
            return a;
        }
        /// <summary>
        /// Writes each Leaderboard entry as its own field-1 sub-message through the entry writer
        /// above, then TotalEntries as field 2, written even when 0. TotalEntries is stored on its
        /// own and is not computed here from the list length.
        /// </summary>
        private static void Write(TorneVik.Common.LeaderboardUserInfoResponse a, ProtoBuf.ProtoWriter b) {
            if ((object)((object)a).GetType() != (object)typeof(TorneVik.Common.LeaderboardUserInfoResponse)) {
                ThrowUnexpectedSubtype(typeof(TorneVik.Common.LeaderboardUserInfoResponse), ((object)a).GetType());
            }
            List<TorneVik.Common.LeaderboardUserInfoEntry> leaderboard = a.Leaderboard;
            if (leaderboard == null) {
            } else {
                List<TorneVik.Common.LeaderboardUserInfoEntry> list = leaderboard;
                // Entries are written in list order, and the reader appends them in the same
                // order, so position in the list is preserved.
                foreach (TorneVik.Common.LeaderboardUserInfoEntry item in list) {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, b);
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem((object)item, b);
                    Write(item, b);
                    ProtoBuf.ProtoWriter.EndSubItem(token, b);
                }
            }
            long totalEntries = a.TotalEntries;
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, b);
            ProtoBuf.ProtoWriter.WriteInt64(totalEntries, b);
        }
        /// <summary>
        /// Appends consecutive field-1 entries to Leaderboard, creating the list only when it is
        /// null, and overwrites TotalEntries from field 2. The result is never null.
        /// </summary>
        private static TorneVik.Common.LeaderboardUserInfoResponse Read(TorneVik.Common.LeaderboardUserInfoResponse a, ProtoBuf.ProtoReader b) {
            int num;
            while ((num = b.ReadFieldHeader()) > 0) {
                if (num != 1) {
                } else {
                    if (a == null) {
                        TorneVik.Common.LeaderboardUserInfoResponse obj = new TorneVik.Common.LeaderboardUserInfoResponse();
                        ProtoBuf.ProtoReader.NoteObject((object)obj, b);
                        a = obj;
                    }
                    List<TorneVik.Common.LeaderboardUserInfoEntry> leaderboard = a.Leaderboard;
                    List<TorneVik.Common.LeaderboardUserInfoEntry> list = leaderboard;
                    if (leaderboard == null) {
                        leaderboard = new List<TorneVik.Common.LeaderboardUserInfoEntry>();
                    }
                    int fieldNumber = b.FieldNumber;
                    do {
                        List<TorneVik.Common.LeaderboardUserInfoEntry> list2 = leaderboard;
                        ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(b);
                        TorneVik.Common.LeaderboardUserInfoEntry obj3 = Read((TorneVik.Common.LeaderboardUserInfoEntry)null, b);
                        ProtoBuf.ProtoReader.EndSubItem(token, b);
                        list2.Add(obj3);
                    } while (b.TryReadFieldHeader(fieldNumber));
                    // A new list is assigned back only when the property started out null; an
                    // existing list was filled in place.
                    list = (object)list == (object)leaderboard ? null : leaderboard;
                    if (list != null) {
                        a.Leaderboard = list;
                    }
                    continue;
                }
                if (num != 2) {
                } else {
                    if (a == null) {
                        TorneVik.Common.LeaderboardUserInfoResponse obj4 = new TorneVik.Common.LeaderboardUserInfoResponse();
                        ProtoBuf.ProtoReader.NoteObject((object)obj4, b);
                        a = obj4;
                    }
                    long totalEntries = b.ReadInt64();
                    a.TotalEntries = totalEntries;
                    continue;
                }
                if (a == null) {
                    TorneVik.Common.LeaderboardUserInfoResponse obj6 = new TorneVik.Common.LeaderboardUserInfoResponse();
                    ProtoBuf.ProtoReader.NoteObject((object)obj6, b);
                    a = obj6;
                }
                b.SkipField();
            }
            if (a == null) {
                TorneVik.Common.LeaderboardUserInfoResponse obj7 = new TorneVik.Common.LeaderboardUserInfoResponse();
                ProtoBuf.ProtoReader.NoteObject((object)obj7, b);
                a = obj7;
            }
            return a;
        }
        /// <summary>
        /// Same wrapper layout as the buddies variant: Error at 1 when non-null, IsSuccess at 2
        /// always, Trace at 3 when non-null, and the LeaderboardUserInfoResponse payload at 101
        /// through the writer above.
        /// </summary>
        private static void Write(TorneVik.Common.Response<TorneVik.Common.LeaderboardUserInfoResponse> a, ProtoBuf.ProtoWriter b) {
            if ((object)((object)a).GetType() != (object)typeof(TorneVik.Common.Response<TorneVik.Common.LeaderboardUserInfoResponse>)) {
                ThrowUnexpectedSubtype(typeof(TorneVik.Common.Response<TorneVik.Common.LeaderboardUserInfoResponse>), ((object)a).GetType());
            }
            TorneVik.Common.Error error = ((TorneVik.Common.Response)a).Error;
            ProtoBuf.SubItemToken token;
            if ((object)error == null) {
            } else {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, b);
                token = ProtoBuf.ProtoWriter.StartSubItem((object)error, b);
                Write(error, b);
                ProtoBuf.ProtoWriter.EndSubItem(token, b);
            }
            // IsSuccess is written even when false, so field 2 is always present in this writer's
            // output.
            bool isSuccess = ((TorneVik.Common.Response)a).IsSuccess;
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, b);
            ProtoBuf.ProtoWriter.WriteBoolean(isSuccess, b);
            string trace = ((TorneVik.Common.Response)a).Trace;
            if (trace == null) {
            } else {
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, b);
                ProtoBuf.ProtoWriter.WriteString(trace, b);
            }
            // A null Data leaves field 101 out entirely. A non-null one is framed as a
            // length-delimited sub-item around the LeaderboardUserInfoResponse writer.
            TorneVik.Common.LeaderboardUserInfoResponse data = a.Data;
            if ((object)data == null) {
            } else {
                ProtoBuf.ProtoWriter.WriteFieldHeader(101, ProtoBuf.WireType.String, b);
                token = ProtoBuf.ProtoWriter.StartSubItem((object)data, b);
                Write(data, b);
                ProtoBuf.ProtoWriter.EndSubItem(token, b);
            }
        }
    }
}
