/*
 * Reads and writes protobuf wire data for the `Serializers` type model. It covers puzzle progress,
 * its `Response` wrapper and level-start requests, plus the idle chest, coin, random-collect and
 * config messages. Each `Write` overload checks the exact runtime type, then emits field headers
 * and values in field-number order. Null references are skipped, but value-typed members are
 * always written. Each `Read` overload loops over field headers until none remain, creates and
 * registers the target only when needed, merges into any instance it was given, appends repeated
 * entries to existing lists, and skips unknown fields. Nested messages go through
 * `StartSubItem`/`EndSubItem` and the matching overload, so a `Write` and its `Read` must agree on
 * every field number and wire type.
 */
using System;
using System.Collections.Generic;
using ProtoBuf.Meta;
using Pantheon.Common.Modules.Puzzles.Game;
using TorneVik.Common;
using Pantheon.Common.Modules.Idle;

namespace Pantheon.Client
{
    public sealed partial class Serializers : TypeModel
    {
        /// <summary>
        /// Merges one puzzle progress message into `obj`, or into a new instance when `obj` is
        /// null, and returns the result. Fields 1, 2 and 5 are varint int32 values, 3 and 8 are
        /// booleans, 7 is a string, and 4 and 6 are repeated strings. Any other field number is
        /// skipped. The `Response` reader below calls this for field 101 with the response's
        /// current `Data`, so a second field 101 in the same stream merges into the same object
        /// rather than replacing it.
        /// </summary>
        private static Pantheon.Common.Modules.Puzzles.Game.PuzzleProgressDto Read(Pantheon.Common.Modules.Puzzles.Game.PuzzleProgressDto obj, ProtoBuf.ProtoReader reader)
        {
            int num;
            // `ReadFieldHeader` returns 0 once the current message or sub-item has no fields left,
            // and that ends the loop. Fields may arrive in any order. If a scalar field appears
            // twice, the later value overwrites the earlier one.
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                int num1;
                switch (num)
                {
                    case 1:
                        {
                            // The target is built only when the first field arrives, and in every
                            // case `NoteObject` registers it with the reader before any member is
                            // assigned. Each case repeats this guard because any field may come
                            // first.
                            if (obj == null)
                            {
                                Pantheon.Common.Modules.Puzzles.Game.PuzzleProgressDto puzzleProgressDto = new Pantheon.Common.Modules.Puzzles.Game.PuzzleProgressDto();
                                ProtoBuf.ProtoReader.NoteObject(puzzleProgressDto, reader);
                                obj = puzzleProgressDto;
                            }
                            // Wire type varint decoded as int32. `num1` is shared by cases 1, 2
                            // and 5 and only carries the value to the setter.
                            num1 = reader.ReadInt32();
                            obj.LocationId = num1;
                            continue;
                        }
                    case 2:
                        {
                            if (obj == null)
                            {
                                Pantheon.Common.Modules.Puzzles.Game.PuzzleProgressDto puzzleProgressDto1 = new Pantheon.Common.Modules.Puzzles.Game.PuzzleProgressDto();
                                ProtoBuf.ProtoReader.NoteObject(puzzleProgressDto1, reader);
                                obj = puzzleProgressDto1;
                            }
                            num1 = reader.ReadInt32();
                            obj.LocationPuzzle = num1;
                            continue;
                        }
                    case 3:
                        {
                            if (obj == null)
                            {
                                Pantheon.Common.Modules.Puzzles.Game.PuzzleProgressDto puzzleProgressDto2 = new Pantheon.Common.Modules.Puzzles.Game.PuzzleProgressDto();
                                ProtoBuf.ProtoReader.NoteObject(puzzleProgressDto2, reader);
                                obj = puzzleProgressDto2;
                            }
                            // Booleans travel as varints, and `ReadBoolean` turns the decoded
                            // value into `true` or `false` for `Active`.
                            bool flag = reader.ReadBoolean();
                            obj.Active = flag;
                            continue;
                        }
                    case 4:
                        {
                            if (obj == null)
                            {
                                Pantheon.Common.Modules.Puzzles.Game.PuzzleProgressDto puzzleProgressDto3 = new Pantheon.Common.Modules.Puzzles.Game.PuzzleProgressDto();
                                ProtoBuf.ProtoReader.NoteObject(puzzleProgressDto3, reader);
                                obj = puzzleProgressDto3;
                            }
                            // `strs1` keeps the list the object already held, so the code can tell
                            // afterwards whether a new list had to be made. When the property is
                            // null, a fresh list collects the entries instead.
                            List<string> strs = obj.PreloadBoosters;
                            List<string> strs1 = strs;
                            if (strs == null)
                            {
                                strs = new List<string>();
                            }
                            // The current field number is saved so the do/while keeps consuming
                            // adjacent entries with that same number. `TryReadFieldHeader` only
                            // advances when the next header matches, which leaves a different
                            // field for the outer loop.
                            int fieldNumber = reader.FieldNumber;
                            do
                            {
                                strs.Add(reader.ReadString());
                            }
                            while (reader.TryReadFieldHeader(fieldNumber));
                            // Worked trace: `PreloadBoosters` is null and the stream holds field 4
                            // "a" then field 4 "b". A new list gets ["a","b"], `strs1` is null so
                            // it differs from `strs`, and the setter stores the list. If the
                            // property already held ["x"], the entries are appended in place to
                            // give ["x","a","b"], the comparison yields null, and the setter is
                            // not called.
                            strs1 = (strs1 == strs ? null : strs);
                            if (strs1 != null)
                            {
                                obj.PreloadBoosters = strs1;
                            }
                            continue;
                        }
                    case 5:
                        {
                            if (obj == null)
                            {
                                Pantheon.Common.Modules.Puzzles.Game.PuzzleProgressDto puzzleProgressDto4 = new Pantheon.Common.Modules.Puzzles.Game.PuzzleProgressDto();
                                ProtoBuf.ProtoReader.NoteObject(puzzleProgressDto4, reader);
                                obj = puzzleProgressDto4;
                            }
                            num1 = reader.ReadInt32();
                            obj.ExtraMovesUsed = num1;
                            continue;
                        }
                    case 6:
                        {
                            if (obj == null)
                            {
                                Pantheon.Common.Modules.Puzzles.Game.PuzzleProgressDto puzzleProgressDto5 = new Pantheon.Common.Modules.Puzzles.Game.PuzzleProgressDto();
                                ProtoBuf.ProtoReader.NoteObject(puzzleProgressDto5, reader);
                                obj = puzzleProgressDto5;
                            }
                            // Same list handling as field 4. If field 6 shows up again later,
                            // separated by another field, the outer loop returns here and appends
                            // to the list stored on the first pass rather than starting over.
                            List<string> strs2 = obj.Boosters;
                            List<string> strs3 = strs2;
                            if (strs2 == null)
                            {
                                strs2 = new List<string>();
                            }
                            int fieldNumber1 = reader.FieldNumber;
                            do
                            {
                                strs2.Add(reader.ReadString());
                            }
                            while (reader.TryReadFieldHeader(fieldNumber1));
                            strs3 = (strs3 == strs2 ? null : strs2);
                            if (strs3 != null)
                            {
                                obj.Boosters = strs3;
                            }
                            continue;
                        }
                    case 7:
                        {
                            if (obj == null)
                            {
                                Pantheon.Common.Modules.Puzzles.Game.PuzzleProgressDto puzzleProgressDto6 = new Pantheon.Common.Modules.Puzzles.Game.PuzzleProgressDto();
                                ProtoBuf.ProtoReader.NoteObject(puzzleProgressDto6, reader);
                                obj = puzzleProgressDto6;
                            }
                            // When `ReadString` returns null, the assignment is skipped and
                            // `PuzzleMode` keeps its current value.
                            string str = reader.ReadString();
                            if (str != null)
                            {
                                obj.PuzzleMode = str;
                            }
                            continue;
                        }
                    case 8:
                        {
                            if (obj == null)
                            {
                                Pantheon.Common.Modules.Puzzles.Game.PuzzleProgressDto puzzleProgressDto7 = new Pantheon.Common.Modules.Puzzles.Game.PuzzleProgressDto();
                                ProtoBuf.ProtoReader.NoteObject(puzzleProgressDto7, reader);
                                obj = puzzleProgressDto7;
                            }
                            // Field 8 is a varint boolean stored as `IsAccessible`, read the same
                            // way as field 3.
                            bool flag1 = reader.ReadBoolean();
                            obj.IsAccessible = flag1;
                            continue;
                        }
                    default:
                        {
                            // Unknown field numbers are still enough to create the target, so a
                            // message holding only unrecognised fields yields an empty instance,
                            // not null.
                            if (obj == null)
                            {
                                Pantheon.Common.Modules.Puzzles.Game.PuzzleProgressDto puzzleProgressDto8 = new Pantheon.Common.Modules.Puzzles.Game.PuzzleProgressDto();
                                ProtoBuf.ProtoReader.NoteObject(puzzleProgressDto8, reader);
                                obj = puzzleProgressDto8;
                            }
                            // `SkipField` consumes the unknown field's payload according to its
                            // wire type, so the next `ReadFieldHeader` lands on a valid header.
                            reader.SkipField();
                            continue;
                        }
                }
            }
            // A zero-length message never enters the loop, so this guarantees a non-null return.
            // For example, an empty field 101 in a response still produces a `PuzzleProgressDto`
            // for `Data`.
            if (obj == null)
            {
                Pantheon.Common.Modules.Puzzles.Game.PuzzleProgressDto puzzleProgressDto9 = new Pantheon.Common.Modules.Puzzles.Game.PuzzleProgressDto();
                ProtoBuf.ProtoReader.NoteObject(puzzleProgressDto9, reader);
                obj = puzzleProgressDto9;
            }
            return obj;
        }

        /// <summary>
        /// Writes the response envelope: `Error` at 1, `IsSuccess` at 2 and `Trace` at 3, then the
        /// payload at 101. `obj` must not be null, because `GetType` is called on it first.
        /// </summary>
        private static void Write(Response<Pantheon.Common.Modules.Puzzles.Game.PuzzleProgressDto> obj, ProtoBuf.ProtoWriter writer)
        {
            // This is an exact type comparison. A derived response type is rejected through
            // `ThrowUnexpectedSubtype`, since this overload writes only the fields listed here.
            if (obj.GetType() != typeof(Response<Pantheon.Common.Modules.Puzzles.Game.PuzzleProgressDto>))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(Response<Pantheon.Common.Modules.Puzzles.Game.PuzzleProgressDto>), obj.GetType());
            }
            Error error = obj.Error;
            if (error != null)
            {
                // `Error` is written as a length-delimited sub-message. The header uses
                // `WireType.String`, `StartSubItem` opens the body, the `Error` overload fills it,
                // and `EndSubItem` closes it with its token. Tokens must be closed in the order
                // they were opened.
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                ProtoBuf.SubItemToken subItemToken = ProtoBuf.ProtoWriter.StartSubItem(error, writer);
                Write(error, writer);
                ProtoBuf.ProtoWriter.EndSubItem(subItemToken, writer);
            }
            // `IsSuccess` is written unconditionally, so a false value goes on the wire too,
            // unlike the nullable members around it.
            bool isSuccess = obj.IsSuccess;
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteBoolean(isSuccess, writer);
            // `Trace` is emitted only when non-null. On read, an absent field 3 leaves whatever
            // the new `Response` instance held.
            string trace = obj.Trace;
            if (trace != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(trace, writer);
            }
            Pantheon.Common.Modules.Puzzles.Game.PuzzleProgressDto data = obj.Data;
            if (data != null)
            {
                // Field 101 carries the payload. The `Read` overload below matches it in its
                // default branch because its switch cases cover only 1 to 3. Renumbering on either
                // side breaks round trips.
                ProtoBuf.ProtoWriter.WriteFieldHeader(101, ProtoBuf.WireType.String, writer);
                ProtoBuf.SubItemToken subItemToken1 = ProtoBuf.ProtoWriter.StartSubItem(data, writer);
                Write(data, writer);
                ProtoBuf.ProtoWriter.EndSubItem(subItemToken1, writer);
            }
        }

        /// <summary>
        /// Merges a response envelope into `obj`, or into a new instance, and returns it. Nested
        /// `Error` and `Data` messages are read into the objects already present, so repeated
        /// occurrences merge rather than replace.
        /// </summary>
        private static Response<Pantheon.Common.Modules.Puzzles.Game.PuzzleProgressDto> Read(Response<Pantheon.Common.Modules.Puzzles.Game.PuzzleProgressDto> obj, ProtoBuf.ProtoReader reader)
        {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        {
                            if (obj == null)
                            {
                                Response<Pantheon.Common.Modules.Puzzles.Game.PuzzleProgressDto> response = new Response<Pantheon.Common.Modules.Puzzles.Game.PuzzleProgressDto>();
                                ProtoBuf.ProtoReader.NoteObject(response, reader);
                                obj = response;
                            }
                            // The existing `Error` is passed as the seed so nested fields merge
                            // into it. The value returned replaces `obj.Error` only when it is
                            // non-null.
                            Error error = obj.Error;
                            // `StartSubItem` limits the reader to the nested message's length, so
                            // the nested `Read`'s header loop stops at its end. `EndSubItem` then
                            // returns to the outer message at the right position.
                            ProtoBuf.SubItemToken subItemToken = ProtoBuf.ProtoReader.StartSubItem(reader);
                            Error error1 = Read(error, reader);
                            ProtoBuf.ProtoReader.EndSubItem(subItemToken, reader);
                            Error error2 = error1;
                            if (error2 != null)
                            {
                                obj.Error = error2;
                            }
                            continue;
                        }
                    case 2:
                        {
                            if (obj == null)
                            {
                                Response<Pantheon.Common.Modules.Puzzles.Game.PuzzleProgressDto> response1 = new Response<Pantheon.Common.Modules.Puzzles.Game.PuzzleProgressDto>();
                                ProtoBuf.ProtoReader.NoteObject(response1, reader);
                                obj = response1;
                            }
                            // `IsSuccess` is read as a varint boolean. If field 2 is absent, the
                            // property keeps the value the instance started with.
                            bool flag = reader.ReadBoolean();
                            obj.IsSuccess = flag;
                            continue;
                        }
                    case 3:
                        {
                            if (obj == null)
                            {
                                Response<Pantheon.Common.Modules.Puzzles.Game.PuzzleProgressDto> response2 = new Response<Pantheon.Common.Modules.Puzzles.Game.PuzzleProgressDto>();
                                ProtoBuf.ProtoReader.NoteObject(response2, reader);
                                obj = response2;
                            }
                            // A null string leaves `Trace` unchanged.
                            string str = reader.ReadString();
                            if (str != null)
                            {
                                obj.Trace = str;
                            }
                            continue;
                        }
                    default:
                        {
                            // 101 is checked here because the switch has no case for it. Any other
                            // unmatched number falls through to the skip below.
                            if (num == 101)
                            {
                                if (obj == null)
                                {
                                    Response<Pantheon.Common.Modules.Puzzles.Game.PuzzleProgressDto> response3 = new Response<Pantheon.Common.Modules.Puzzles.Game.PuzzleProgressDto>();
                                    ProtoBuf.ProtoReader.NoteObject(response3, reader);
                                    obj = response3;
                                }
                                // The current `Data`, possibly null, seeds the `PuzzleProgressDto`
                                // reader above, which fills it in place or creates a new object.
                                Pantheon.Common.Modules.Puzzles.Game.PuzzleProgressDto data = obj.Data;
                                ProtoBuf.SubItemToken subItemToken1 = ProtoBuf.ProtoReader.StartSubItem(reader);
                                Pantheon.Common.Modules.Puzzles.Game.PuzzleProgressDto puzzleProgressDto = Read(data, reader);
                                ProtoBuf.ProtoReader.EndSubItem(subItemToken1, reader);
                                Pantheon.Common.Modules.Puzzles.Game.PuzzleProgressDto puzzleProgressDto1 = puzzleProgressDto;
                                // The reader above never returns null, so in practice `Data` is
                                // always set once field 101 has been seen.
                                if (puzzleProgressDto1 != null)
                                {
                                    obj.Data = puzzleProgressDto1;
                                }
                                continue;
                            }
                            if (obj == null)
                            {
                                Response<Pantheon.Common.Modules.Puzzles.Game.PuzzleProgressDto> response4 = new Response<Pantheon.Common.Modules.Puzzles.Game.PuzzleProgressDto>();
                                ProtoBuf.ProtoReader.NoteObject(response4, reader);
                                obj = response4;
                            }
                            // Unknown fields, including any numbers between 4 and 100, are skipped
                            // so newer senders with extra fields can still be read.
                            reader.SkipField();
                            continue;
                        }
                }
            }
            // Guarantees a non-null envelope even for a zero-length message.
            if (obj == null)
            {
                Response<Pantheon.Common.Modules.Puzzles.Game.PuzzleProgressDto> response5 = new Response<Pantheon.Common.Modules.Puzzles.Game.PuzzleProgressDto>();
                ProtoBuf.ProtoReader.NoteObject(response5, reader);
                obj = response5;
            }
            return obj;
        }

        /// <summary>
        /// Writes `PreLevelBoosters` as repeated field 1, with a separate header for each element
        /// rather than a packed block, then `LocationMeta` as field 2. A null or empty list writes
        /// nothing for field 1. The `Read` overload then leaves the property as the constructor set
        /// it.
        /// </summary>
        private static void Write(Pantheon.Common.Modules.Puzzles.Game.StartLevelRequest obj, ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(Pantheon.Common.Modules.Puzzles.Game.StartLevelRequest))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(Pantheon.Common.Modules.Puzzles.Game.StartLevelRequest), obj.GetType());
            }
            // Only the null check guards the list. An empty list simply produces no loop
            // iterations.
            List<string> preLevelBoosters = obj.PreLevelBoosters;
            if (preLevelBoosters != null)
            {
                // The `List<string>` enumerator is disposed in the `finally` block whether or not
                // a write throws. Changing the list during the loop makes `MoveNext` throw.
                List<string>.Enumerator enumerator = preLevelBoosters.GetEnumerator();
                try
                {
                    while (enumerator.MoveNext())
                    {
                        string current = enumerator.Current;
                        // Each element gets its own field 1 header. The reader's do/while gathers
                        // consecutive field 1 entries back into one list in the same order.
                        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                        ProtoBuf.ProtoWriter.WriteString(current, writer);
                    }
                }
                finally
                {
                    enumerator.Dispose();
                }
            }
            // `LocationMeta` is written after the boosters as field 2 and only when it is
            // non-null.
            string locationMeta = obj.LocationMeta;
            if (locationMeta != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(locationMeta, writer);
            }
        }

        /// <summary>
        /// Merges a level-start request into `obj`, or into a new instance, and returns it. Booster
        /// entries are appended to the existing list, and `LocationMeta` is replaced only by a
        /// non-null string.
        /// </summary>
        private static Pantheon.Common.Modules.Puzzles.Game.StartLevelRequest Read(Pantheon.Common.Modules.Puzzles.Game.StartLevelRequest obj, ProtoBuf.ProtoReader reader)
        {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        {
                            if (obj == null)
                            {
                                Pantheon.Common.Modules.Puzzles.Game.StartLevelRequest startLevelRequest = new Pantheon.Common.Modules.Puzzles.Game.StartLevelRequest();
                                ProtoBuf.ProtoReader.NoteObject(startLevelRequest, reader);
                                obj = startLevelRequest;
                            }
                            // Same pattern as the puzzle progress lists. Entries are appended to
                            // an existing list without calling the setter, and a new list is
                            // created and assigned only when the property was null.
                            List<string> strs = obj.PreLevelBoosters;
                            List<string> strs1 = strs;
                            if (strs == null)
                            {
                                strs = new List<string>();
                            }
                            // The saved field number keeps the do/while on consecutive field 1
                            // entries. The first non-matching header returns control to the outer
                            // loop.
                            int fieldNumber = reader.FieldNumber;
                            do
                            {
                                strs.Add(reader.ReadString());
                            }
                            while (reader.TryReadFieldHeader(fieldNumber));
                            // Trace: a fresh object whose list is null reads field 1 "x" and gets
                            // a new list ["x"] through the setter. A second read into that same
                            // object appends to it, giving two entries, without calling the setter
                            // again.
                            strs1 = (strs1 == strs ? null : strs);
                            if (strs1 != null)
                            {
                                obj.PreLevelBoosters = strs1;
                            }
                            continue;
                        }
                    case 2:
                        {
                            if (obj == null)
                            {
                                Pantheon.Common.Modules.Puzzles.Game.StartLevelRequest startLevelRequest1 = new Pantheon.Common.Modules.Puzzles.Game.StartLevelRequest();
                                ProtoBuf.ProtoReader.NoteObject(startLevelRequest1, reader);
                                obj = startLevelRequest1;
                            }
                            // A null result leaves `LocationMeta` as it was.
                            string str = reader.ReadString();
                            if (str != null)
                            {
                                obj.LocationMeta = str;
                            }
                            continue;
                        }
                    default:
                        {
                            // Unknown fields still force creation, so the method never returns
                            // null after reading any field.
                            if (obj == null)
                            {
                                Pantheon.Common.Modules.Puzzles.Game.StartLevelRequest startLevelRequest2 = new Pantheon.Common.Modules.Puzzles.Game.StartLevelRequest();
                                ProtoBuf.ProtoReader.NoteObject(startLevelRequest2, reader);
                                obj = startLevelRequest2;
                            }
                            reader.SkipField();
                            continue;
                        }
                }
            }
            // A zero-length message ends up here and still yields a new, registered instance.
            if (obj == null)
            {
                Pantheon.Common.Modules.Puzzles.Game.StartLevelRequest startLevelRequest3 = new Pantheon.Common.Modules.Puzzles.Game.StartLevelRequest();
                ProtoBuf.ProtoReader.NoteObject(startLevelRequest3, reader);
                obj = startLevelRequest3;
            }
            return obj;
        }

        /// <summary>
        /// Writes an idle chest config: `Key` at 1, `Order` at 2, `CostMultiplier` at 3, then
        /// `Location`, `PrizeBox` and `Visuals` at 4 to 6. `obj` must be non-null because `GetType`
        /// is called on it. The config response writer calls this once for each chest element.
        /// </summary>
        private static void Write(Pantheon.Common.Modules.Idle.IdleChestConfigDto obj, ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(Pantheon.Common.Modules.Idle.IdleChestConfigDto))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(Pantheon.Common.Modules.Idle.IdleChestConfigDto), obj.GetType());
            }
            // Null strings are omitted entirely. The reader then keeps whatever value the new
            // instance was built with.
            string key = obj.Key;
            if (key != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(key, writer);
            }
            // `Order` is always written, even when zero. It is a varint, and under protobuf
            // encoding a negative int32 varint takes ten bytes.
            int order = obj.Order;
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(order, writer);
            // `CostMultiplier` is written as `Fixed64`, eight bytes of IEEE double, whatever its
            // value. For example, 1.5 always takes eight bytes after its header. `Read` uses
            // `ReadDouble` for field 3, and the wire types must match.
            double costMultiplier = obj.CostMultiplier;
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Fixed64, writer);
            ProtoBuf.ProtoWriter.WriteDouble(costMultiplier, writer);
            string location = obj.Location;
            if (location != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(location, writer);
            }
            string prizeBox = obj.PrizeBox;
            if (prizeBox != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(prizeBox, writer);
            }
            string visuals = obj.Visuals;
            if (visuals != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(visuals, writer);
            }
        }

        /// <summary>
        /// Merges an idle chest config into `obj`, or into a new instance, and returns it. The
        /// config response reader calls this with a null seed for every chest entry, so each entry
        /// becomes a separate new object.
        /// </summary>
        private static Pantheon.Common.Modules.Idle.IdleChestConfigDto Read(Pantheon.Common.Modules.Idle.IdleChestConfigDto obj, ProtoBuf.ProtoReader reader)
        {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                // One local `str` is shared by the four string cases. A null read leaves the
                // matching property untouched.
                string str;
                switch (num)
                {
                    case 1:
                        {
                            if (obj == null)
                            {
                                Pantheon.Common.Modules.Idle.IdleChestConfigDto idleChestConfigDto = new Pantheon.Common.Modules.Idle.IdleChestConfigDto();
                                ProtoBuf.ProtoReader.NoteObject(idleChestConfigDto, reader);
                                obj = idleChestConfigDto;
                            }
                            str = reader.ReadString();
                            if (str != null)
                            {
                                obj.Key = str;
                            }
                            continue;
                        }
                    case 2:
                        {
                            if (obj == null)
                            {
                                Pantheon.Common.Modules.Idle.IdleChestConfigDto idleChestConfigDto1 = new Pantheon.Common.Modules.Idle.IdleChestConfigDto();
                                ProtoBuf.ProtoReader.NoteObject(idleChestConfigDto1, reader);
                                obj = idleChestConfigDto1;
                            }
                            // `Order` is read back as int32 from the varint written by the `Write`
                            // overload above.
                            int num1 = reader.ReadInt32();
                            obj.Order = num1;
                            continue;
                        }
                    case 3:
                        {
                            if (obj == null)
                            {
                                Pantheon.Common.Modules.Idle.IdleChestConfigDto idleChestConfigDto2 = new Pantheon.Common.Modules.Idle.IdleChestConfigDto();
                                ProtoBuf.ProtoReader.NoteObject(idleChestConfigDto2, reader);
                                obj = idleChestConfigDto2;
                            }
                            // `ReadDouble` expects the eight-byte fixed value that the `Write`
                            // overload emits for field 3.
                            double num2 = reader.ReadDouble();
                            obj.CostMultiplier = num2;
                            continue;
                        }
                    case 4:
                        {
                            if (obj == null)
                            {
                                Pantheon.Common.Modules.Idle.IdleChestConfigDto idleChestConfigDto3 = new Pantheon.Common.Modules.Idle.IdleChestConfigDto();
                                ProtoBuf.ProtoReader.NoteObject(idleChestConfigDto3, reader);
                                obj = idleChestConfigDto3;
                            }
                            str = reader.ReadString();
                            if (str != null)
                            {
                                obj.Location = str;
                            }
                            continue;
                        }
                    case 5:
                        {
                            if (obj == null)
                            {
                                Pantheon.Common.Modules.Idle.IdleChestConfigDto idleChestConfigDto4 = new Pantheon.Common.Modules.Idle.IdleChestConfigDto();
                                ProtoBuf.ProtoReader.NoteObject(idleChestConfigDto4, reader);
                                obj = idleChestConfigDto4;
                            }
                            str = reader.ReadString();
                            if (str != null)
                            {
                                obj.PrizeBox = str;
                            }
                            continue;
                        }
                    case 6:
                        {
                            if (obj == null)
                            {
                                Pantheon.Common.Modules.Idle.IdleChestConfigDto idleChestConfigDto5 = new Pantheon.Common.Modules.Idle.IdleChestConfigDto();
                                ProtoBuf.ProtoReader.NoteObject(idleChestConfigDto5, reader);
                                obj = idleChestConfigDto5;
                            }
                            str = reader.ReadString();
                            if (str != null)
                            {
                                obj.Visuals = str;
                            }
                            continue;
                        }
                    default:
                        {
                            if (obj == null)
                            {
                                Pantheon.Common.Modules.Idle.IdleChestConfigDto idleChestConfigDto6 = new Pantheon.Common.Modules.Idle.IdleChestConfigDto();
                                ProtoBuf.ProtoReader.NoteObject(idleChestConfigDto6, reader);
                                obj = idleChestConfigDto6;
                            }
                            // Unknown fields are skipped after creating the target, so a chest
                            // entry with only unknown fields still adds a non-null element to the
                            // list.
                            reader.SkipField();
                            continue;
                        }
                }
            }
            // An empty chest sub-message yields a default instance, so the config response list
            // never receives null from this reader.
            if (obj == null)
            {
                Pantheon.Common.Modules.Idle.IdleChestConfigDto idleChestConfigDto7 = new Pantheon.Common.Modules.Idle.IdleChestConfigDto();
                ProtoBuf.ProtoReader.NoteObject(idleChestConfigDto7, reader);
                obj = idleChestConfigDto7;
            }
            return obj;
        }

        /// <summary>
        /// Writes the single `CoinsTapped` field as a varint int32. It is always emitted, so even
        /// zero produces a header and a one-byte value.
        /// </summary>
        private static void Write(Pantheon.Common.Modules.Idle.IdleCoinRequest obj, ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(Pantheon.Common.Modules.Idle.IdleCoinRequest))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(Pantheon.Common.Modules.Idle.IdleCoinRequest), obj.GetType());
            }
            int coinsTapped = obj.CoinsTapped;
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(coinsTapped, writer);
        }

        /// <summary>
        /// Merges a coin request into `obj`, or into a new instance, and returns it. Only field 1
        /// is recognised, and a later field 1 overwrites an earlier one.
        /// </summary>
        private static Pantheon.Common.Modules.Idle.IdleCoinRequest Read(Pantheon.Common.Modules.Idle.IdleCoinRequest obj, ProtoBuf.ProtoReader reader)
        {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        {
                            if (obj == null)
                            {
                                Pantheon.Common.Modules.Idle.IdleCoinRequest idleCoinRequest = new Pantheon.Common.Modules.Idle.IdleCoinRequest();
                                ProtoBuf.ProtoReader.NoteObject(idleCoinRequest, reader);
                                obj = idleCoinRequest;
                            }
                            // `CoinsTapped` takes the last value seen for field 1. If field 1 is
                            // absent, the instance keeps its starting value.
                            int num1 = reader.ReadInt32();
                            obj.CoinsTapped = num1;
                            continue;
                        }
                    default:
                        {
                            if (obj == null)
                            {
                                Pantheon.Common.Modules.Idle.IdleCoinRequest idleCoinRequest1 = new Pantheon.Common.Modules.Idle.IdleCoinRequest();
                                ProtoBuf.ProtoReader.NoteObject(idleCoinRequest1, reader);
                                obj = idleCoinRequest1;
                            }
                            // Any other field is skipped, so extra data from another sender does
                            // not stop the read.
                            reader.SkipField();
                            continue;
                        }
                }
            }
            // A zero-length message still returns a registered instance.
            if (obj == null)
            {
                Pantheon.Common.Modules.Idle.IdleCoinRequest idleCoinRequest2 = new Pantheon.Common.Modules.Idle.IdleCoinRequest();
                ProtoBuf.ProtoReader.NoteObject(idleCoinRequest2, reader);
                obj = idleCoinRequest2;
            }
            return obj;
        }

        /// <summary>
        /// Writes `GiftLife` as field 1 and `GiftHardCurrency` as field 2, both as varint booleans.
        /// Both are always emitted, so false values are explicit on the wire.
        /// </summary>
        private static void Write(Pantheon.Common.Modules.Idle.IdleCollectRandomRequest obj, ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(Pantheon.Common.Modules.Idle.IdleCollectRandomRequest))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(Pantheon.Common.Modules.Idle.IdleCollectRandomRequest), obj.GetType());
            }
            bool giftLife = obj.GiftLife;
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteBoolean(giftLife, writer);
            bool giftHardCurrency = obj.GiftHardCurrency;
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteBoolean(giftHardCurrency, writer);
        }

        /// <summary>
        /// Merges a random-collect request into `obj`, or into a new instance, and returns it. Each
        /// boolean field overwrites its property, and a missing field leaves the starting value.
        /// </summary>
        private static Pantheon.Common.Modules.Idle.IdleCollectRandomRequest Read(Pantheon.Common.Modules.Idle.IdleCollectRandomRequest obj, ProtoBuf.ProtoReader reader)
        {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                // One `flag` local serves both cases and only carries each decoded boolean to its
                // setter.
                bool flag;
                switch (num)
                {
                    case 1:
                        {
                            if (obj == null)
                            {
                                Pantheon.Common.Modules.Idle.IdleCollectRandomRequest idleCollectRandomRequest = new Pantheon.Common.Modules.Idle.IdleCollectRandomRequest();
                                ProtoBuf.ProtoReader.NoteObject(idleCollectRandomRequest, reader);
                                obj = idleCollectRandomRequest;
                            }
                            flag = reader.ReadBoolean();
                            obj.GiftLife = flag;
                            continue;
                        }
                    case 2:
                        {
                            if (obj == null)
                            {
                                Pantheon.Common.Modules.Idle.IdleCollectRandomRequest idleCollectRandomRequest1 = new Pantheon.Common.Modules.Idle.IdleCollectRandomRequest();
                                ProtoBuf.ProtoReader.NoteObject(idleCollectRandomRequest1, reader);
                                obj = idleCollectRandomRequest1;
                            }
                            flag = reader.ReadBoolean();
                            obj.GiftHardCurrency = flag;
                            continue;
                        }
                    default:
                        {
                            if (obj == null)
                            {
                                Pantheon.Common.Modules.Idle.IdleCollectRandomRequest idleCollectRandomRequest2 = new Pantheon.Common.Modules.Idle.IdleCollectRandomRequest();
                                ProtoBuf.ProtoReader.NoteObject(idleCollectRandomRequest2, reader);
                                obj = idleCollectRandomRequest2;
                            }
                            // Unknown numbers are skipped so the two known flags still read
                            // correctly.
                            reader.SkipField();
                            continue;
                        }
                }
            }
            // An empty message returns a new instance rather than null.
            if (obj == null)
            {
                Pantheon.Common.Modules.Idle.IdleCollectRandomRequest idleCollectRandomRequest3 = new Pantheon.Common.Modules.Idle.IdleCollectRandomRequest();
                ProtoBuf.ProtoReader.NoteObject(idleCollectRandomRequest3, reader);
                obj = idleCollectRandomRequest3;
            }
            return obj;
        }

        /// <summary>
        /// Writes every runner as repeated field 1 and every chest as repeated field 2. Each
        /// element is its own length-delimited sub-message, written through its type's overload.
        /// The sequences are enumerated once, in order. Each element must be non-null, because the
        /// chest overload calls `GetType` on its argument.
        /// </summary>
        private static void Write(Pantheon.Common.Modules.Idle.IdleConfigResponse obj, ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(Pantheon.Common.Modules.Idle.IdleConfigResponse))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(Pantheon.Common.Modules.Idle.IdleConfigResponse), obj.GetType());
            }
            // `Runners` is only an `IEnumerable`, so any sequence type is accepted. A null
            // sequence writes nothing for field 1.
            IEnumerable<Pantheon.Common.Modules.Idle.IdleRunnerConfigDto> runners = obj.Runners;
            IEnumerator<Pantheon.Common.Modules.Idle.IdleRunnerConfigDto> enumerator;
            if (runners != null)
            {
                enumerator = runners.GetEnumerator();
                try
                {
                    while (enumerator.MoveNext())
                    {
                        Pantheon.Common.Modules.Idle.IdleRunnerConfigDto current = enumerator.Current;
                        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                        // `StartSubItem` and `EndSubItem` wrap each runner so its length prefix
                        // covers exactly that element. The reader relies on this to separate
                        // entries.
                        ProtoBuf.SubItemToken subItemToken = ProtoBuf.ProtoWriter.StartSubItem(current, writer);
                        Write(current, writer);
                        ProtoBuf.ProtoWriter.EndSubItem(subItemToken, writer);
                    }
                }
                finally
                {
                    // The interface enumerator is disposed in `finally`, which also covers an
                    // exception thrown while writing an element.
                    enumerator.Dispose();
                }
            }
            // Chests follow the same pattern as the runners, under field 2.
            IEnumerable<Pantheon.Common.Modules.Idle.IdleChestConfigDto> chests = obj.Chests;
            if (chests != null)
            {
                IEnumerator<Pantheon.Common.Modules.Idle.IdleChestConfigDto> enumerator1 = chests.GetEnumerator();
                try
                {
                    while (enumerator1.MoveNext())
                    {
                        Pantheon.Common.Modules.Idle.IdleChestConfigDto current1 = enumerator1.Current;
                        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
                        ProtoBuf.SubItemToken subItemToken1 = ProtoBuf.ProtoWriter.StartSubItem(current1, writer);
                        Write(current1, writer);
                        ProtoBuf.ProtoWriter.EndSubItem(subItemToken1, writer);
                    }
                }
                finally
                {
                    enumerator1.Dispose();
                }
            }
        }

        /// <summary>
        /// Merges an idle config response into `obj`, or into a new instance, and returns it.
        /// Runner and chest entries are read as new objects and appended to the existing
        /// collections, or to new lists when the properties are null.
        /// </summary>
        private static Pantheon.Common.Modules.Idle.IdleConfigResponse Read(Pantheon.Common.Modules.Idle.IdleConfigResponse obj, ProtoBuf.ProtoReader reader)
        {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        {
                            if (obj == null)
                            {
                                Pantheon.Common.Modules.Idle.IdleConfigResponse idleConfigResponse = new Pantheon.Common.Modules.Idle.IdleConfigResponse();
                                ProtoBuf.ProtoReader.NoteObject(idleConfigResponse, reader);
                                obj = idleConfigResponse;
                            }
                            // The sequence must also implement `ICollection`, because entries are
                            // added through a cast. A property holding any other sequence type
                            // makes the cast throw `InvalidCastException`.
                            IEnumerable<Pantheon.Common.Modules.Idle.IdleRunnerConfigDto> runners = obj.Runners;
                            IEnumerable<Pantheon.Common.Modules.Idle.IdleRunnerConfigDto> runners1 = runners;
                            if (runners == null)
                            {
                                runners = new List<Pantheon.Common.Modules.Idle.IdleRunnerConfigDto>();
                            }
                            int fieldNumber = reader.FieldNumber;
                            do
                            {
                                ICollection<Pantheon.Common.Modules.Idle.IdleRunnerConfigDto> idleRunnerConfigDtos = (ICollection<Pantheon.Common.Modules.Idle.IdleRunnerConfigDto>)runners;
                                ProtoBuf.SubItemToken subItemToken = ProtoBuf.ProtoReader.StartSubItem(reader);
                                // Each entry is read with a null seed, so it is always a new
                                // object and never merged into an existing element. `StartSubItem`
                                // bounds the read to that entry's length.
                                Pantheon.Common.Modules.Idle.IdleRunnerConfigDto idleRunnerConfigDto = Read((Pantheon.Common.Modules.Idle.IdleRunnerConfigDto)null, reader);
                                ProtoBuf.ProtoReader.EndSubItem(subItemToken, reader);
                                idleRunnerConfigDtos.Add(idleRunnerConfigDto);
                            }
                            while (reader.TryReadFieldHeader(fieldNumber));
                            // Worked trace from a fresh object: field 1, field 1, field 2, field
                            // 1. The first pass creates a list with two runners and assigns it.
                            // Field 2 creates and assigns a one-chest list. The final field 1
                            // appends a third runner to the now non-null list without calling the
                            // setter.
                            runners1 = (runners1 == runners ? null : runners);
                            if (runners1 != null)
                            {
                                obj.Runners = runners1;
                            }
                            continue;
                        }
                    case 2:
                        {
                            if (obj == null)
                            {
                                Pantheon.Common.Modules.Idle.IdleConfigResponse idleConfigResponse1 = new Pantheon.Common.Modules.Idle.IdleConfigResponse();
                                ProtoBuf.ProtoReader.NoteObject(idleConfigResponse1, reader);
                                obj = idleConfigResponse1;
                            }
                            IEnumerable<Pantheon.Common.Modules.Idle.IdleChestConfigDto> chests = obj.Chests;
                            IEnumerable<Pantheon.Common.Modules.Idle.IdleChestConfigDto> chests1 = chests;
                            if (chests == null)
                            {
                                chests = new List<Pantheon.Common.Modules.Idle.IdleChestConfigDto>();
                            }
                            int fieldNumber1 = reader.FieldNumber;
                            do
                            {
                                ICollection<Pantheon.Common.Modules.Idle.IdleChestConfigDto> idleChestConfigDtos = (ICollection<Pantheon.Common.Modules.Idle.IdleChestConfigDto>)chests;
                                ProtoBuf.SubItemToken subItemToken1 = ProtoBuf.ProtoReader.StartSubItem(reader);
                                // Chest entries use the `IdleChestConfigDto` reader above with a
                                // null seed, so an empty entry still adds a default object.
                                Pantheon.Common.Modules.Idle.IdleChestConfigDto idleChestConfigDto1 = Read((Pantheon.Common.Modules.Idle.IdleChestConfigDto)null, reader);
                                ProtoBuf.ProtoReader.EndSubItem(subItemToken1, reader);
                                idleChestConfigDtos.Add(idleChestConfigDto1);
                            }
                            while (reader.TryReadFieldHeader(fieldNumber1));
                            // As with the runners, the setter runs only when this pass had to
                            // create the list.
                            chests1 = (chests1 == chests ? null : chests);
                            if (chests1 != null)
                            {
                                obj.Chests = chests1;
                            }
                            continue;
                        }
                    default:
                        {
                            if (obj == null)
                            {
                                Pantheon.Common.Modules.Idle.IdleConfigResponse idleConfigResponse2 = new Pantheon.Common.Modules.Idle.IdleConfigResponse();
                                ProtoBuf.ProtoReader.NoteObject(idleConfigResponse2, reader);
                                obj = idleConfigResponse2;
                            }
                            // Unknown fields are skipped, so messages carrying extra sections can
                            // still be read.
                            reader.SkipField();
                            continue;
                        }
                }
            }
            // A zero-length message never enters the loop but still returns a registered instance,
            // never null.
            if (obj == null)
            {
                Pantheon.Common.Modules.Idle.IdleConfigResponse idleConfigResponse3 = new Pantheon.Common.Modules.Idle.IdleConfigResponse();
                ProtoBuf.ProtoReader.NoteObject(idleConfigResponse3, reader);
                obj = idleConfigResponse3;
            }
            return obj;
        }
    }
}
