/*
 * Converts the progression message types and their Response<T> wrappers to and from the protobuf
 * wire format through explicit per-type Write and Read overloads on the shared Serializers model.
 * Each Write takes one object and streams its fields, in field-number order, into the ProtoWriter
 * passed down by its caller. A nested object is written by opening a sub-item, calling the
 * matching Write overload for its type, and closing the sub-item, so a response recurses into its
 * payload and then into the payload's children. Each Read loops over field headers from the
 * ProtoReader. It fills either the object it was given or a fresh one, and it calls the matching
 * Read overload inside a sub-item for nested fields. The writer or reader is the only state the
 * calls share, so every StartSubItem must be paired with its EndSubItem before the enclosing
 * message continues.
 */
using System;
using ProtoBuf.Meta;
namespace Pantheon.Client
{
public sealed partial class Serializers : TypeModel
{
	/// <summary>
	/// Writes Current as field 1 and Inventory as field 2, each as a length-delimited nested
	/// message; a null property emits no bytes at all, so an object with both null writes nothing.
	/// </summary>
	private static void Write(global::TorneVik.Common.Progression.ClaimLevelResponse obj, global::ProtoBuf.ProtoWriter writer)
	{
		// Only the exact type is accepted: an instance of a derived type goes to
		// ThrowUnexpectedSubtype instead of being written with just the fields this method knows.
		if (obj.GetType() != typeof(TorneVik.Common.Progression.ClaimLevelResponse))
		{
			ThrowUnexpectedSubtype(typeof(TorneVik.Common.Progression.ClaimLevelResponse), obj.GetType());
		}		TorneVik.Common.Progression.ProgressionDto var_Current = obj.Current;
		if (var_Current != null)
		{
			// The field header comes first, then StartSubItem returns a token that EndSubItem
			// needs after the nested write so the writer can complete the length of this block;
			// swapping or skipping the EndSubItem would leave the enclosing message malformed.
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.SubItemToken subItemToken = 
			global::ProtoBuf.ProtoWriter.StartSubItem(var_Current, writer);
			// Overload resolution picks the ProgressionDto writer defined further down, which
			// writes its three scalar fields inside this sub-item.
			Write(var_Current, writer);
			global::ProtoBuf.ProtoWriter.EndSubItem(subItemToken, writer);
		}
		TorneVik.Common.InventoryTransactionResponse var_Inventory = obj.Inventory;
		if (var_Inventory != null)
		{
			// Same pattern as field 1, with the nested block written by the
			// InventoryTransactionResponse overload.
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.SubItemToken subItemToken = 
			global::ProtoBuf.ProtoWriter.StartSubItem(var_Inventory, writer);
			Write(var_Inventory, writer);
			global::ProtoBuf.ProtoWriter.EndSubItem(subItemToken, writer);
		}
	}
	/// <summary>
	/// Fills obj, or a new instance when obj is null, from the current message. The loop stops when
	/// ReadFieldHeader returns zero, at the end of the message or enclosing sub-item. Field numbers
	/// it does not know are skipped, so extra fields from a sender do not break reading.
	/// </summary>
	private static global::TorneVik.Common.Progression.ClaimLevelResponse Read(global::TorneVik.Common.Progression.ClaimLevelResponse obj, global::ProtoBuf.ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
				case 1:
				{
					// The instance is created lazily and registered with the reader through
					// NoteObject before any property is set; every case repeats this guard because
					// any field may arrive first.
					if( obj == null) { global::ProtoBuf.ProtoReader.NoteObject((object)(obj = new global::TorneVik.Common.Progression.ClaimLevelResponse()), reader);
}TorneVik.Common.Progression.ProgressionDto var_Current = obj.Current;
global::ProtoBuf.SubItemToken subItemToken = global::ProtoBuf.ProtoReader.StartSubItem(reader); var_Current = Serializers.Read(var_Current, reader);
// The result is stored only when non-null, so a null return cannot clear an existing value.
global::ProtoBuf.ProtoReader.EndSubItem(subItemToken, reader); if(var_Current!=null) { obj.Current = var_Current;
}					continue;
				}
				case 2:
				{
					if( obj == null) { global::ProtoBuf.ProtoReader.NoteObject((object)(obj = new global::TorneVik.Common.Progression.ClaimLevelResponse()), reader);
}TorneVik.Common.InventoryTransactionResponse var_Inventory = obj.Inventory;
global::ProtoBuf.SubItemToken subItemToken = global::ProtoBuf.ProtoReader.StartSubItem(reader); var_Inventory = Serializers.Read(var_Inventory, reader);
global::ProtoBuf.ProtoReader.EndSubItem(subItemToken, reader); if(var_Inventory!=null) { obj.Inventory = var_Inventory;
}					continue;
				}
				// Unknown field numbers are consumed with SkipField so the loop stays aligned on
				// the next header.
				default:
				{
					if( obj == null) { global::ProtoBuf.ProtoReader.NoteObject((object)(obj = new global::TorneVik.Common.Progression.ClaimLevelResponse()), reader);
}					reader.SkipField();
					break;
				}
			}
		}
		// For an empty message the loop never runs, and this guard still returns a default
		// instance, so the caller never receives null.
		if( obj == null) { global::ProtoBuf.ProtoReader.NoteObject((object)(obj = new global::TorneVik.Common.Progression.ClaimLevelResponse()), reader);
}		return obj;
	}
	/// <summary>
	/// Writes the response envelope: Error as field 1, IsSuccess as field 2, Trace as field 3, and
	/// the payload at field 101, which keeps the payload number clear of the envelope fields.
	/// </summary>
	private static void Write(global::TorneVik.Common.Response<global::TorneVik.Common.Progression.ClaimLevelResponse> obj, global::ProtoBuf.ProtoWriter writer)
	{
		if (obj.GetType() != typeof(TorneVik.Common.Response<TorneVik.Common.Progression.ClaimLevelResponse>))
		{
			ThrowUnexpectedSubtype(typeof(TorneVik.Common.Response<TorneVik.Common.Progression.ClaimLevelResponse>), obj.GetType());
		}		TorneVik.Common.Error var_Error = obj.Error;
		if (var_Error != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.SubItemToken subItemToken = 
			global::ProtoBuf.ProtoWriter.StartSubItem(var_Error, writer);
			Write(var_Error, writer);
			global::ProtoBuf.ProtoWriter.EndSubItem(subItemToken, writer);
		}
		// IsSuccess is a plain bool, so it is written every time, false included: false becomes
		// tag byte 0x10 followed by 0x00.
		bool var_IsSuccess = obj.IsSuccess;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteBoolean(var_IsSuccess, writer);
		// A null Trace is left off the wire; an empty string is still written as a zero-length
		// field 3.
		string var_Trace = obj.Trace;
		if (var_Trace != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.ProtoWriter.WriteString(var_Trace, writer);
		}
		TorneVik.Common.Progression.ClaimLevelResponse var_Data = obj.Data;
		if (var_Data != null)
		{
			// Field 101 with wire type 2 has tag (101 << 3) | 2 = 810, which is the two-byte
			// varint AA 06, one byte more than the tags of fields 1 to 3.
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(101, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.SubItemToken subItemToken = 
			global::ProtoBuf.ProtoWriter.StartSubItem(var_Data, writer);
			Write(var_Data, writer);
			global::ProtoBuf.ProtoWriter.EndSubItem(subItemToken, writer);
		}
	}
	/// <summary>
	/// Mirrors the writer above: it merges Error and Data into existing objects, overwrites
	/// IsSuccess, and keeps Trace only when non-null, creating the envelope lazily as in the other
	/// readers.
	/// </summary>
	private static global::TorneVik.Common.Response<global::TorneVik.Common.Progression.ClaimLevelResponse> Read(global::TorneVik.Common.Response<global::TorneVik.Common.Progression.ClaimLevelResponse> obj, global::ProtoBuf.ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
				case 1:
				{
					if( obj == null) { global::ProtoBuf.ProtoReader.NoteObject((object)(obj = new global::TorneVik.Common.Response<global::TorneVik.Common.Progression.ClaimLevelResponse>()), reader);
}TorneVik.Common.Error var_Error = obj.Error;
global::ProtoBuf.SubItemToken subItemToken = global::ProtoBuf.ProtoReader.StartSubItem(reader); var_Error = Serializers.Read(var_Error, reader);
global::ProtoBuf.ProtoReader.EndSubItem(subItemToken, reader); if(var_Error!=null) { obj.Error = var_Error;
}					continue;
				}
				case 2:
				{
					if( obj == null) { global::ProtoBuf.ProtoReader.NoteObject((object)(obj = new global::TorneVik.Common.Response<global::TorneVik.Common.Progression.ClaimLevelResponse>()), reader);
}					bool var_IsSuccess;
					// Scalars are overwritten directly, so when field 2 appears twice the later
					// value wins.
					var_IsSuccess = reader.ReadBoolean(); obj.IsSuccess = var_IsSuccess;
					break;
				}
				case 3:
				{
					// ReadString's result is assigned only when non-null, so an existing Trace is
					// not cleared by a null read.
					if( obj == null) { global::ProtoBuf.ProtoReader.NoteObject((object)(obj = new global::TorneVik.Common.Response<global::TorneVik.Common.Progression.ClaimLevelResponse>()), reader);
}					string var_Trace = reader.ReadString(); if (var_Trace != null) {obj.Trace = var_Trace;
}					break;
				}
				// The payload is read by the ClaimLevelResponse reader above and merged into any
				// Data already present.
				case 101:
				{
					if( obj == null) { global::ProtoBuf.ProtoReader.NoteObject((object)(obj = new global::TorneVik.Common.Response<global::TorneVik.Common.Progression.ClaimLevelResponse>()), reader);
}TorneVik.Common.Progression.ClaimLevelResponse var_Data = obj.Data;
global::ProtoBuf.SubItemToken subItemToken = global::ProtoBuf.ProtoReader.StartSubItem(reader); var_Data = Serializers.Read(var_Data, reader);
global::ProtoBuf.ProtoReader.EndSubItem(subItemToken, reader); if(var_Data!=null) { obj.Data = var_Data;
}					continue;
				}
				default:
				{
					if( obj == null) { global::ProtoBuf.ProtoReader.NoteObject((object)(obj = new global::TorneVik.Common.Response<global::TorneVik.Common.Progression.ClaimLevelResponse>()), reader);
}					reader.SkipField();
					break;
				}
			}
		}
		// An empty envelope still comes back as a new instance with default values.
		if( obj == null) { global::ProtoBuf.ProtoReader.NoteObject((object)(obj = new global::TorneVik.Common.Response<global::TorneVik.Common.Progression.ClaimLevelResponse>()), reader);
}		return obj;
	}
	/// <summary>
	/// Tier, Points and PeriodEnded are always written, zero and false included; EndDate and Rank
	/// are written only when they hold a value, so a missing field on the wire means the property
	/// was null.
	/// </summary>
	private static void Write(global::TorneVik.Common.Progression.LeagueProgressionDto obj, global::ProtoBuf.ProtoWriter writer)
	{
		if (obj.GetType() != typeof(TorneVik.Common.Progression.LeagueProgressionDto))
		{
			ThrowUnexpectedSubtype(typeof(TorneVik.Common.Progression.LeagueProgressionDto), obj.GetType());
		}		int var_Tier = obj.Tier;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteInt32(var_Tier, writer);
		long var_Points = obj.Points;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteInt64(var_Points, writer);
		System.DateTime? var_EndDate = obj.EndDate;
		// EndDate goes out as a nested block in protobuf-net's BCL DateTime encoding, hence the
		// String wire type instead of a plain number.
		if (var_EndDate.HasValue)
		{
			System.DateTime var_EndDate_ = var_EndDate.GetValueOrDefault();
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.BclHelpers.WriteDateTime(var_EndDate_, writer);
		}
		bool var_PeriodEnded = obj.PeriodEnded;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteBoolean(var_PeriodEnded, writer);
		long? var_Rank = obj.Rank;
		// A null Rank writes nothing, but a Rank of 0 is written, so the reader can tell "no rank"
		// from rank 0.
		if (var_Rank.HasValue)
		{
			long var_Rank_ = var_Rank.GetValueOrDefault();
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt64(var_Rank_, writer);
		}
	}
	/// <summary>
	/// Scalar fields replace their values, and the two nullable fields become non-null only when
	/// their field numbers appear; for a new instance, absent fields keep whatever the constructor
	/// left.
	/// </summary>
	private static global::TorneVik.Common.Progression.LeagueProgressionDto Read(global::TorneVik.Common.Progression.LeagueProgressionDto obj, global::ProtoBuf.ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
				case 1:
				{
					if( obj == null) { global::ProtoBuf.ProtoReader.NoteObject((object)(obj = new global::TorneVik.Common.Progression.LeagueProgressionDto()), reader);
}					int var_Tier;
					var_Tier = reader.ReadInt32(); obj.Tier = var_Tier;
					break;
				}
				case 2:
				{
					if( obj == null) { global::ProtoBuf.ProtoReader.NoteObject((object)(obj = new global::TorneVik.Common.Progression.LeagueProgressionDto()), reader);
}					long var_Points;
					var_Points = reader.ReadInt64(); obj.Points = var_Points;
					break;
				}
				case 3:
				{
					if( obj == null) { global::ProtoBuf.ProtoReader.NoteObject((object)(obj = new global::TorneVik.Common.Progression.LeagueProgressionDto()), reader);
}					System.DateTime? var_EndDate;
					// ReadDateTime consumes the nested DateTime block written by WriteDateTime and
					// the result is wrapped into the nullable property.
					var_EndDate = (global::ProtoBuf.BclHelpers.ReadDateTime(reader)); obj.EndDate = var_EndDate;
					break;
				}
				case 4:
				{
					if( obj == null) { global::ProtoBuf.ProtoReader.NoteObject((object)(obj = new global::TorneVik.Common.Progression.LeagueProgressionDto()), reader);
}					bool var_PeriodEnded;
					var_PeriodEnded = reader.ReadBoolean(); obj.PeriodEnded = var_PeriodEnded;
					break;
				}
				case 5:
				{
					if( obj == null) { global::ProtoBuf.ProtoReader.NoteObject((object)(obj = new global::TorneVik.Common.Progression.LeagueProgressionDto()), reader);
}					long? var_Rank;
					// Field 5 is present only when Rank had a value on the writing side, so
					// reading it always yields a non-null Rank.
					var_Rank = (reader.ReadInt64()); obj.Rank = var_Rank;
					break;
				}
				default:
				{
					if( obj == null) { global::ProtoBuf.ProtoReader.NoteObject((object)(obj = new global::TorneVik.Common.Progression.LeagueProgressionDto()), reader);
}					reader.SkipField();
					break;
				}
			}
		}
		if( obj == null) { global::ProtoBuf.ProtoReader.NoteObject((object)(obj = new global::TorneVik.Common.Progression.LeagueProgressionDto()), reader);
}		return obj;
	}
	/// <summary>
	/// Same envelope layout as the ClaimLevelResponse response: fields 1 to 3 for Error, IsSuccess
	/// and Trace, and field 101 for the LeagueProgressionDto payload.
	/// </summary>
	private static void Write(global::TorneVik.Common.Response<global::TorneVik.Common.Progression.LeagueProgressionDto> obj, global::ProtoBuf.ProtoWriter writer)
	{
		if (obj.GetType() != typeof(TorneVik.Common.Response<TorneVik.Common.Progression.LeagueProgressionDto>))
		{
			ThrowUnexpectedSubtype(typeof(TorneVik.Common.Response<TorneVik.Common.Progression.LeagueProgressionDto>), obj.GetType());
		}		TorneVik.Common.Error var_Error = obj.Error;
		if (var_Error != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.SubItemToken subItemToken = 
			global::ProtoBuf.ProtoWriter.StartSubItem(var_Error, writer);
			Write(var_Error, writer);
			global::ProtoBuf.ProtoWriter.EndSubItem(subItemToken, writer);
		}
		bool var_IsSuccess = obj.IsSuccess;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteBoolean(var_IsSuccess, writer);
		string var_Trace = obj.Trace;
		if (var_Trace != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.ProtoWriter.WriteString(var_Trace, writer);
		}
		TorneVik.Common.Progression.LeagueProgressionDto var_Data = obj.Data;
		if (var_Data != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(101, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.SubItemToken subItemToken = 
			global::ProtoBuf.ProtoWriter.StartSubItem(var_Data, writer);
			Write(var_Data, writer);
			global::ProtoBuf.ProtoWriter.EndSubItem(subItemToken, writer);
		}
	}
	/// <summary>
	/// Reads the envelope as the other response readers do, with field 101 handed to the
	/// LeagueProgressionDto reader above.
	/// </summary>
	private static global::TorneVik.Common.Response<global::TorneVik.Common.Progression.LeagueProgressionDto> Read(global::TorneVik.Common.Response<global::TorneVik.Common.Progression.LeagueProgressionDto> obj, global::ProtoBuf.ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
				case 1:
				{
					if( obj == null) { global::ProtoBuf.ProtoReader.NoteObject((object)(obj = new global::TorneVik.Common.Response<global::TorneVik.Common.Progression.LeagueProgressionDto>()), reader);
}					TorneVik.Common.Error var_Error = obj.Error;
					global::ProtoBuf.SubItemToken subItemToken = global::ProtoBuf.ProtoReader.StartSubItem(reader); var_Error = Serializers.Read(var_Error, reader);
global::ProtoBuf.ProtoReader.EndSubItem(subItemToken, reader); if(var_Error!=null) { obj.Error = var_Error;
}					continue;
				}
				case 2:
				{
					if( obj == null) { global::ProtoBuf.ProtoReader.NoteObject((object)(obj = new global::TorneVik.Common.Response<global::TorneVik.Common.Progression.LeagueProgressionDto>()), reader);
}					bool var_IsSuccess;
					var_IsSuccess = reader.ReadBoolean(); obj.IsSuccess = var_IsSuccess;
					break;
				}
				case 3:
				{
					if( obj == null) { global::ProtoBuf.ProtoReader.NoteObject((object)(obj = new global::TorneVik.Common.Response<global::TorneVik.Common.Progression.LeagueProgressionDto>()), reader);
}					string var_Trace = reader.ReadString(); if (var_Trace != null) {obj.Trace = var_Trace;
}					break;
				}
				case 101:
				{
					if( obj == null) { global::ProtoBuf.ProtoReader.NoteObject((object)(obj = new global::TorneVik.Common.Response<global::TorneVik.Common.Progression.LeagueProgressionDto>()), reader);
}					TorneVik.Common.Progression.LeagueProgressionDto var_Data = obj.Data;
					// The existing Data is passed in, so a repeated field 101 updates the same
					// payload object field by field.
					global::ProtoBuf.SubItemToken subItemToken = global::ProtoBuf.ProtoReader.StartSubItem(reader); var_Data = Serializers.Read(var_Data, reader);
global::ProtoBuf.ProtoReader.EndSubItem(subItemToken, reader); if(var_Data!=null) { obj.Data = var_Data;
}					continue;
				}
				default:
				{
					if( obj == null) { global::ProtoBuf.ProtoReader.NoteObject((object)(obj = new global::TorneVik.Common.Response<global::TorneVik.Common.Progression.LeagueProgressionDto>()), reader);
}					reader.SkipField();
					break;
				}
			}
		}
		if( obj == null) { global::ProtoBuf.ProtoReader.NoteObject((object)(obj = new global::TorneVik.Common.Response<global::TorneVik.Common.Progression.LeagueProgressionDto>()), reader);
}		return obj;
	}
	/// <summary>
	/// All three fields are always written, even when zero. Points 5, RequiredPoints 10 and Level 2
	/// become the six bytes 08 05 10 0A 18 02: a one-byte tag and a one-byte varint per field.
	/// </summary>
	private static void Write(global::TorneVik.Common.Progression.ProgressionDto obj, global::ProtoBuf.ProtoWriter writer)
	{
		if (obj.GetType() != typeof(TorneVik.Common.Progression.ProgressionDto))
		{
			ThrowUnexpectedSubtype(typeof(TorneVik.Common.Progression.ProgressionDto), obj.GetType());
		}		long var_Points = obj.Points;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteInt64(var_Points, writer);
		long var_RequiredPoints = obj.RequiredPoints;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteInt64(var_RequiredPoints, writer);
		int var_Level = obj.Level;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteInt32(var_Level, writer);
	}
	/// <summary>
	/// No nested objects here; each of the three scalar fields is assigned directly, and a repeated
	/// field keeps its last value.
	/// </summary>
	private static global::TorneVik.Common.Progression.ProgressionDto Read(global::TorneVik.Common.Progression.ProgressionDto obj, global::ProtoBuf.ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
				case 1:
				{
					if( obj == null) { global::ProtoBuf.ProtoReader.NoteObject((object)(obj = new global::TorneVik.Common.Progression.ProgressionDto()), reader);
}					long var_Points;
					var_Points = reader.ReadInt64(); obj.Points = var_Points;
					break;
				}
				case 2:
				{
					if( obj == null) { global::ProtoBuf.ProtoReader.NoteObject((object)(obj = new global::TorneVik.Common.Progression.ProgressionDto()), reader);
}					long var_RequiredPoints;
					var_RequiredPoints = reader.ReadInt64(); obj.RequiredPoints = var_RequiredPoints;
					break;
				}
				case 3:
				{
					if( obj == null) { global::ProtoBuf.ProtoReader.NoteObject((object)(obj = new global::TorneVik.Common.Progression.ProgressionDto()), reader);
}					int var_Level;
					var_Level = reader.ReadInt32(); obj.Level = var_Level;
					break;
				}
				default:
				{
					if( obj == null) { global::ProtoBuf.ProtoReader.NoteObject((object)(obj = new global::TorneVik.Common.Progression.ProgressionDto()), reader);
}					reader.SkipField();
					break;
				}
			}
		}
		if( obj == null) { global::ProtoBuf.ProtoReader.NoteObject((object)(obj = new global::TorneVik.Common.Progression.ProgressionDto()), reader);
}		return obj;
	}
	/// <summary>
	/// Worked example: IsSuccess true, Error and Trace null, and Data with Points 5, RequiredPoints
	/// 10 and Level 2 gives 10 01, then AA 06, then length 06, then 08 05 10 0A 18 02.
	/// </summary>
	private static void Write(global::TorneVik.Common.Response<global::TorneVik.Common.Progression.ProgressionDto> obj, global::ProtoBuf.ProtoWriter writer)
	{
		if (obj.GetType() != typeof(TorneVik.Common.Response<TorneVik.Common.Progression.ProgressionDto>))
		{
			ThrowUnexpectedSubtype(typeof(TorneVik.Common.Response<TorneVik.Common.Progression.ProgressionDto>), obj.GetType());
		}		TorneVik.Common.Error var_Error = obj.Error;
		if (var_Error != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.SubItemToken subItemToken = 
			global::ProtoBuf.ProtoWriter.StartSubItem(var_Error, writer);
			Write(var_Error, writer);
			global::ProtoBuf.ProtoWriter.EndSubItem(subItemToken, writer);
		}
		bool var_IsSuccess = obj.IsSuccess;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteBoolean(var_IsSuccess, writer);
		string var_Trace = obj.Trace;
		if (var_Trace != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.ProtoWriter.WriteString(var_Trace, writer);
		}
		TorneVik.Common.Progression.ProgressionDto var_Data = obj.Data;
		if (var_Data != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(101, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.SubItemToken subItemToken = 
			global::ProtoBuf.ProtoWriter.StartSubItem(var_Data, writer);
			Write(var_Data, writer);
			global::ProtoBuf.ProtoWriter.EndSubItem(subItemToken, writer);
		}
	}
	/// <summary>
	/// Reading that example back produces IsSuccess true and a Data built by the ProgressionDto
	/// reader, while Error and Trace keep their current values because fields 1 and 3 never appear.
	/// </summary>
	private static global::TorneVik.Common.Response<global::TorneVik.Common.Progression.ProgressionDto> Read(global::TorneVik.Common.Response<global::TorneVik.Common.Progression.ProgressionDto> obj, global::ProtoBuf.ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
				case 1:
				{
					if( obj == null) { global::ProtoBuf.ProtoReader.NoteObject((object)(obj = new global::TorneVik.Common.Response<global::TorneVik.Common.Progression.ProgressionDto>()), reader);
}					TorneVik.Common.Error var_Error = obj.Error;
					global::ProtoBuf.SubItemToken subItemToken = global::ProtoBuf.ProtoReader.StartSubItem(reader); var_Error = Serializers.Read(var_Error, reader);
global::ProtoBuf.ProtoReader.EndSubItem(subItemToken, reader); if(var_Error!=null) { obj.Error = var_Error;
}					continue;
				}
				case 2:
				{
					if( obj == null) { global::ProtoBuf.ProtoReader.NoteObject((object)(obj = new global::TorneVik.Common.Response<global::TorneVik.Common.Progression.ProgressionDto>()), reader);
}					bool var_IsSuccess;
					var_IsSuccess = reader.ReadBoolean(); obj.IsSuccess = var_IsSuccess;
					break;
				}
				case 3:
				{
					if( obj == null) { global::ProtoBuf.ProtoReader.NoteObject((object)(obj = new global::TorneVik.Common.Response<global::TorneVik.Common.Progression.ProgressionDto>()), reader);
}					string var_Trace = reader.ReadString(); if (var_Trace != null) {obj.Trace = var_Trace;
}					break;
				}
				case 101:
				{
					if( obj == null) { global::ProtoBuf.ProtoReader.NoteObject((object)(obj = new global::TorneVik.Common.Response<global::TorneVik.Common.Progression.ProgressionDto>()), reader);
}					TorneVik.Common.Progression.ProgressionDto var_Data = obj.Data;
					global::ProtoBuf.SubItemToken subItemToken = global::ProtoBuf.ProtoReader.StartSubItem(reader); var_Data = Serializers.Read(var_Data, reader);
global::ProtoBuf.ProtoReader.EndSubItem(subItemToken, reader); if(var_Data!=null) { obj.Data = var_Data;
}					continue;
				}
				default:
				{
					if( obj == null) { global::ProtoBuf.ProtoReader.NoteObject((object)(obj = new global::TorneVik.Common.Response<global::TorneVik.Common.Progression.ProgressionDto>()), reader);
}					reader.SkipField();
					break;
				}
			}
		}
		if( obj == null) { global::ProtoBuf.ProtoReader.NoteObject((object)(obj = new global::TorneVik.Common.Response<global::TorneVik.Common.Progression.ProgressionDto>()), reader);
}		return obj;
	}
	/// <summary>
	/// Level and Required are always written as varints; each reward is written as its own nested
	/// block under field 3.
	/// </summary>
	private static void Write(global::TorneVik.Common.Progression.ProgressionLevelDto obj, global::ProtoBuf.ProtoWriter writer)
	{
		if (obj.GetType() != typeof(TorneVik.Common.Progression.ProgressionLevelDto))
		{
			ThrowUnexpectedSubtype(typeof(TorneVik.Common.Progression.ProgressionLevelDto), obj.GetType());
		}		int var_Level = obj.Level;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteInt32(var_Level, writer);
		long var_Required = obj.Required;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteInt64(var_Required, writer);
		System.Collections.Generic.List<TorneVik.Common.LineItemAdjustmentDto> var_Rewards = obj.Rewards;
		// A null list and an empty list both write nothing, so the two cannot be told apart on the
		// wire.
		if (var_Rewards != null)
		{
			System.Collections.Generic.List<TorneVik.Common.LineItemAdjustmentDto> array = var_Rewards;
			// Elements are not packed: every reward gets its own field-3 header and sub-item, in
			// list order, so two rewards produce two separate field-3 entries.
			foreach (TorneVik.Common.LineItemAdjustmentDto value in array)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
				global::ProtoBuf.SubItemToken subItemToken = 
				global::ProtoBuf.ProtoWriter.StartSubItem(value, writer);
				Write(value, writer);
				global::ProtoBuf.ProtoWriter.EndSubItem(subItemToken, writer);
			}
		}
	}
}
}
