/*
 * Encodes and decodes puzzle configuration messages with protobuf-net's ProtoWriter and
 * ProtoReader, as static overloads on the Serializers type model. Each Write rejects subclasses,
 * then emits fields in field-number order, wrapping nested messages in StartSubItem/EndSubItem and
 * calling the overload that matches the nested value's static type. Each Read loops over field
 * headers until the reader reports the end of the current message, creates its target lazily,
 * dispatches by field number and skips unknown numbers. The Response wrappers share one layout:
 * Error as field 1, IsSuccess as 2, Trace as 3 and the payload Data as 101.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using System.Collections;
using TorneVik.Common;


namespace Pantheon.Client
{
    public sealed partial class Serializers : TypeModel
    {
        /// <summary>
        /// Decodes a Response wrapper whose Data is a LocationMetaDto. When a non-null instance is
        /// passed in, decoded fields are merged into it and the same object is returned.
        /// </summary>
        private static global::TorneVik.Common.Response<global::Pantheon.Common.Modules.Puzzles.LocationMetaDto> Read(global::TorneVik.Common.Response<global::Pantheon.Common.Modules.Puzzles.LocationMetaDto> instance, global::ProtoBuf.ProtoReader source)
        {
            // ReadFieldHeader yields 0 once the current message or bounded sub-item is exhausted,
            // which ends the loop; positive values are field numbers that select a case below.
            int num;
            while((num = source.ReadFieldHeader()) > 0)
                switch(num)
                {
                    case 1: {
                        // The target is created only when the first field arrives, and NoteObject
                        // registers the new object with the reader before any nested reads run.
                        if(((object)null) == (object)instance) { instance = new global::TorneVik.Common.Response<global::Pantheon.Common.Modules.Puzzles.LocationMetaDto>(); ProtoReader.NoteObject(instance, source); }
                        // The existing Error is passed down so the nested Read merges into it
                        // instead of replacing it.
                        var tmp16 = instance.Error;
                        // StartSubItem reads the length prefix and limits the nested Read to that
                        // many bytes; EndSubItem then checks that the nested read ended exactly at
                        // that boundary.
                        SubItemToken token3 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        var tmp17 = Read(tmp16, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(token3, source);
                        // A null result leaves the current Error in place.
                        if (((object)tmp17) != null) instance.Error = tmp17;
                        break;
                    }
                    case 2: { if(((object)null) == (object)instance) { instance = new global::TorneVik.Common.Response<global::Pantheon.Common.Modules.Puzzles.LocationMetaDto>(); ProtoReader.NoteObject(instance, source); }
                        // Booleans arrive as varints; any later occurrence of field 2 overwrites
                        // this value, so the last one wins.
                        var tmp19 = source.ReadBoolean();
                        instance.IsSuccess = tmp19;
                        break;
                    }
                    case 3: { if(((object)null) == (object)instance) { instance = new global::TorneVik.Common.Response<global::Pantheon.Common.Modules.Puzzles.LocationMetaDto>(); ProtoReader.NoteObject(instance, source); }
                        var tmp21 = source.ReadString();
                        // A null string from the reader leaves the earlier Trace untouched.
                        if (((object)tmp21) != null) instance.Trace = tmp21;
                        break;
                    }
                    // Field 101 carries the payload; the gap after 3 keeps wrapper fields and
                    // payload numbers apart.
                    case 101: {
                        if(((object)null) == (object)instance) { instance = new global::TorneVik.Common.Response<global::Pantheon.Common.Modules.Puzzles.LocationMetaDto>(); ProtoReader.NoteObject(instance, source); }
                        // As with Error, an existing Data object is handed to the nested Read and
                        // extended rather than rebuilt.
                        var tmp23 = instance.Data;
                        SubItemToken token3 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        var tmp24 = Read(tmp23, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(token3, source);
                        if (((object)tmp24) != null) instance.Data = tmp24;
                        break;
                    }
                    // Unknown field numbers are consumed and discarded, so messages that carry
                    // extra fields still decode; the instance is still created so the caller gets
                    // an object back.
                    default: if(((object)null) == (object)instance) { instance = new global::TorneVik.Common.Response<global::Pantheon.Common.Modules.Puzzles.LocationMetaDto>(); ProtoReader.NoteObject(instance, source); }
                        source.SkipField();
                        break;
                }
            // With an empty message (zero bytes) the loop never runs, and this line still returns
            // a fresh wrapper with default values instead of null.
            if(((object)null) == (object)instance) { instance = new global::TorneVik.Common.Response<global::Pantheon.Common.Modules.Puzzles.LocationMetaDto>(); ProtoReader.NoteObject(instance, source); }
            return instance;
        }
        /// <summary>
        /// Writes a PuzzleConfigResponse body. The caller has already written the field header and
        /// opened the sub-item, so this routine emits only the inner fields.
        /// </summary>
        private static void Write(Pantheon.Common.Modules.Puzzles.PuzzleConfigResponse instance, ProtoWriter dest)
        {
            // Only the exact declared type is accepted; a subclass throws here, because its extra
            // members would otherwise be dropped silently.
            Type type = instance.GetType();
            if((object)type != typeof(global::Pantheon.Common.Modules.Puzzles.PuzzleConfigResponse)) TypeModel.ThrowUnexpectedSubtype(typeof(global::Pantheon.Common.Modules.Puzzles.PuzzleConfigResponse), type);
            var tmp4 = instance.LocationMeta;
            // Each dictionary entry becomes its own field-1 element holding a KeyValuePair
            // sub-message, the repeated-entry form of a protobuf map. A null or empty dictionary
            // writes nothing, and the reader then leaves the property as it was.
            if(tmp4 != null) { foreach(var tmp5 in tmp4) { ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                SubItemToken token2 = global::ProtoBuf.ProtoWriter.StartSubItem(null, dest);
                // The entry is a KeyValuePair, so overload resolution picks the KeyValuePair
                // writer, which encodes the key and the LocationMetaDto value.
                Write(tmp5, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token2, dest);
            } }
            var tmp7 = instance.Locations;
            // Locations is encoded the same way as field 2, with one sub-message per entry.
            if(tmp7 != null) { foreach(var tmp8 in tmp7) { ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
                SubItemToken token2 = global::ProtoBuf.ProtoWriter.StartSubItem(null, dest);
                Write(tmp8, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token2, dest);
            } }
            var tmp10 = instance.Version;
            // Version is omitted when null; the reader then keeps whatever value the target
            // already had.
            if(tmp10 != null) { ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
            ProtoWriter.WriteString(tmp10, dest);
            }
            var tmp12 = instance.MainLocationMeta;
            // MainLocationMeta is a plain string at field 4, separate from the LocationMeta
            // dictionary at field 1.
            if(tmp12 != null) { ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, dest);
            ProtoWriter.WriteString(tmp12, dest);
            }
        }
        /// <summary>
        /// Decodes a PuzzleConfigResponse, merging into the passed instance when there is one. Both
        /// dictionaries are filled entry by entry from runs of repeated fields.
        /// </summary>
        private static global::Pantheon.Common.Modules.Puzzles.PuzzleConfigResponse Read(global::Pantheon.Common.Modules.Puzzles.PuzzleConfigResponse instance, global::ProtoBuf.ProtoReader source)
        {
            int num;
            while((num = source.ReadFieldHeader()) > 0)
                switch(num)
                {
                    // Lazy creation and registration as in the other readers, repeated in every
                    // case so the first field of any number creates the target.
                    case 1: { if(((object)null) == (object)instance) { instance = new global::Pantheon.Common.Modules.Puzzles.PuzzleConfigResponse(); ProtoReader.NoteObject(instance, source); }
                        // orig remembers the dictionary the instance already held, so the code can
                        // tell afterwards whether a new one was made.
                        var tmp30 = instance.LocationMeta;
                        var orig = tmp30;
                        // A dictionary is created only when the property is null; otherwise new
                        // entries are added to the existing one.
                        if(((object)tmp30) == null) tmp30 = new global::System.Collections.Generic.Dictionary<string, global::Pantheon.Common.Modules.Puzzles.LocationMetaDto>();
                        // The current field number is captured so the do/while below can consume
                        // consecutive repeats of field 1 without going back to the outer switch.
                        int field = source.FieldNumber;
                        // Each entry starts from a default KeyValuePair and is decoded as a
                        // sub-message. Adding through ICollection on a Dictionary throws on a
                        // duplicate key, including a key that was already present before this read
                        // began.
                        do { global::System.Collections.Generic.Dictionary<string, global::Pantheon.Common.Modules.Puzzles.LocationMetaDto> tmp31 = tmp30;
                        global::System.Collections.Generic.KeyValuePair<string, global::Pantheon.Common.Modules.Puzzles.LocationMetaDto> tmp32 = default(global::System.Collections.Generic.KeyValuePair<string, global::Pantheon.Common.Modules.Puzzles.LocationMetaDto>);
                        global::System.Collections.Generic.KeyValuePair<string, global::Pantheon.Common.Modules.Puzzles.LocationMetaDto> tmp34 = tmp32;
                        global::ProtoBuf.SubItemToken token36 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        // Overload resolution on the KeyValuePair type selects the entry reader,
                        // which returns the populated pair.
                        var tmp35 = Read(tmp34, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(token36, source);
                        ((global::System.Collections.Generic.ICollection<global::System.Collections.Generic.KeyValuePair<string, global::Pantheon.Common.Modules.Puzzles.LocationMetaDto>>)tmp31).Add(tmp35);
                        } while(source.TryReadFieldHeader(field));
                        // When the existing dictionary was filled in place, result is null and the
                        // property is not reassigned. Example: a null property plus three entries
                        // on the wire assigns a new 3-entry dictionary; an existing 2-entry
                        // dictionary plus three distinct new keys ends with 5 entries and no
                        // reassignment.
                        var result = (object)orig == (object) tmp30 ? null : tmp30;
                        // A new dictionary is attached only here, so entries read in later runs of
                        // field 1 go into this same object through the path above.
                        if (((object)result) != null) instance.LocationMeta = result;
                        break;
                    }
                    case 2: { if(((object)null) == (object)instance) { instance = new global::Pantheon.Common.Modules.Puzzles.PuzzleConfigResponse(); ProtoReader.NoteObject(instance, source); }
                        // Locations follows the same merge rules as LocationMeta, with LocationDto
                        // values and field 2.
                        var tmp37 = instance.Locations;
                        var orig = tmp37;
                        if(((object)tmp37) == null) tmp37 = new global::System.Collections.Generic.Dictionary<string, global::Pantheon.Common.Modules.Puzzles.LocationDto>();
                        // TryReadFieldHeader below consumes the next header only when it matches
                        // this number; any other header is left for the outer loop.
                        int field = source.FieldNumber;
                        do { global::System.Collections.Generic.Dictionary<string, global::Pantheon.Common.Modules.Puzzles.LocationDto> tmp38 = tmp37;
                        global::System.Collections.Generic.KeyValuePair<string, global::Pantheon.Common.Modules.Puzzles.LocationDto> tmp39 = default(global::System.Collections.Generic.KeyValuePair<string, global::Pantheon.Common.Modules.Puzzles.LocationDto>);
                        global::System.Collections.Generic.KeyValuePair<string, global::Pantheon.Common.Modules.Puzzles.LocationDto> tmp40 = tmp39;
                        global::ProtoBuf.SubItemToken token42 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        var tmp41 = Read(tmp40, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(token42, source);
                        ((global::System.Collections.Generic.ICollection<global::System.Collections.Generic.KeyValuePair<string, global::Pantheon.Common.Modules.Puzzles.LocationDto>>)tmp38).Add(tmp41);
                        } while(source.TryReadFieldHeader(field));
                        // As above, reassignment happens only when a new dictionary was created.
                        var result = (object)orig == (object) tmp37 ? null : tmp37;
                        if (((object)result) != null) instance.Locations = result;
                        break;
                    }
                    case 3: { if(((object)null) == (object)instance) { instance = new global::Pantheon.Common.Modules.Puzzles.PuzzleConfigResponse(); ProtoReader.NoteObject(instance, source); }
                        // Version at field 3; a null read keeps the earlier value.
                        var tmp43 = source.ReadString();
                        if (((object)tmp43) != null) instance.Version = tmp43;
                        break;
                    }
                    case 4: { if(((object)null) == (object)instance) { instance = new global::Pantheon.Common.Modules.Puzzles.PuzzleConfigResponse(); ProtoReader.NoteObject(instance, source); }
                        var tmp44 = source.ReadString();
                        // MainLocationMeta at field 4 follows the same rule.
                        if (((object)tmp44) != null) instance.MainLocationMeta = tmp44;
                        break;
                    }
                    // Unrecognised fields are skipped after the instance exists, so the reader can
                    // move on to the next header.
                    default: if(((object)null) == (object)instance) { instance = new global::Pantheon.Common.Modules.Puzzles.PuzzleConfigResponse(); ProtoReader.NoteObject(instance, source); }
                        source.SkipField();
                        break;
                }
            // An empty body still produces a PuzzleConfigResponse with default members.
            if(((object)null) == (object)instance) { instance = new global::Pantheon.Common.Modules.Puzzles.PuzzleConfigResponse(); ProtoReader.NoteObject(instance, source); }
            return instance;
        }
        /// <summary>
        /// Writes a Response wrapper whose Data is a PuzzleConfigResponse, using the shared wrapper
        /// layout.
        /// </summary>
        private static void Write(global::TorneVik.Common.Response<global::Pantheon.Common.Modules.Puzzles.PuzzleConfigResponse> instance, ProtoWriter dest)
        {
            Type type = instance.GetType();
            if((object)type != typeof(global::TorneVik.Common.Response<global::Pantheon.Common.Modules.Puzzles.PuzzleConfigResponse>)) TypeModel.ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.Response<global::Pantheon.Common.Modules.Puzzles.PuzzleConfigResponse>), type);
            // Error is nested only when present; the nested Write resolves by Error's type.
            var tmp4 = instance.Error;
            if(tmp4 != null) { ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                // The object is passed to StartSubItem along with the writer, and the matching
                // EndSubItem closes the length-prefixed block.
                SubItemToken token2 = global::ProtoBuf.ProtoWriter.StartSubItem(tmp4, dest);
                Write(tmp4, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token2, dest);
            }
            var tmp7 = instance.IsSuccess;
            // IsSuccess is written even when false, unlike the nullable members; false goes out as
            // field 2 with varint value 0.
            ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            ProtoWriter.WriteBoolean(tmp7, dest);
            var tmp10 = instance.Trace;
            // Trace is skipped when null, so a round trip keeps the receiver's existing value.
            if(tmp10 != null) { ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
            ProtoWriter.WriteString(tmp10, dest);
            }
            var tmp12 = instance.Data;
            // Data goes out at field 101, matching the reader's case 101; the nested call resolves
            // to the PuzzleConfigResponse writer.
            if(tmp12 != null) { ProtoWriter.WriteFieldHeader(101, global::ProtoBuf.WireType.String, dest);
                SubItemToken token2 = global::ProtoBuf.ProtoWriter.StartSubItem(tmp12, dest);
                Write(tmp12, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token2, dest);
            }
        }
        /// <summary>
        /// Decodes the PuzzleConfigResponse wrapper. Because the existing Data is passed down, its
        /// dictionaries are extended by the merge rules of the PuzzleConfigResponse reader.
        /// </summary>
        private static global::TorneVik.Common.Response<global::Pantheon.Common.Modules.Puzzles.PuzzleConfigResponse> Read(global::TorneVik.Common.Response<global::Pantheon.Common.Modules.Puzzles.PuzzleConfigResponse> instance, global::ProtoBuf.ProtoReader source)
        {
            int num;
            while((num = source.ReadFieldHeader()) > 0)
                switch(num)
                {
                    // Error is decoded as a nested message, merging into any Error already
                    // present.
                    case 1: {
                        if(((object)null) == (object)instance) { instance = new global::TorneVik.Common.Response<global::Pantheon.Common.Modules.Puzzles.PuzzleConfigResponse>(); ProtoReader.NoteObject(instance, source); }
                        var tmp46 = instance.Error;
                        SubItemToken token3 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        var tmp47 = Read(tmp46, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(token3, source);
                        if (((object)tmp47) != null) instance.Error = tmp47;
                        break;
                    }
                    case 2: { if(((object)null) == (object)instance) { instance = new global::TorneVik.Common.Response<global::Pantheon.Common.Modules.Puzzles.PuzzleConfigResponse>(); ProtoReader.NoteObject(instance, source); }
                        // The last IsSuccess seen on the wire wins.
                        var tmp49 = source.ReadBoolean();
                        instance.IsSuccess = tmp49;
                        break;
                    }
                    case 3: { if(((object)null) == (object)instance) { instance = new global::TorneVik.Common.Response<global::Pantheon.Common.Modules.Puzzles.PuzzleConfigResponse>(); ProtoReader.NoteObject(instance, source); }
                        var tmp51 = source.ReadString();
                        // A null Trace from the reader does not clear the current one.
                        if (((object)tmp51) != null) instance.Trace = tmp51;
                        break;
                    }
                    case 101: {
                        if(((object)null) == (object)instance) { instance = new global::TorneVik.Common.Response<global::Pantheon.Common.Modules.Puzzles.PuzzleConfigResponse>(); ProtoReader.NoteObject(instance, source); }
                        // The existing payload is passed on so the nested reader merges into it.
                        var tmp53 = instance.Data;
                        SubItemToken token3 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        var tmp54 = Read(tmp53, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(token3, source);
                        if (((object)tmp54) != null) instance.Data = tmp54;
                        break;
                    }
                    // Unknown wrapper fields are skipped so the rest of the message still decodes.
                    default: if(((object)null) == (object)instance) { instance = new global::TorneVik.Common.Response<global::Pantheon.Common.Modules.Puzzles.PuzzleConfigResponse>(); ProtoReader.NoteObject(instance, source); }
                        source.SkipField();
                        break;
                }
            // An empty wrapper message still yields a non-null object with defaults.
            if(((object)null) == (object)instance) { instance = new global::TorneVik.Common.Response<global::Pantheon.Common.Modules.Puzzles.PuzzleConfigResponse>(); ProtoReader.NoteObject(instance, source); }
            return instance;
        }
        /// <summary>
        /// Writes a PuzzleDto body. Only ContentItem can be omitted; the three integers and the
        /// boolean are written on every call, even when zero or false.
        /// </summary>
        private static void Write(global::Pantheon.Common.Modules.Puzzles.PuzzleDto instance, ProtoWriter dest)
        {
            Type type = instance.GetType();
            // Subclasses are rejected before any bytes are written.
            if((object)type != typeof(global::Pantheon.Common.Modules.Puzzles.PuzzleDto)) TypeModel.ThrowUnexpectedSubtype(typeof(global::Pantheon.Common.Modules.Puzzles.PuzzleDto), type);
            var tmp4 = instance.ContentItem;
            if(tmp4 != null) { ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
            ProtoWriter.WriteString(tmp4, dest);
            }
            var tmp7 = instance.StarValue;
            ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            // WriteInt32 encodes as a plain varint, so a negative StarValue takes ten bytes on the
            // wire while small positives take one.
            ProtoWriter.WriteInt32(tmp7, dest);
            var tmp9 = instance.StarCap;
            ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
            // StarCap is written as is; the writer applies no check against StarValue.
            ProtoWriter.WriteInt32(tmp9, dest);
            var tmp11 = instance.TempleOfChampionsMoveReduction;
            ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
            // The move reduction uses the same int32 varint encoding as the other counts.
            ProtoWriter.WriteInt32(tmp11, dest);
            var tmp13 = instance.IncludedInTempleOfChampions;
            ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
            // The boolean is field 5, written as varint 0 or 1.
            ProtoWriter.WriteBoolean(tmp13, dest);
        }
        /// <summary>
        /// Decodes a PuzzleDto. Fields may arrive in any order, and a repeated scalar field
        /// overwrites the earlier value.
        /// </summary>
        private static global::Pantheon.Common.Modules.Puzzles.PuzzleDto Read(global::Pantheon.Common.Modules.Puzzles.PuzzleDto instance, global::ProtoBuf.ProtoReader source)
        {
            int num;
            while((num = source.ReadFieldHeader()) > 0)
                switch(num)
                {
                    case 1: { if(((object)null) == (object)instance) { instance = new global::Pantheon.Common.Modules.Puzzles.PuzzleDto(); ProtoReader.NoteObject(instance, source); }
                        // ContentItem keeps its prior value when the reader yields null.
                        var tmp55 = source.ReadString();
                        if (((object)tmp55) != null) instance.ContentItem = tmp55;
                        break;
                    }
                    case 2: { if(((object)null) == (object)instance) { instance = new global::Pantheon.Common.Modules.Puzzles.PuzzleDto(); ProtoReader.NoteObject(instance, source); }
                        // Integers are taken as int32 varints and assigned directly, with no range
                        // checks.
                        var tmp57 = source.ReadInt32();
                        instance.StarValue = tmp57;
                        break;
                    }
                    case 3: { if(((object)null) == (object)instance) { instance = new global::Pantheon.Common.Modules.Puzzles.PuzzleDto(); ProtoReader.NoteObject(instance, source); }
                        // StarCap is stored as received, independent of StarValue.
                        var tmp59 = source.ReadInt32();
                        instance.StarCap = tmp59;
                        break;
                    }
                    case 4: { if(((object)null) == (object)instance) { instance = new global::Pantheon.Common.Modules.Puzzles.PuzzleDto(); ProtoReader.NoteObject(instance, source); }
                        // The reduction value is stored without validation.
                        var tmp61 = source.ReadInt32();
                        instance.TempleOfChampionsMoveReduction = tmp61;
                        break;
                    }
                    case 5: { if(((object)null) == (object)instance) { instance = new global::Pantheon.Common.Modules.Puzzles.PuzzleDto(); ProtoReader.NoteObject(instance, source); }
                        // Field 5 sets the flag from a varint boolean.
                        var tmp63 = source.ReadBoolean();
                        instance.IncludedInTempleOfChampions = tmp63;
                        break;
                    }
                    // Unknown field numbers are skipped; the instance is created first so an
                    // object is returned either way.
                    default: if(((object)null) == (object)instance) { instance = new global::Pantheon.Common.Modules.Puzzles.PuzzleDto(); ProtoReader.NoteObject(instance, source); }
                        source.SkipField();
                        break;
                }
            // An empty body yields a PuzzleDto with defaults: null ContentItem, zero counts and a
            // false flag.
            if(((object)null) == (object)instance) { instance = new global::Pantheon.Common.Modules.Puzzles.PuzzleDto(); ProtoReader.NoteObject(instance, source); }
            return instance;
        }
        /// <summary>
        /// Writes a Response wrapper around a PuzzleDto using the shared Error/IsSuccess/Trace/Data
        /// layout.
        /// </summary>
        private static void Write(global::TorneVik.Common.Response<global::Pantheon.Common.Modules.Puzzles.PuzzleDto> instance, ProtoWriter dest)
        {
            Type type = instance.GetType();
            if((object)type != typeof(global::TorneVik.Common.Response<global::Pantheon.Common.Modules.Puzzles.PuzzleDto>)) TypeModel.ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.Response<global::Pantheon.Common.Modules.Puzzles.PuzzleDto>), type);
            var tmp4 = instance.Error;
            // Error is emitted as a nested message only when non-null.
            if(tmp4 != null) { ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                SubItemToken token2 = global::ProtoBuf.ProtoWriter.StartSubItem(tmp4, dest);
                Write(tmp4, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token2, dest);
            }
            var tmp7 = instance.IsSuccess;
            // IsSuccess is written on every call, including false.
            ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            ProtoWriter.WriteBoolean(tmp7, dest);
            var tmp10 = instance.Trace;
            // A null Trace is omitted.
            if(tmp10 != null) { ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
            ProtoWriter.WriteString(tmp10, dest);
            }
            var tmp12 = instance.Data;
            // The PuzzleDto payload is nested at field 101, and its writer adds the type check.
            if(tmp12 != null) { ProtoWriter.WriteFieldHeader(101, global::ProtoBuf.WireType.String, dest);
                SubItemToken token2 = global::ProtoBuf.ProtoWriter.StartSubItem(tmp12, dest);
                Write(tmp12, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token2, dest);
            }
        }
        /// <summary>
        /// Decodes a Response wrapper around a PuzzleDto, merging into the supplied instance when
        /// one is given.
        /// </summary>
        private static global::TorneVik.Common.Response<global::Pantheon.Common.Modules.Puzzles.PuzzleDto> Read(global::TorneVik.Common.Response<global::Pantheon.Common.Modules.Puzzles.PuzzleDto> instance, global::ProtoBuf.ProtoReader source)
        {
            int num;
            while((num = source.ReadFieldHeader()) > 0)
                switch(num)
                {
                    case 1: {
                        // The first field of any number creates and registers the wrapper.
                        if(((object)null) == (object)instance) { instance = new global::TorneVik.Common.Response<global::Pantheon.Common.Modules.Puzzles.PuzzleDto>(); ProtoReader.NoteObject(instance, source); }
                        var tmp65 = instance.Error;
                        SubItemToken token3 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        // The nested Read is bounded by the sub-item length read in StartSubItem.
                        var tmp66 = Read(tmp65, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(token3, source);
                        if (((object)tmp66) != null) instance.Error = tmp66;
                        break;
                    }
                    case 2: { if(((object)null) == (object)instance) { instance = new global::TorneVik.Common.Response<global::Pantheon.Common.Modules.Puzzles.PuzzleDto>(); ProtoReader.NoteObject(instance, source); }
                        // Field 2 is read as a varint boolean.
                        var tmp68 = source.ReadBoolean();
                        instance.IsSuccess = tmp68;
                        break;
                    }
                    case 3: { if(((object)null) == (object)instance) { instance = new global::TorneVik.Common.Response<global::Pantheon.Common.Modules.Puzzles.PuzzleDto>(); ProtoReader.NoteObject(instance, source); }
                        var tmp70 = source.ReadString();
                        // The null check keeps an existing Trace when the reader returns null.
                        if (((object)tmp70) != null) instance.Trace = tmp70;
                        break;
                    }
                    case 101: {
                        if(((object)null) == (object)instance) { instance = new global::TorneVik.Common.Response<global::Pantheon.Common.Modules.Puzzles.PuzzleDto>(); ProtoReader.NoteObject(instance, source); }
                        // Passing the existing Data lets the PuzzleDto reader update it field by
                        // field.
                        var tmp72 = instance.Data;
                        SubItemToken token3 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        var tmp73 = Read(tmp72, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(token3, source);
                        if (((object)tmp73) != null) instance.Data = tmp73;
                        break;
                    }
                    // Unrecognised fields are skipped.
                    default: if(((object)null) == (object)instance) { instance = new global::TorneVik.Common.Response<global::Pantheon.Common.Modules.Puzzles.PuzzleDto>(); ProtoReader.NoteObject(instance, source); }
                        source.SkipField();
                        break;
                }
            // With no fields present, a default wrapper is still returned.
            if(((object)null) == (object)instance) { instance = new global::TorneVik.Common.Response<global::Pantheon.Common.Modules.Puzzles.PuzzleDto>(); ProtoReader.NoteObject(instance, source); }
            return instance;
        }
        /// <summary>
        /// Writes a temple configuration body: Version, start and end times, a repeated Puzzles
        /// list, then Id and Status.
        /// </summary>
        private static void Write(Pantheon.Common.Modules.Puzzles.TempleOfChampions.Response.ConfigResponse instance, ProtoWriter dest)
        {
            Type type = instance.GetType();
            // The exact-type check runs before any field is written.
            if((object)type != typeof(global::Pantheon.Common.Modules.Puzzles.TempleOfChampions.Response.ConfigResponse)) TypeModel.ThrowUnexpectedSubtype(typeof(global::Pantheon.Common.Modules.Puzzles.TempleOfChampions.Response.ConfigResponse), type);
            var tmp4 = instance.Version;
            if(tmp4 != null) { ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
            ProtoWriter.WriteString(tmp4, dest);
            }
            var tmp7 = instance.StartDate;
            // StartDate is written on every call as a length-delimited field;
            // BclHelpers.WriteDateTime encodes the DateTime as its own small nested message.
            ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
            ProtoBuf.BclHelpers.WriteDateTime(tmp7, dest);
            var tmp9 = instance.EndDate;
            // EndDate uses the same DateTime encoding at field 3, with no ordering check against
            // StartDate.
            ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
            ProtoBuf.BclHelpers.WriteDateTime(tmp9, dest);
            var tmp11 = instance.Puzzles;
            // Each element of Puzzles becomes a separate field-4 sub-message; a null or empty list
            // writes nothing.
            if(tmp11 != null) { foreach(var tmp12 in tmp11) { ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, dest);
                SubItemToken token2 = global::ProtoBuf.ProtoWriter.StartSubItem(tmp12, dest);
                // The element is written through the overload matching its static type.
                Write(tmp12, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token2, dest);
            } }
            var tmp14 = instance.Id;
            // Id is field 5 and is skipped when null.
            if(tmp14 != null) { ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, dest);
            ProtoWriter.WriteString(tmp14, dest);
            }
            var tmp16 = instance.Status;
            // Status is a string at field 6 and is skipped when null.
            if(tmp16 != null) { ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, dest);
            ProtoWriter.WriteString(tmp16, dest);
            }
        }
    }
}
