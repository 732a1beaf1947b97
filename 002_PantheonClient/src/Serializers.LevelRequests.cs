/*
 * Converts puzzle level request and response objects to and from the protobuf wire format using
 * protobuf-net's ProtoWriter and ProtoReader, with one Write and one Read overload per type. Each
 * Write rejects subclasses, then emits fields in ascending field-number order, and wraps nested
 * messages in StartSubItem/EndSubItem around a call to the matching Write overload. Each Read
 * loops over field headers until the current message ends, creates its instance on first use, and
 * merges nested messages into any existing value. Unknown fields are skipped. The generic Response
 * envelope keeps Error, IsSuccess and Trace in fields 1 to 3 and puts its payload in field 101, so
 * the envelope and the payload types can gain fields without their numbers colliding.
 */
namespace Pantheon.Client
{
public sealed partial class Serializers : global::ProtoBuf.Meta.TypeModel
{
        /// <summary>
        /// Encodes the Response envelope around a PuzzleProgressResponse. Null references are left
        /// out, and the bool is always written. For example, IsSuccess true with only Data set
        /// produces field 2 followed by field 101.
        /// </summary>
        private static void Write(global::TorneVik.Common.Response<global::Pantheon.Common.Modules.Puzzles.TempleOfChampions.Response.PuzzleProgressResponse> instance, global::ProtoBuf.ProtoWriter dest)
{
	// Only the exact closed generic type passes, because this layout knows nothing about fields a
	// subclass might add. TypeModel.ThrowUnexpectedSubtype raises an exception for any other
	// runtime type.
	if (instance.GetType() != typeof(global::TorneVik.Common.Response<global::Pantheon.Common.Modules.Puzzles.TempleOfChampions.Response.PuzzleProgressResponse>))
	{
		ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.Response<global::Pantheon.Common.Modules.Puzzles.TempleOfChampions.Response.PuzzleProgressResponse>), instance.GetType());
	}
	// One token variable is reused for both nested messages. Each StartSubItem must be matched by
	// its own EndSubItem before the next one starts.
	global::ProtoBuf.SubItemToken token;
	global::TorneVik.Common.Error error = instance.Error;
	// A null Error writes nothing, so on read the property stays at whatever the constructor or
	// the caller's instance holds.
	if (error != null)
	{
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
		// StartSubItem reserves space for the length prefix of the nested message, and EndSubItem
		// fills it in once the Error overload has written its fields.
		token = global::ProtoBuf.ProtoWriter.StartSubItem(error, dest);
		Write(error, dest);
		global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
	}
	// IsSuccess is written even when false, so a reader sees field 2 explicitly: a false value
	// encodes as header byte 0x10 followed by 0x00.
	global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
	global::ProtoBuf.ProtoWriter.WriteBoolean(instance.IsSuccess, dest);
	global::System.String trace = instance.Trace;
	if (trace != null)
	{
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
		global::ProtoBuf.ProtoWriter.WriteString(trace, dest);
	}
	global::Pantheon.Common.Modules.Puzzles.TempleOfChampions.Response.PuzzleProgressResponse data = instance.Data;
	if (data != null)
	{
		// A header for field 101 with the length-delimited wire type is (101 << 3) | 2 = 810,
		// which takes two varint bytes instead of the single byte used for fields 1 to 3.
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(101, global::ProtoBuf.WireType.String, dest);
		token = global::ProtoBuf.ProtoWriter.StartSubItem(data, dest);
		Write(data, dest);
		global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
	}
}

        /// <summary>
        /// Decodes into the given instance, or into a new one if it is null, and returns it. Fields
        /// arrive in any order. A repeated field is applied again, with the last scalar value
        /// winning and nested messages merging.
        /// </summary>
        private static global::TorneVik.Common.Response<global::Pantheon.Common.Modules.Puzzles.TempleOfChampions.Response.PuzzleProgressResponse> Read(global::TorneVik.Common.Response<global::Pantheon.Common.Modules.Puzzles.TempleOfChampions.Response.PuzzleProgressResponse> instance, global::ProtoBuf.ProtoReader source)
{
	int num;
	// ReadFieldHeader returns 0 at the end of the stream or at the end of the current sub-item, so
	// this loop stops at the boundary that the caller's StartSubItem set.
	while ((num = source.ReadFieldHeader()) > 0)
	{
		global::ProtoBuf.SubItemToken value;
		switch (num)
		{
			case 1:
			{
				// TorneVik.Common.Response`1
				if (instance == null)
				{
					global::TorneVik.Common.Response<global::Pantheon.Common.Modules.Puzzles.TempleOfChampions.Response.PuzzleProgressResponse> response = new global::TorneVik.Common.Response<global::Pantheon.Common.Modules.Puzzles.TempleOfChampions.Response.PuzzleProgressResponse>();
					// NoteObject registers the new object with the reader so reference tracking
					// can resolve it. It runs right after construction, before any field is
					// assigned.
					global::ProtoBuf.ProtoReader.NoteObject(response, source);
					instance = response;
				}
				// The existing Error is passed in, so a second field 1 in the same stream merges
				// into the first instead of replacing it.
				global::TorneVik.Common.Error __product = instance.Error;
				value = global::ProtoBuf.ProtoReader.StartSubItem(source);
				global::TorneVik.Common.Error __result = Pantheon.Client.Serializers.Read(__product, source);
				global::ProtoBuf.ProtoReader.EndSubItem(value, source);
				global::TorneVik.Common.Error __value = __result;
				// Assigning only a non-null result keeps a previously set Error when the nested
				// Read hands back null.
				if (__value != null)
				{
				   instance.Error = __value;
				}
				continue;
			}
			case 2:
			{
				// TorneVik.Common.Response`1
				if (instance == null)
				{
					global::TorneVik.Common.Response<global::Pantheon.Common.Modules.Puzzles.TempleOfChampions.Response.PuzzleProgressResponse> response2 = new global::TorneVik.Common.Response<global::Pantheon.Common.Modules.Puzzles.TempleOfChampions.Response.PuzzleProgressResponse>();
					global::ProtoBuf.ProtoReader.NoteObject(response2, source);
					instance = response2;
				}
				// A repeated field 2 simply overwrites, so the last occurrence in the stream
				// decides IsSuccess.
				instance.IsSuccess = source.ReadBoolean();
				continue;
			}
			case 3:
			{
				// TorneVik.Common.Response`1
				if (instance == null)
				{
					global::TorneVik.Common.Response<global::Pantheon.Common.Modules.Puzzles.TempleOfChampions.Response.PuzzleProgressResponse> response3 = new global::TorneVik.Common.Response<global::Pantheon.Common.Modules.Puzzles.TempleOfChampions.Response.PuzzleProgressResponse>();
					global::ProtoBuf.ProtoReader.NoteObject(response3, source);
					instance = response3;
				}
				// The null check keeps any existing Trace when ReadString yields null. An empty
				// string is still assigned.
				global::System.String __value = source.ReadString();
				if (__value != null)
				{
				   instance.Trace = __value;
				}
				continue;
			}
			
			case 101:
			{
				// TorneVik.Common.Response`1
				if (instance == null)
				{
					global::TorneVik.Common.Response<global::Pantheon.Common.Modules.Puzzles.TempleOfChampions.Response.PuzzleProgressResponse> response4 = new global::TorneVik.Common.Response<global::Pantheon.Common.Modules.Puzzles.TempleOfChampions.Response.PuzzleProgressResponse>();
					global::ProtoBuf.ProtoReader.NoteObject(response4, source);
					instance = response4;
				}
				// The Data payload is merged the same way as Error: the current value is decoded
				// into, and the property is set only if the result is non-null.
				global::Pantheon.Common.Modules.Puzzles.TempleOfChampions.Response.PuzzleProgressResponse __product2 = instance.Data;
				value = global::ProtoBuf.ProtoReader.StartSubItem(source);
				global::Pantheon.Common.Modules.Puzzles.TempleOfChampions.Response.PuzzleProgressResponse __result2 = Pantheon.Client.Serializers.Read(__product2, source);
				global::ProtoBuf.ProtoReader.EndSubItem(value, source);
				global::Pantheon.Common.Modules.Puzzles.TempleOfChampions.Response.PuzzleProgressResponse __value2 = __result2;
				if (__value2 != null)
				{
				   instance.Data = __value2;
				}
				continue;
			}

			// Unknown field numbers still force the instance to exist, so the method returns a
			// non-null object even if every field was unrecognised.
			default:
			{
				if (instance == null)
				{
					global::TorneVik.Common.Response<global::Pantheon.Common.Modules.Puzzles.TempleOfChampions.Response.PuzzleProgressResponse> response5 = new global::TorneVik.Common.Response<global::Pantheon.Common.Modules.Puzzles.TempleOfChampions.Response.PuzzleProgressResponse>();
					global::ProtoBuf.ProtoReader.NoteObject(response5, source);
					instance = response5;
				}
				// SkipField consumes the field's payload according to its wire type, which keeps
				// the reader positioned on the next header.
				source.SkipField();
				continue;
			}
		}
	}
	// A message with no fields at all never enters the loop body. This block then supplies an
	// empty instance, so callers never get null back.
	if (instance == null)
	{
		global::TorneVik.Common.Response<global::Pantheon.Common.Modules.Puzzles.TempleOfChampions.Response.PuzzleProgressResponse> response6 = new global::TorneVik.Common.Response<global::Pantheon.Common.Modules.Puzzles.TempleOfChampions.Response.PuzzleProgressResponse>();
		global::ProtoBuf.ProtoReader.NoteObject(response6, source);
		instance = response6;
	}
	return instance;
}

        /// <summary>
        /// Encodes a StartPuzzleRequest as zero or more field-1 strings followed by a field-2 bool.
        /// </summary>
        private static void Write(global::Pantheon.Common.Modules.Puzzles.TempleOfChampions.Request.StartPuzzleRequest instance, global::ProtoBuf.ProtoWriter dest)
{
	if (instance.GetType() != typeof(global::Pantheon.Common.Modules.Puzzles.TempleOfChampions.Request.StartPuzzleRequest))
	{
		ThrowUnexpectedSubtype(typeof(global::Pantheon.Common.Modules.Puzzles.TempleOfChampions.Request.StartPuzzleRequest), instance.GetType());
	}
	// Each list element gets its own field-1 header (unpacked repeated strings), so ["a","b"]
	// becomes two separate field-1 entries. A null or empty list emits nothing for field 1.
	global::System.Collections.Generic.List<global::System.String> prelevelboosters = instance.PreLevelBoosters;
	if (prelevelboosters != null)
	{
		foreach (global::System.String booster in prelevelboosters)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
			global::ProtoBuf.ProtoWriter.WriteString(booster, dest);
		}
	}
	// Field 2 is written unconditionally, so even with no boosters the encoded message contains at
	// least this one field and is never zero bytes long.
	global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
	global::ProtoBuf.ProtoWriter.WriteBoolean(instance.DoesFixEmptyProtoBuffer, dest);
}

        /// <summary>
        /// Decodes a StartPuzzleRequest. Repeated field-1 strings are appended to the instance's
        /// existing list rather than replacing it.
        /// </summary>
        private static global::Pantheon.Common.Modules.Puzzles.TempleOfChampions.Request.StartPuzzleRequest Read(global::Pantheon.Common.Modules.Puzzles.TempleOfChampions.Request.StartPuzzleRequest instance, global::ProtoBuf.ProtoReader source)
{
	int num;
	while ((num = source.ReadFieldHeader()) > 0)
	{
		switch (num)
		{
			case 1:
			{
				// Pantheon.Common.Modules.Puzzles.TempleOfChampions.Request.StartPuzzleRequest
				if (instance == null)
				{
					global::Pantheon.Common.Modules.Puzzles.TempleOfChampions.Request.StartPuzzleRequest startPuzzleRequest = new global::Pantheon.Common.Modules.Puzzles.TempleOfChampions.Request.StartPuzzleRequest();
					global::ProtoBuf.ProtoReader.NoteObject(startPuzzleRequest, source);
					instance = startPuzzleRequest;
				}
				// The original list reference is remembered so that the code can tell afterwards
				// whether a new list had to be created.
				global::System.Collections.Generic.List<global::System.String> prelevelboosters_collection = instance.PreLevelBoosters;
				// optimized field access for List<String>
				global::System.Collections.Generic.List<global::System.String> prelevelboosters_newcollection = prelevelboosters_collection;
				// A list is created only when the property is null, so an existing list keeps its
				// items and new ones are added after them.
				if (prelevelboosters_collection == null)
				{
					prelevelboosters_collection = new global::System.Collections.Generic.List<global::System.String>();
				}
				// FieldNumber still holds the number of the header just read (1). It is needed so
				// that TryReadFieldHeader only consumes the next header when it repeats the same
				// field.
				int field = source.FieldNumber;
				// The do-while reads the first value unconditionally because its header is already
				// consumed, then keeps going through consecutive field-1 entries. Field-1 entries
				// separated by other fields re-enter this case and append to the same list.
				do
					prelevelboosters_collection.Add(source.ReadString());
				while (source.TryReadFieldHeader(field));
				// If the list was already on the instance, the reference comparison gives null and
				// the setter is skipped. For example, an existing list of 2 plus "a","b" from the
				// stream ends with 4 items and no setter call, while a null property receives a
				// new list ["a","b"].
				prelevelboosters_newcollection = (object) prelevelboosters_newcollection == (object) prelevelboosters_collection ? null : prelevelboosters_collection; // avoid unnecessary repeated setter calls
				
				// The setter runs only when this call created the list.
				if (prelevelboosters_newcollection != null)
				{
				   instance.PreLevelBoosters = prelevelboosters_newcollection;
				}
				continue;
			}
			case 2:
			{
				// Pantheon.Common.Modules.Puzzles.TempleOfChampions.Request.StartPuzzleRequest
				if (instance == null)
				{
					global::Pantheon.Common.Modules.Puzzles.TempleOfChampions.Request.StartPuzzleRequest startPuzzleRequest2 = new global::Pantheon.Common.Modules.Puzzles.TempleOfChampions.Request.StartPuzzleRequest();
					global::ProtoBuf.ProtoReader.NoteObject(startPuzzleRequest2, source);
					instance = startPuzzleRequest2;
				}
				// A later field 2 overwrites an earlier one, so the last value in the stream wins.
				instance.DoesFixEmptyProtoBuffer = source.ReadBoolean();
				continue;
			}
			default:
			{
				if (instance == null)
				{
					global::Pantheon.Common.Modules.Puzzles.TempleOfChampions.Request.StartPuzzleRequest startPuzzleRequest3 = new global::Pantheon.Common.Modules.Puzzles.TempleOfChampions.Request.StartPuzzleRequest();
					global::ProtoBuf.ProtoReader.NoteObject(startPuzzleRequest3, source);
					instance = startPuzzleRequest3;
				}
				source.SkipField();
				continue;
			}
		}
	}
	if (instance == null)
	{
		global::Pantheon.Common.Modules.Puzzles.TempleOfChampions.Request.StartPuzzleRequest startPuzzleRequest4 = new global::Pantheon.Common.Modules.Puzzles.TempleOfChampions.Request.StartPuzzleRequest();
		global::ProtoBuf.ProtoReader.NoteObject(startPuzzleRequest4, source);
		instance = startPuzzleRequest4;
	}
	return instance;
}

        /// <summary>
        /// Encodes a ContinueLevelRequest as a single field: field 1 holding UseFreeBooster as a
        /// varint bool, written even when false.
        /// </summary>
        private static void Write(global::Pantheon.Common.Modules.Puzzles.Game.ContinueLevelRequest instance, global::ProtoBuf.ProtoWriter dest)
{
	if (instance.GetType() != typeof(global::Pantheon.Common.Modules.Puzzles.Game.ContinueLevelRequest))
	{
		ThrowUnexpectedSubtype(typeof(global::Pantheon.Common.Modules.Puzzles.Game.ContinueLevelRequest), instance.GetType());
	}
	global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
	global::ProtoBuf.ProtoWriter.WriteBoolean(instance.UseFreeBooster, dest);
}

        /// <summary>
        /// Decodes a ContinueLevelRequest. UseFreeBooster keeps its existing value unless field 1
        /// is present.
        /// </summary>
        private static global::Pantheon.Common.Modules.Puzzles.Game.ContinueLevelRequest Read(global::Pantheon.Common.Modules.Puzzles.Game.ContinueLevelRequest instance, global::ProtoBuf.ProtoReader source)
{
	int num;
	while ((num = source.ReadFieldHeader()) > 0)
	{
		switch (num)
		{
			case 1:
			{
				// Pantheon.Common.Modules.Puzzles.Game.ContinueLevelRequest
				if (instance == null)
				{
					global::Pantheon.Common.Modules.Puzzles.Game.ContinueLevelRequest continueLevelRequest = new global::Pantheon.Common.Modules.Puzzles.Game.ContinueLevelRequest();
					global::ProtoBuf.ProtoReader.NoteObject(continueLevelRequest, source);
					instance = continueLevelRequest;
				}
				// ReadBoolean reads a varint and treats any non-zero value as true.
				instance.UseFreeBooster = source.ReadBoolean();
				continue;
			}
			default:
			{
				if (instance == null)
				{
					global::Pantheon.Common.Modules.Puzzles.Game.ContinueLevelRequest continueLevelRequest2 = new global::Pantheon.Common.Modules.Puzzles.Game.ContinueLevelRequest();
					global::ProtoBuf.ProtoReader.NoteObject(continueLevelRequest2, source);
					instance = continueLevelRequest2;
				}
				// Any field other than 1 is discarded without touching the instance.
				source.SkipField();
				continue;
			}
		}
	}
	if (instance == null)
	{
		global::Pantheon.Common.Modules.Puzzles.Game.ContinueLevelRequest continueLevelRequest3 = new global::Pantheon.Common.Modules.Puzzles.Game.ContinueLevelRequest();
		global::ProtoBuf.ProtoReader.NoteObject(continueLevelRequest3, source);
		instance = continueLevelRequest3;
	}
	return instance;
}

        /// <summary>
        /// Encodes a DebugLevelRequest as two plain int32 varints. Both are written even when zero,
        /// and a negative value such as -1 takes ten bytes because int32 varints are sign-extended
        /// to 64 bits.
        /// </summary>
        private static void Write(global::Pantheon.Common.Modules.Puzzles.Game.DebugLevelRequest instance, global::ProtoBuf.ProtoWriter dest)
{
	if (instance.GetType() != typeof(global::Pantheon.Common.Modules.Puzzles.Game.DebugLevelRequest))
	{
		ThrowUnexpectedSubtype(typeof(global::Pantheon.Common.Modules.Puzzles.Game.DebugLevelRequest), instance.GetType());
	}
	global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
	global::ProtoBuf.ProtoWriter.WriteInt32(instance.LocationId, dest);
	global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
	global::ProtoBuf.ProtoWriter.WriteInt32(instance.LocationPuzzle, dest);
}

        /// <summary>
        /// Decodes a DebugLevelRequest. Fields 1 and 2 map to LocationId and LocationPuzzle, and
        /// missing fields leave those properties untouched.
        /// </summary>
        private static global::Pantheon.Common.Modules.Puzzles.Game.DebugLevelRequest Read(global::Pantheon.Common.Modules.Puzzles.Game.DebugLevelRequest instance, global::ProtoBuf.ProtoReader source)
{
	int num;
	while ((num = source.ReadFieldHeader()) > 0)
	{
		switch (num)
		{
			case 1:
			{
				// Pantheon.Common.Modules.Puzzles.Game.DebugLevelRequest
				if (instance == null)
				{
					global::Pantheon.Common.Modules.Puzzles.Game.DebugLevelRequest debugLevelRequest = new global::Pantheon.Common.Modules.Puzzles.Game.DebugLevelRequest();
					global::ProtoBuf.ProtoReader.NoteObject(debugLevelRequest, source);
					instance = debugLevelRequest;
				}
				// ReadInt32 expects the varint form that Write produces. If the encoding is
				// changed to zigzag or fixed-width on one side, the other side must change too.
				instance.LocationId = source.ReadInt32();
				continue;
			}
			case 2:
			{
				// Pantheon.Common.Modules.Puzzles.Game.DebugLevelRequest
				if (instance == null)
				{
					global::Pantheon.Common.Modules.Puzzles.Game.DebugLevelRequest debugLevelRequest2 = new global::Pantheon.Common.Modules.Puzzles.Game.DebugLevelRequest();
					global::ProtoBuf.ProtoReader.NoteObject(debugLevelRequest2, source);
					instance = debugLevelRequest2;
				}
				instance.LocationPuzzle = source.ReadInt32();
				continue;
			}
			default:
			{
				if (instance == null)
				{
					global::Pantheon.Common.Modules.Puzzles.Game.DebugLevelRequest debugLevelRequest3 = new global::Pantheon.Common.Modules.Puzzles.Game.DebugLevelRequest();
					global::ProtoBuf.ProtoReader.NoteObject(debugLevelRequest3, source);
					instance = debugLevelRequest3;
				}
				source.SkipField();
				continue;
			}
		}
	}
	if (instance == null)
	{
		global::Pantheon.Common.Modules.Puzzles.Game.DebugLevelRequest debugLevelRequest4 = new global::Pantheon.Common.Modules.Puzzles.Game.DebugLevelRequest();
		global::ProtoBuf.ProtoReader.NoteObject(debugLevelRequest4, source);
		instance = debugLevelRequest4;
	}
	return instance;
}

        /// <summary>
        /// Encodes an EndLevelRequest. Won and StarsEarned are written unconditionally, while Moves
        /// is written only when non-null.
        /// </summary>
        private static void Write(global::Pantheon.Common.Modules.Puzzles.Game.EndLevelRequest instance, global::ProtoBuf.ProtoWriter dest)
{
	if (instance.GetType() != typeof(global::Pantheon.Common.Modules.Puzzles.Game.EndLevelRequest))
	{
		ThrowUnexpectedSubtype(typeof(global::Pantheon.Common.Modules.Puzzles.Game.EndLevelRequest), instance.GetType());
	}
	global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
	global::ProtoBuf.ProtoWriter.WriteBoolean(instance.Won, dest);
	// A null Moves is left out entirely. An empty string is still written as field 2 with length
	// 0, so the reader can tell the two apart.
	global::System.String moves = instance.Moves;
	if (moves != null)
	{
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
		global::ProtoBuf.ProtoWriter.WriteString(moves, dest);
	}
	global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
	global::ProtoBuf.ProtoWriter.WriteInt32(instance.StarsEarned, dest);
}

        /// <summary>
        /// Decodes an EndLevelRequest. The Moves string is assigned only when non-null, and the two
        /// scalars take the last value seen.
        /// </summary>
        private static global::Pantheon.Common.Modules.Puzzles.Game.EndLevelRequest Read(global::Pantheon.Common.Modules.Puzzles.Game.EndLevelRequest instance, global::ProtoBuf.ProtoReader source)
{
	int num;
	while ((num = source.ReadFieldHeader()) > 0)
	{
		switch (num)
		{
			case 1:
			{
				// Pantheon.Common.Modules.Puzzles.Game.EndLevelRequest
				if (instance == null)
				{
					global::Pantheon.Common.Modules.Puzzles.Game.EndLevelRequest endLevelRequest = new global::Pantheon.Common.Modules.Puzzles.Game.EndLevelRequest();
					global::ProtoBuf.ProtoReader.NoteObject(endLevelRequest, source);
					instance = endLevelRequest;
				}
				instance.Won = source.ReadBoolean();
				continue;
			}
			case 2:
			{
				// Pantheon.Common.Modules.Puzzles.Game.EndLevelRequest
				if (instance == null)
				{
					global::Pantheon.Common.Modules.Puzzles.Game.EndLevelRequest endLevelRequest2 = new global::Pantheon.Common.Modules.Puzzles.Game.EndLevelRequest();
					global::ProtoBuf.ProtoReader.NoteObject(endLevelRequest2, source);
					instance = endLevelRequest2;
				}
				// Moves follows the same null-guarded assignment as Trace, so a previously set
				// value survives a null read.
				global::System.String __value = source.ReadString();
				if (__value != null)
				{
				   instance.Moves = __value;
				}
				continue;
			}
			case 3:
			{
				// Pantheon.Common.Modules.Puzzles.Game.EndLevelRequest
				if (instance == null)
				{
					global::Pantheon.Common.Modules.Puzzles.Game.EndLevelRequest endLevelRequest3 = new global::Pantheon.Common.Modules.Puzzles.Game.EndLevelRequest();
					global::ProtoBuf.ProtoReader.NoteObject(endLevelRequest3, source);
					instance = endLevelRequest3;
				}
				// StarsEarned is read as a raw int32 with no range check, so any value the sender
				// encoded is stored as is.
				instance.StarsEarned = source.ReadInt32();
				continue;
			}
			default:
			{
				if (instance == null)
				{
					global::Pantheon.Common.Modules.Puzzles.Game.EndLevelRequest endLevelRequest4 = new global::Pantheon.Common.Modules.Puzzles.Game.EndLevelRequest();
					global::ProtoBuf.ProtoReader.NoteObject(endLevelRequest4, source);
					instance = endLevelRequest4;
				}
				source.SkipField();
				continue;
			}
		}
	}
	if (instance == null)
	{
		global::Pantheon.Common.Modules.Puzzles.Game.EndLevelRequest endLevelRequest5 = new global::Pantheon.Common.Modules.Puzzles.Game.EndLevelRequest();
		global::ProtoBuf.ProtoReader.NoteObject(endLevelRequest5, source);
		instance = endLevelRequest5;
	}
	return instance;
}

        /// <summary>
        /// Encodes an EndLevelResponse as up to two nested messages, Puzzle in field 1 and
        /// Inventory in field 2, each omitted when null.
        /// </summary>
        private static void Write(global::Pantheon.Common.Modules.Puzzles.Game.EndLevelResponse instance, global::ProtoBuf.ProtoWriter dest)
{
	if (instance.GetType() != typeof(global::Pantheon.Common.Modules.Puzzles.Game.EndLevelResponse))
	{
		ThrowUnexpectedSubtype(typeof(global::Pantheon.Common.Modules.Puzzles.Game.EndLevelResponse), instance.GetType());
	}
	global::ProtoBuf.SubItemToken token;
	// The Puzzle overload of Write, which follows this method in the file, writes the nested
	// PuzzleProgressDto fields inside the length-delimited block.
	global::Pantheon.Common.Modules.Puzzles.Game.PuzzleProgressDto puzzle = instance.Puzzle;
	if (puzzle != null)
	{
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
		token = global::ProtoBuf.ProtoWriter.StartSubItem(puzzle, dest);
		Write(puzzle, dest);
		global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
	}
	// Inventory goes through the InventoryResponse overload of Write, with the same
	// StartSubItem/EndSubItem framing as Puzzle.
	global::TorneVik.Common.InventoryResponse inventory = instance.Inventory;
	if (inventory != null)
	{
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
		token = global::ProtoBuf.ProtoWriter.StartSubItem(inventory, dest);
		Write(inventory, dest);
		global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
	}
}

        /// <summary>
        /// Decodes an EndLevelResponse, merging each nested message into the instance's current
        /// Puzzle or Inventory.
        /// </summary>
        private static global::Pantheon.Common.Modules.Puzzles.Game.EndLevelResponse Read(global::Pantheon.Common.Modules.Puzzles.Game.EndLevelResponse instance, global::ProtoBuf.ProtoReader source)
{
	int num;
	while ((num = source.ReadFieldHeader()) > 0)
	{
		global::ProtoBuf.SubItemToken value;
		switch (num)
		{
			case 1:
			{
				// Pantheon.Common.Modules.Puzzles.Game.EndLevelResponse
				if (instance == null)
				{
					global::Pantheon.Common.Modules.Puzzles.Game.EndLevelResponse endLevelResponse = new global::Pantheon.Common.Modules.Puzzles.Game.EndLevelResponse();
					global::ProtoBuf.ProtoReader.NoteObject(endLevelResponse, source);
					instance = endLevelResponse;
				}
				// The existing Puzzle, possibly null, is handed to the nested Read so repeated
				// field-1 blocks accumulate into one object.
				global::Pantheon.Common.Modules.Puzzles.Game.PuzzleProgressDto puzzle_collection = instance.Puzzle;
				value = global::ProtoBuf.ProtoReader.StartSubItem(source);
				global::Pantheon.Common.Modules.Puzzles.Game.PuzzleProgressDto puzzle_newcollection = Pantheon.Client.Serializers.Read(puzzle_collection, source);
				global::ProtoBuf.ProtoReader.EndSubItem(value, source);
				global::Pantheon.Common.Modules.Puzzles.Game.PuzzleProgressDto puzzle_curvalue = puzzle_newcollection;
				// Puzzle is reassigned only for a non-null result, so an object already on the
				// instance is not cleared.
				if (puzzle_curvalue != null)
				{
				   instance.Puzzle = puzzle_curvalue;
				}
				continue;
			}
			case 2:
			{
				// Pantheon.Common.Modules.Puzzles.Game.EndLevelResponse
				if (instance == null)
				{
					global::Pantheon.Common.Modules.Puzzles.Game.EndLevelResponse endLevelResponse2 = new global::Pantheon.Common.Modules.Puzzles.Game.EndLevelResponse();
					global::ProtoBuf.ProtoReader.NoteObject(endLevelResponse2, source);
					instance = endLevelResponse2;
				}
				global::TorneVik.Common.InventoryResponse inventory_collection = instance.Inventory;
				value = global::ProtoBuf.ProtoReader.StartSubItem(source);
				global::TorneVik.Common.InventoryResponse inventory_newcollection = Pantheon.Client.Serializers.Read(inventory_collection, source);
				global::ProtoBuf.ProtoReader.EndSubItem(value, source);
				global::TorneVik.Common.InventoryResponse inventory_curvalue = inventory_newcollection;
				if (inventory_curvalue != null)
				{
				   instance.Inventory = inventory_curvalue;
				}
				continue;
			}
			default:
			{
				if (instance == null)
				{
					global::Pantheon.Common.Modules.Puzzles.Game.EndLevelResponse endLevelResponse3 = new global::Pantheon.Common.Modules.Puzzles.Game.EndLevelResponse();
					global::ProtoBuf.ProtoReader.NoteObject(endLevelResponse3, source);
					instance = endLevelResponse3;
				}
				source.SkipField();
				continue;
			}
		}
	}
	// An empty EndLevelResponse still yields an instance, with Puzzle and Inventory left at their
	// constructor defaults.
	if (instance == null)
	{
		global::Pantheon.Common.Modules.Puzzles.Game.EndLevelResponse endLevelResponse4 = new global::Pantheon.Common.Modules.Puzzles.Game.EndLevelResponse();
		global::ProtoBuf.ProtoReader.NoteObject(endLevelResponse4, source);
		instance = endLevelResponse4;
	}
	return instance;
}

        /// <summary>
        /// Uses the same envelope layout as the PuzzleProgressResponse overload: fields 1 to 3 for
        /// the envelope and 101 for the payload, which here is an EndLevelResponse.
        /// </summary>
        private static void Write(global::TorneVik.Common.Response<global::Pantheon.Common.Modules.Puzzles.Game.EndLevelResponse> instance, global::ProtoBuf.ProtoWriter dest)
{
	if (instance.GetType() != typeof(global::TorneVik.Common.Response<global::Pantheon.Common.Modules.Puzzles.Game.EndLevelResponse>))
	{
		ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.Response<global::Pantheon.Common.Modules.Puzzles.Game.EndLevelResponse>), instance.GetType());
	}
	global::ProtoBuf.SubItemToken token;
	global::TorneVik.Common.Error error = instance.Error;
	if (error != null)
	{
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
		token = global::ProtoBuf.ProtoWriter.StartSubItem(error, dest);
		Write(error, dest);
		global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
	}
	global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
	global::ProtoBuf.ProtoWriter.WriteBoolean(instance.IsSuccess, dest);
	global::System.String trace = instance.Trace;
	if (trace != null)
	{
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
		global::ProtoBuf.ProtoWriter.WriteString(trace, dest);
	}
	// The payload is written by the EndLevelResponse overload above, so the envelope and its
	// payload nest as two levels of length-delimited sub-items.
	global::Pantheon.Common.Modules.Puzzles.Game.EndLevelResponse data = instance.Data;
	if (data != null)
	{
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(101, global::ProtoBuf.WireType.String, dest);
		token = global::ProtoBuf.ProtoWriter.StartSubItem(data, dest);
		Write(data, dest);
		global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
	}
}

        /// <summary>
        /// Decodes the Response envelope for EndLevelResponse. Unknown fields are skipped, and an
        /// input with no fields yields an empty envelope.
        /// </summary>
        private static global::TorneVik.Common.Response<global::Pantheon.Common.Modules.Puzzles.Game.EndLevelResponse> Read(global::TorneVik.Common.Response<global::Pantheon.Common.Modules.Puzzles.Game.EndLevelResponse> instance, global::ProtoBuf.ProtoReader source)
{
	int num;
	while ((num = source.ReadFieldHeader()) > 0)
	{
		global::ProtoBuf.SubItemToken value;
		switch (num)
		{
			case 1:
			{
				// TorneVik.Common.Response`1
				if (instance == null)
				{
					global::TorneVik.Common.Response<global::Pantheon.Common.Modules.Puzzles.Game.EndLevelResponse> response = new global::TorneVik.Common.Response<global::Pantheon.Common.Modules.Puzzles.Game.EndLevelResponse>();
					global::ProtoBuf.ProtoReader.NoteObject(response, source);
					instance = response;
				}
				global::TorneVik.Common.Error __product = instance.Error;
				value = global::ProtoBuf.ProtoReader.StartSubItem(source);
				global::TorneVik.Common.Error __result = Pantheon.Client.Serializers.Read(__product, source);
				global::ProtoBuf.ProtoReader.EndSubItem(value, source);
				global::TorneVik.Common.Error __value = __result;
				if (__value != null)
				{
				   instance.Error = __value;
				}
				continue;
			}
			case 2:
			{
				// TorneVik.Common.Response`1
				if (instance == null)
				{
					global::TorneVik.Common.Response<global::Pantheon.Common.Modules.Puzzles.Game.EndLevelResponse> response2 = new global::TorneVik.Common.Response<global::Pantheon.Common.Modules.Puzzles.Game.EndLevelResponse>();
					global::ProtoBuf.ProtoReader.NoteObject(response2, source);
					instance = response2;
				}
				instance.IsSuccess = source.ReadBoolean();
				continue;
			}
			case 3:
			{
				// TorneVik.Common.Response`1
				if (instance == null)
				{
					global::TorneVik.Common.Response<global::Pantheon.Common.Modules.Puzzles.Game.EndLevelResponse> response3 = new global::TorneVik.Common.Response<global::Pantheon.Common.Modules.Puzzles.Game.EndLevelResponse>();
					global::ProtoBuf.ProtoReader.NoteObject(response3, source);
					instance = response3;
				}
				global::System.String __value = source.ReadString();
				if (__value != null)
				{
				   instance.Trace = __value;
				}
				continue;
			}
			
			case 101:
			{
				// TorneVik.Common.Response`1
				if (instance == null)
				{
					global::TorneVik.Common.Response<global::Pantheon.Common.Modules.Puzzles.Game.EndLevelResponse> response4 = new global::TorneVik.Common.Response<global::Pantheon.Common.Modules.Puzzles.Game.EndLevelResponse>();
					global::ProtoBuf.ProtoReader.NoteObject(response4, source);
					instance = response4;
				}
				// The current Data is passed in, so a repeated field 101 merges into the same
				// EndLevelResponse, and through it into the same Puzzle and Inventory.
				global::Pantheon.Common.Modules.Puzzles.Game.EndLevelResponse __product2 = instance.Data;
				value = global::ProtoBuf.ProtoReader.StartSubItem(source);
				global::Pantheon.Common.Modules.Puzzles.Game.EndLevelResponse __result2 = Pantheon.Client.Serializers.Read(__product2, source);
				global::ProtoBuf.ProtoReader.EndSubItem(value, source);
				global::Pantheon.Common.Modules.Puzzles.Game.EndLevelResponse __value2 = __result2;
				if (__value2 != null)
				{
				   instance.Data = __value2;
				}
				continue;
			}

			default:
			{
				if (instance == null)
				{
					global::TorneVik.Common.Response<global::Pantheon.Common.Modules.Puzzles.Game.EndLevelResponse> response5 = new global::TorneVik.Common.Response<global::Pantheon.Common.Modules.Puzzles.Game.EndLevelResponse>();
					global::ProtoBuf.ProtoReader.NoteObject(response5, source);
					instance = response5;
				}
				source.SkipField();
				continue;
			}
		}
	}
	// The final null check guarantees a non-null return even when the sub-item was empty.
	if (instance == null)
	{
		global::TorneVik.Common.Response<global::Pantheon.Common.Modules.Puzzles.Game.EndLevelResponse> response6 = new global::TorneVik.Common.Response<global::Pantheon.Common.Modules.Puzzles.Game.EndLevelResponse>();
		global::ProtoBuf.ProtoReader.NoteObject(response6, source);
		instance = response6;
	}
	return instance;
}

        /// <summary>
        /// Encodes a PuzzleProgressDto in eight fields. The ints and bools are always present,
        /// while the two string lists and PuzzleMode are written only when non-null.
        /// </summary>
        private static void Write(global::Pantheon.Common.Modules.Puzzles.Game.PuzzleProgressDto instance, global::ProtoBuf.ProtoWriter dest)
{
	if (instance.GetType() != typeof(global::Pantheon.Common.Modules.Puzzles.Game.PuzzleProgressDto))
	{
		ThrowUnexpectedSubtype(typeof(global::Pantheon.Common.Modules.Puzzles.Game.PuzzleProgressDto), instance.GetType());
	}
	// LocationId and LocationPuzzle use the same field numbers and int32 varint encoding as in
	// DebugLevelRequest.
	global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
	global::ProtoBuf.ProtoWriter.WriteInt32(instance.LocationId, dest);
	global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
	global::ProtoBuf.ProtoWriter.WriteInt32(instance.LocationPuzzle, dest);
	global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
	global::ProtoBuf.ProtoWriter.WriteBoolean(instance.Active, dest);
	// Each PreloadBoosters entry is written as its own field-4 string, so a list of three produces
	// three field-4 entries and a null list produces none.
	global::System.Collections.Generic.List<global::System.String> preloadboosters = instance.PreloadBoosters;
	if (preloadboosters != null)
	{
		foreach (global::System.String booster in preloadboosters)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, dest);
			global::ProtoBuf.ProtoWriter.WriteString(booster, dest);
		}
	}
	// ExtraMovesUsed sits between the two lists in field 5 and is written even when zero.
	global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
	global::ProtoBuf.ProtoWriter.WriteInt32(instance.ExtraMovesUsed, dest);
	// Boosters use field 6 with the same unpacked layout as PreloadBoosters. A reader must keep
	// fields 4 and 6 apart to rebuild the two lists separately.
	global::System.Collections.Generic.List<global::System.String> boosters = instance.Boosters;
	if (boosters != null)
	{
		foreach (global::System.String booster in boosters)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, dest);
			global::ProtoBuf.ProtoWriter.WriteString(booster, dest);
		}
	}
	// A null PuzzleMode is left out, so a reader keeps whatever default it already has for that
	// property.
	global::System.String puzzleMode = instance.PuzzleMode;
	if (puzzleMode != null)
	{
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.String, dest);
		global::ProtoBuf.ProtoWriter.WriteString(puzzleMode, dest);
	}
	// IsAccessible comes last as field 8 and is always written, even when false.
	global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, dest);
	global::ProtoBuf.ProtoWriter.WriteBoolean(instance.IsAccessible, dest);
}
}
}
