/*
 * Converts several TorneVik.Common message types to and from the protobuf wire format, using
 * hand-written Read and Write overloads on the Serializers type model. Each Read walks the field
 * headers of one message and assigns the matching members. It creates the target object the first
 * time it is needed, skips unknown fields, and never returns null. Each Write first rejects
 * subclasses, then emits fields in ascending number order. The Response envelopes share one
 * layout: 1 Error, 2 IsSuccess, 3 Trace, 101 Data. Nested messages, map entries and list items are
 * wrapped in StartSubItem/EndSubItem pairs, which must always be called in matching order on both
 * sides.
 */
namespace Pantheon.Client
{
	#pragma warning disable 1591

	using System;
	using ProtoBuf;
	using ProtoBuf.Meta;
	using System.Collections.Generic;

	public sealed partial class Serializers : TypeModel
	{
		/// <summary>
		/// Decodes a Response envelope whose Data is a UsersStatsResponse. If obj is passed in, the
		/// fields are merged into it instead of into a new instance.
		/// </summary>
		private static global::TorneVik.Common.Response<global::TorneVik.Common.UsersStatsResponse> Read(global::TorneVik.Common.Response<global::TorneVik.Common.UsersStatsResponse> obj, ProtoReader reader)
		{
			int fieldNumber;
			// ReadFieldHeader returns 0 at the end of the current message or sub-item, which ends
			// the loop.
			while ((fieldNumber = reader.ReadFieldHeader()) > 0)
				switch (fieldNumber) {
				case 1:
					// The object is created lazily, and NoteObject registers it with the reader
					// before any member is set. Every case, including default, repeats this step.
					if(obj == null) {
						ProtoReader.NoteObject(obj = new global::TorneVik.Common.Response<global::TorneVik.Common.UsersStatsResponse>(), reader);
					}
					{
						// The existing Error is passed down, so a repeated field 1 merges into the
						// same Error rather than replacing it.
						global::TorneVik.Common.Error current = obj.Error;
						ProtoBuf.SubItemToken token = ProtoReader.StartSubItem(reader);
						global::TorneVik.Common.Error error = Read(current, reader);
						ProtoReader.EndSubItem(token, reader);
						// A null result leaves the current Error in place.
						if (error != null) obj.Error = error;
					}
					break;
				case 2:
					if(obj == null) {
						ProtoReader.NoteObject(obj = new global::TorneVik.Common.Response<global::TorneVik.Common.UsersStatsResponse>(), reader);
					}
					obj.IsSuccess = reader.ReadBoolean();
					break;
				case 3:
					if(obj == null) {
						ProtoReader.NoteObject(obj = new global::TorneVik.Common.Response<global::TorneVik.Common.UsersStatsResponse>(), reader);
					}
					{
						// Only a non-null string is assigned, so an existing Trace survives
						// otherwise.
						string trace = reader.ReadString();
						if (trace != null) obj.Trace = trace;
					}
					break;
				case 101:
					if(obj == null) {
						ProtoReader.NoteObject(obj = new global::TorneVik.Common.Response<global::TorneVik.Common.UsersStatsResponse>(), reader);
					}
					{
						// Field 101 holds the payload. It is read as a nested sub-item, merging
						// into any Data already present.
						global::TorneVik.Common.UsersStatsResponse current = obj.Data;
						ProtoBuf.SubItemToken token = ProtoReader.StartSubItem(reader);
						global::TorneVik.Common.UsersStatsResponse data = Read(current, reader);
						ProtoReader.EndSubItem(token, reader);
						if (data != null) obj.Data = data;
					}
					break;
				default:
					// Unknown field numbers are skipped, but the object is still created, so a
					// message made only of unknown fields still yields an empty instance.
					if(obj == null) {
						ProtoReader.NoteObject(obj = new global::TorneVik.Common.Response<global::TorneVik.Common.UsersStatsResponse>(), reader);
					}
					reader.SkipField();
					break;
				}
			// For empty input the loop never runs, so the object is created here. The method never
			// returns null.
			if(obj == null) {
				ProtoReader.NoteObject(obj = new global::TorneVik.Common.Response<global::TorneVik.Common.UsersStatsResponse>(), reader);
			}
			return obj;
		}
		/// <summary>
		/// Encodes UserStats: the Stats map as repeated field 1, LastUpdated as field 2, then
		/// Version as field 3.
		/// </summary>
		private static void Write(global::TorneVik.Common.UserStats obj, ProtoWriter writer)
		{
			// Only the exact type is accepted. A subclass would lose its extra members, so it
			// throws instead.
			if (obj.GetType() != typeof(global::TorneVik.Common.UserStats)) TypeModel.ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.UserStats), obj.GetType());
			if(obj.Stats != null) {
				// Stats must be a Dictionary at runtime, because the explicit cast would throw for
				// any other map type. Each key/value pair becomes its own length-delimited field-1
				// entry, so an empty map writes nothing at all.
				foreach(KeyValuePair<System.String, System.Int64> pair in (System.Collections.Generic.Dictionary<System.String, System.Int64>)obj.Stats) {
					ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
					ProtoBuf.SubItemToken token = ProtoWriter.StartSubItem(null, writer);
					Write(pair, writer);
					ProtoWriter.EndSubItem(token, writer);
				}
			}
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			// DateTime is written through BclHelpers as a nested value, which is why the header
			// uses WireType.String.
			BclHelpers.WriteDateTime(obj.LastUpdated, writer);
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			// Version has no null check, so it is always written, even when it is 0.
			ProtoWriter.WriteInt32(obj.Version, writer);
		}
		/// <summary>
		/// Decodes UserStats, appending map entries to any Stats dictionary already on obj.
		/// </summary>
		private static global::TorneVik.Common.UserStats Read(global::TorneVik.Common.UserStats obj, ProtoReader reader)
		{
			int fieldNumber;
			while ((fieldNumber = reader.ReadFieldHeader()) > 0)
				switch (fieldNumber) {
				case 1:
					if(obj == null) {
						ProtoReader.NoteObject(obj = new global::TorneVik.Common.UserStats(), reader);
					}
					{
						// origDict remembers the current map, so the property setter is called
						// only when a new dictionary had to be created.
						Dictionary<System.String, System.Int64> dict = obj.Stats, origDict = dict;
						if (dict == null) dict = new Dictionary<System.String, System.Int64>();
						// The current field number is kept, so that adjacent repeats of the same
						// field are read in one tight loop.
						int defaultFieldNumber = reader.FieldNumber;
						// Example: headers 1, 1, 3 read two pairs here. TryReadFieldHeader(1) then
						// fails on 3, and the outer loop handles field 3. Adding through
						// ICollection on a Dictionary throws if a key is already present, whether
						// it came earlier in the stream or from the existing map.
						do {
							ProtoBuf.SubItemToken token = ProtoReader.StartSubItem(reader);
							KeyValuePair<System.String, System.Int64> pair = Read(default(System.Collections.Generic.KeyValuePair<System.String, System.Int64>), reader);
							ProtoReader.EndSubItem(token, reader);
							((ICollection<KeyValuePair<System.String, System.Int64>>)dict).Add(pair);
						} while (reader.TryReadFieldHeader(defaultFieldNumber));
						// A later, non-adjacent field 1 re-enters this case and finds obj.Stats
						// already set, so it appends to the same map.
						if (dict != origDict) obj.Stats = dict;
					}
					break;
				case 2:
					if(obj == null) {
						ProtoReader.NoteObject(obj = new global::TorneVik.Common.UserStats(), reader);
					}
					// LastUpdated is overwritten unconditionally, so the last field 2 in the
					// stream wins.
					obj.LastUpdated = BclHelpers.ReadDateTime(reader);
					break;
				case 3:
					if(obj == null) {
						ProtoReader.NoteObject(obj = new global::TorneVik.Common.UserStats(), reader);
					}
					obj.Version = reader.ReadInt32();
					break;
				default:
					if(obj == null) {
						ProtoReader.NoteObject(obj = new global::TorneVik.Common.UserStats(), reader);
					}
					reader.SkipField();
					break;
				}
			if(obj == null) {
				ProtoReader.NoteObject(obj = new global::TorneVik.Common.UserStats(), reader);
			}
			return obj;
		}
		/// <summary>
		/// Encodes XpResponse as two Int32-to-Int32 maps: XpByUser as repeated field 1 and
		/// LevelByUser as repeated field 2. Example: XpByUser {7: 120} with LevelByUser null writes
		/// a single field-1 entry and no field 2.
		/// </summary>
		private static void Write(global::TorneVik.Common.XpResponse obj, ProtoWriter writer)
		{
			if (obj.GetType() != typeof(global::TorneVik.Common.XpResponse)) TypeModel.ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.XpResponse), obj.GetType());
			if(obj.XpByUser != null) {
				// The runtime type must be exactly Dictionary for this cast to succeed.
				foreach(KeyValuePair<System.Int32, System.Int32> pair in (System.Collections.Generic.Dictionary<System.Int32, System.Int32>)obj.XpByUser) {
					ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
					ProtoBuf.SubItemToken token = ProtoWriter.StartSubItem(null, writer);
					Write(pair, writer);
					ProtoWriter.EndSubItem(token, writer);
				}
			}
			if(obj.LevelByUser != null) {
				// This uses the same per-pair layout as field 1, but under field number 2, so the
				// two maps stay separate on the wire.
				foreach(KeyValuePair<System.Int32, System.Int32> pair in (System.Collections.Generic.Dictionary<System.Int32, System.Int32>)obj.LevelByUser) {
					ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
					ProtoBuf.SubItemToken token = ProtoWriter.StartSubItem(null, writer);
					Write(pair, writer);
					ProtoWriter.EndSubItem(token, writer);
				}
			}
		}
		/// <summary>
		/// Decodes XpResponse, filling both maps. Each map is created only if the stream contains
		/// at least one entry for it; otherwise it keeps whatever obj already held.
		/// </summary>
		private static global::TorneVik.Common.XpResponse Read(global::TorneVik.Common.XpResponse obj, ProtoReader reader)
		{
			int fieldNumber;
			while ((fieldNumber = reader.ReadFieldHeader()) > 0)
				switch (fieldNumber) {
				case 1:
					if(obj == null) {
						ProtoReader.NoteObject(obj = new global::TorneVik.Common.XpResponse(), reader);
					}
					{
						// This is the same merge pattern as UserStats.Stats. A duplicate user key,
						// either within the stream or against existing entries, throws on Add.
						Dictionary<System.Int32, System.Int32> dict = obj.XpByUser, origDict = dict;
						if (dict == null) dict = new Dictionary<System.Int32, System.Int32>();
						int defaultFieldNumber = reader.FieldNumber;
						do {
							ProtoBuf.SubItemToken token = ProtoReader.StartSubItem(reader);
							KeyValuePair<System.Int32, System.Int32> pair = Read(default(System.Collections.Generic.KeyValuePair<System.Int32, System.Int32>), reader);
							ProtoReader.EndSubItem(token, reader);
							((ICollection<KeyValuePair<System.Int32, System.Int32>>)dict).Add(pair);
						} while (reader.TryReadFieldHeader(defaultFieldNumber));
						if (dict != origDict) obj.XpByUser = dict;
					}
					break;
				case 2:
					if(obj == null) {
						ProtoReader.NoteObject(obj = new global::TorneVik.Common.XpResponse(), reader);
					}
					{
						// LevelByUser is handled independently of XpByUser, so the two maps may
						// end up with different key sets.
						Dictionary<System.Int32, System.Int32> dict = obj.LevelByUser, origDict = dict;
						if (dict == null) dict = new Dictionary<System.Int32, System.Int32>();
						int defaultFieldNumber = reader.FieldNumber;
						do {
							ProtoBuf.SubItemToken token = ProtoReader.StartSubItem(reader);
							KeyValuePair<System.Int32, System.Int32> pair = Read(default(System.Collections.Generic.KeyValuePair<System.Int32, System.Int32>), reader);
							ProtoReader.EndSubItem(token, reader);
							((ICollection<KeyValuePair<System.Int32, System.Int32>>)dict).Add(pair);
						} while (reader.TryReadFieldHeader(defaultFieldNumber));
						if (dict != origDict) obj.LevelByUser = dict;
					}
					break;
				default:
					if(obj == null) {
						ProtoReader.NoteObject(obj = new global::TorneVik.Common.XpResponse(), reader);
					}
					reader.SkipField();
					break;
				}
			if(obj == null) {
				ProtoReader.NoteObject(obj = new global::TorneVik.Common.XpResponse(), reader);
			}
			return obj;
		}
		/// <summary>
		/// Encodes the Response envelope whose payload is an XpResponse. Error, Trace and Data are
		/// written only when non-null.
		/// </summary>
		private static void Write(global::TorneVik.Common.Response<global::TorneVik.Common.XpResponse> obj, ProtoWriter writer)
		{
			if (obj.GetType() != typeof(global::TorneVik.Common.Response<global::TorneVik.Common.XpResponse>)) TypeModel.ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.Response<global::TorneVik.Common.XpResponse>), obj.GetType());
			if(obj.Error != null) {
				ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
				ProtoBuf.SubItemToken token = ProtoWriter.StartSubItem(obj.Error, writer);
				Write(obj.Error, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
			// IsSuccess is always written, including false, so a reader can always recover it
			// explicitly.
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteBoolean(obj.IsSuccess, writer);
			if(obj.Trace != null) {
				ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
				ProtoWriter.WriteString(obj.Trace, writer);
			}
			// Data is written under field 101 as one nested message, using the XpResponse writer
			// above.
			if(obj.Data != null) {
				ProtoWriter.WriteFieldHeader(101, WireType.String, writer);
				ProtoBuf.SubItemToken token = ProtoWriter.StartSubItem(obj.Data, writer);
				Write(obj.Data, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		/// <summary>
		/// Decodes the XpResponse envelope. Field 101 is read through the XpResponse Read above,
		/// merging into any existing Data.
		/// </summary>
		private static global::TorneVik.Common.Response<global::TorneVik.Common.XpResponse> Read(global::TorneVik.Common.Response<global::TorneVik.Common.XpResponse> obj, ProtoReader reader)
		{
			int fieldNumber;
			while ((fieldNumber = reader.ReadFieldHeader()) > 0)
				switch (fieldNumber) {
				case 1:
					if(obj == null) {
						ProtoReader.NoteObject(obj = new global::TorneVik.Common.Response<global::TorneVik.Common.XpResponse>(), reader);
					}
					{
						global::TorneVik.Common.Error current = obj.Error;
						ProtoBuf.SubItemToken token = ProtoReader.StartSubItem(reader);
						global::TorneVik.Common.Error error = Read(current, reader);
						ProtoReader.EndSubItem(token, reader);
						if (error != null) obj.Error = error;
					}
					break;
				case 2:
					if(obj == null) {
						ProtoReader.NoteObject(obj = new global::TorneVik.Common.Response<global::TorneVik.Common.XpResponse>(), reader);
					}
					obj.IsSuccess = reader.ReadBoolean();
					break;
				case 3:
					if(obj == null) {
						ProtoReader.NoteObject(obj = new global::TorneVik.Common.Response<global::TorneVik.Common.XpResponse>(), reader);
					}
					{
						string trace = reader.ReadString();
						if (trace != null) obj.Trace = trace;
					}
					break;
				case 101:
					if(obj == null) {
						ProtoReader.NoteObject(obj = new global::TorneVik.Common.Response<global::TorneVik.Common.XpResponse>(), reader);
					}
					{
						// If obj.Data is null, the nested Read creates a new XpResponse, even when
						// the sub-item is empty.
						global::TorneVik.Common.XpResponse current = obj.Data;
						ProtoBuf.SubItemToken token = ProtoReader.StartSubItem(reader);
						global::TorneVik.Common.XpResponse data = Read(current, reader);
						ProtoReader.EndSubItem(token, reader);
						if (data != null) obj.Data = data;
					}
					break;
				default:
					if(obj == null) {
						ProtoReader.NoteObject(obj = new global::TorneVik.Common.Response<global::TorneVik.Common.XpResponse>(), reader);
					}
					reader.SkipField();
					break;
				}
			if(obj == null) {
				ProtoReader.NoteObject(obj = new global::TorneVik.Common.Response<global::TorneVik.Common.XpResponse>(), reader);
			}
			return obj;
		}
		/// <summary>
		/// Encodes BlockListItem in field order: 1 Id, 2 Name, 3 PictureUrlSmall, 4
		/// PictureUrlMedium, 5 Created.
		/// </summary>
		private static void Write(global::TorneVik.Common.BlockListItem obj, ProtoWriter writer)
		{
			if (obj.GetType() != typeof(global::TorneVik.Common.BlockListItem)) TypeModel.ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.BlockListItem), obj.GetType());
			// Id is a value type, so it is always written. The string fields that follow are
			// omitted when null.
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt32(obj.Id, writer);
			if(obj.Name != null) {
				ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
				ProtoWriter.WriteString(obj.Name, writer);
			}
			if(obj.PictureUrlSmall != null) {
				ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
				ProtoWriter.WriteString(obj.PictureUrlSmall, writer);
			}
			if(obj.PictureUrlMedium != null) {
				ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
				ProtoWriter.WriteString(obj.PictureUrlMedium, writer);
			}
			// Created is always written, as a nested DateTime value under field 5.
			ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
			BclHelpers.WriteDateTime(obj.Created, writer);
		}
		/// <summary>
		/// Decodes BlockListItem. Strings that are absent from the stream keep the values already
		/// on obj, or stay null on a fresh instance.
		/// </summary>
		private static global::TorneVik.Common.BlockListItem Read(global::TorneVik.Common.BlockListItem obj, ProtoReader reader)
		{
			int fieldNumber;
			while ((fieldNumber = reader.ReadFieldHeader()) > 0)
				switch (fieldNumber) {
				case 1:
					if(obj == null) {
						ProtoReader.NoteObject(obj = new global::TorneVik.Common.BlockListItem(), reader);
					}
					// The last Id field in the stream wins.
					obj.Id = reader.ReadInt32();
					break;
				case 2:
					if(obj == null) {
						ProtoReader.NoteObject(obj = new global::TorneVik.Common.BlockListItem(), reader);
					}
					{
						string name = reader.ReadString();
						if (name != null) obj.Name = name;
					}
					break;
				case 3:
					if(obj == null) {
						ProtoReader.NoteObject(obj = new global::TorneVik.Common.BlockListItem(), reader);
					}
					{
						string pictureUrlSmall = reader.ReadString();
						if (pictureUrlSmall != null) obj.PictureUrlSmall = pictureUrlSmall;
					}
					break;
				case 4:
					if(obj == null) {
						ProtoReader.NoteObject(obj = new global::TorneVik.Common.BlockListItem(), reader);
					}
					{
						string pictureUrlMedium = reader.ReadString();
						if (pictureUrlMedium != null) obj.PictureUrlMedium = pictureUrlMedium;
					}
					break;
				case 5:
					if(obj == null) {
						ProtoReader.NoteObject(obj = new global::TorneVik.Common.BlockListItem(), reader);
					}
					obj.Created = BclHelpers.ReadDateTime(reader);
					break;
				default:
					if(obj == null) {
						ProtoReader.NoteObject(obj = new global::TorneVik.Common.BlockListItem(), reader);
					}
					reader.SkipField();
					break;
				}
			if(obj == null) {
				ProtoReader.NoteObject(obj = new global::TorneVik.Common.BlockListItem(), reader);
			}
			return obj;
		}
		/// <summary>
		/// Encodes the envelope whose payload is a list of BlockListItem. The list has no wrapper;
		/// each item is written as its own field 101.
		/// </summary>
		private static void Write(global::TorneVik.Common.Response<global::System.Collections.Generic.List<global::TorneVik.Common.BlockListItem>> obj, ProtoWriter writer)
		{
			if (obj.GetType() != typeof(global::TorneVik.Common.Response<global::System.Collections.Generic.List<global::TorneVik.Common.BlockListItem>>)) TypeModel.ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.Response<global::System.Collections.Generic.List<global::TorneVik.Common.BlockListItem>>), obj.GetType());
			if(obj.Error != null) {
				ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
				ProtoBuf.SubItemToken token = ProtoWriter.StartSubItem(obj.Error, writer);
				Write(obj.Error, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteBoolean(obj.IsSuccess, writer);
			if(obj.Trace != null) {
				ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
				ProtoWriter.WriteString(obj.Trace, writer);
			}
			// An empty list produces no field 101 at all. After a round trip, Data therefore comes
			// back null rather than empty, unless the target already had a list.
			if(obj.Data != null) {
				// The runtime type must be exactly List<BlockListItem> for this cast to succeed.
				foreach(global::TorneVik.Common.BlockListItem obj1 in (System.Collections.Generic.List<global::TorneVik.Common.BlockListItem>)obj.Data) {
					ProtoWriter.WriteFieldHeader(101, WireType.String, writer);
					// The item instance itself is passed to StartSubItem, unlike the map pairs,
					// which pass null.
					ProtoBuf.SubItemToken token = ProtoWriter.StartSubItem(obj1, writer);
					Write(obj1, writer);
					ProtoWriter.EndSubItem(token, writer);
				}
			}
		}
		/// <summary>
		/// Decodes the BlockListItem list envelope. Repeated field 101 entries are appended to
		/// obj.Data, or to a new list if Data is null.
		/// </summary>
		private static global::TorneVik.Common.Response<global::System.Collections.Generic.List<global::TorneVik.Common.BlockListItem>> Read(global::TorneVik.Common.Response<global::System.Collections.Generic.List<global::TorneVik.Common.BlockListItem>> obj, ProtoReader reader)
		{
			int fieldNumber;
			while ((fieldNumber = reader.ReadFieldHeader()) > 0)
				switch (fieldNumber) {
				case 1:
					if(obj == null) {
						ProtoReader.NoteObject(obj = new global::TorneVik.Common.Response<global::System.Collections.Generic.List<global::TorneVik.Common.BlockListItem>>(), reader);
					}
					{
						global::TorneVik.Common.Error current = obj.Error;
						ProtoBuf.SubItemToken token = ProtoReader.StartSubItem(reader);
						global::TorneVik.Common.Error error = Read(current, reader);
						ProtoReader.EndSubItem(token, reader);
						if (error != null) obj.Error = error;
					}
					break;
				case 2:
					if(obj == null) {
						ProtoReader.NoteObject(obj = new global::TorneVik.Common.Response<global::System.Collections.Generic.List<global::TorneVik.Common.BlockListItem>>(), reader);
					}
					obj.IsSuccess = reader.ReadBoolean();
					break;
				case 3:
					if(obj == null) {
						ProtoReader.NoteObject(obj = new global::TorneVik.Common.Response<global::System.Collections.Generic.List<global::TorneVik.Common.BlockListItem>>(), reader);
					}
					{
						string trace = reader.ReadString();
						if (trace != null) obj.Trace = trace;
					}
					break;
				case 101:
					if(obj == null) {
						ProtoReader.NoteObject(obj = new global::TorneVik.Common.Response<global::System.Collections.Generic.List<global::TorneVik.Common.BlockListItem>>(), reader);
					}
					{
						// origList is compared after the loop, so the setter runs only when a new
						// list was created here.
						List<global::TorneVik.Common.BlockListItem> list = obj.Data, origList = list;
						if (list == null) list = new List<global::TorneVik.Common.BlockListItem>();
						// Adjacent field 101 items are consumed in this do/while loop. A later,
						// non-adjacent 101 re-enters the case and appends to the same list, so the
						// item order follows the stream.
						int defaultFieldNumber = reader.FieldNumber;
						do {
							ProtoBuf.SubItemToken token = ProtoReader.StartSubItem(reader);
							// default(BlockListItem) is null, so every element is a fresh instance
							// from the BlockListItem Read above. That Read never returns null, so
							// no null is added to the list.
							global::TorneVik.Common.BlockListItem item = Read(default(global::TorneVik.Common.BlockListItem), reader);
							ProtoReader.EndSubItem(token, reader);
							list.Add(item);
						} while (reader.TryReadFieldHeader(defaultFieldNumber));
						// Example: with obj.Data null and two field-101 items, a new list of two
						// items is created and assigned here. With an existing list of one item,
						// it grows to three and is not reassigned.
						if (list != origList) obj.Data = list;
					}
					break;
				default:
					if(obj == null) {
						ProtoReader.NoteObject(obj = new global::TorneVik.Common.Response<global::System.Collections.Generic.List<global::TorneVik.Common.BlockListItem>>(), reader);
					}
					reader.SkipField();
					break;
				}
			if(obj == null) {
				ProtoReader.NoteObject(obj = new global::TorneVik.Common.Response<global::System.Collections.Generic.List<global::TorneVik.Common.BlockListItem>>(), reader);
			}
			return obj;
		}
		/// <summary>
		/// Encodes the envelope whose payload is a single BlockListItem. It uses the same 1/2/3/101
		/// layout as the other Response writers.
		/// </summary>
		private static void Write(global::TorneVik.Common.Response<global::TorneVik.Common.BlockListItem> obj, ProtoWriter writer)
		{
			if (obj.GetType() != typeof(global::TorneVik.Common.Response<global::TorneVik.Common.BlockListItem>)) TypeModel.ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.Response<global::TorneVik.Common.BlockListItem>), obj.GetType());
			if(obj.Error != null) {
				ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
				ProtoBuf.SubItemToken token = ProtoWriter.StartSubItem(obj.Error, writer);
				Write(obj.Error, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteBoolean(obj.IsSuccess, writer);
			if(obj.Trace != null) {
				ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
				ProtoWriter.WriteString(obj.Trace, writer);
			}
			// Unlike the list envelope, Data here is one nested message under a single field 101,
			// written by the BlockListItem writer above.
			if(obj.Data != null) {
				ProtoWriter.WriteFieldHeader(101, WireType.String, writer);
				ProtoBuf.SubItemToken token = ProtoWriter.StartSubItem(obj.Data, writer);
				Write(obj.Data, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
	}
	
	#pragma warning restore 1591
}
