/*
 * Serializes and deserializes, with protobuf-net's ProtoWriter and ProtoReader, an idle-status
 * response, the response wrapper that carries it, a commodity DTO and the commodity manifest that
 * maps keys to those DTOs. Each Write emits field headers and values in a fixed field-number
 * order, and wraps nested objects in StartSubItem/EndSubItem so their length prefix gets filled
 * in. Each Read loops over field headers, switches on the field number and recurses into the
 * matching overload for sub-messages. The Write and Read of one type must agree on field numbers
 * and wire types, because that pairing is the only contract between them. Read overloads take an
 * existing instance to merge into, or null to create a new one.
 */
#pragma warning disable 0612
#pragma warning disable 0184
#pragma warning disable 0169
namespace Pantheon.Client
{
	public sealed partial class Serializers : global::ProtoBuf.Meta.TypeModel
	{
		/// <summary>
		/// Writes an IdleUserStatusResponse as a flat sequence of fields into the current message.
		/// The caller opens the enclosing sub-item, as the wrapper's Write does for field 101.
		/// value must not be null, because GetType is called on it first.
		/// </summary>
		private static void Write(Pantheon.Common.Modules.Idle.IdleUserStatusResponse value, global::ProtoBuf.ProtoWriter writer)
		{
			// Only the exact type is accepted. A subclass instance throws instead of being written
			// with the base layout, which would drop its extra members.
			if((object)value.GetType() != (object)typeof(Pantheon.Common.Modules.Idle.IdleUserStatusResponse)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Pantheon.Common.Modules.Idle.IdleUserStatusResponse), value.GetType());
			// A null Runners writes nothing, and an empty one also writes nothing, so the reader
			// cannot tell the two apart.
			if(value.Runners != null) {
				// Repeated field 1 is not packed. Every runner gets its own header and
				// length-delimited block, so three runners produce three field-1 entries.
				foreach(var item in (System.Collections.Generic.IEnumerable<Pantheon.Common.Modules.Idle.IdleUserRunner>)value.Runners)
				{
					ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
					// The token from StartSubItem must reach EndSubItem after the nested Write,
					// which is where the nested message's length prefix is settled. Nesting must
					// stay balanced.
					global::ProtoBuf.SubItemToken token2 = global::ProtoBuf.ProtoWriter.StartSubItem(item, writer);
					Write(item, writer);
					global::ProtoBuf.ProtoWriter.EndSubItem(token2, writer);
				}
			}
			// DateTime fields are value types and are written every time, even when they hold
			// default(DateTime). BclHelpers encodes each one as its own length-delimited block,
			// hence WireType.String.
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
			ProtoBuf.BclHelpers.WriteDateTime(value.LastCheckIn, writer);
			ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
			ProtoBuf.BclHelpers.WriteDateTime(value.DemonMonkeyTime, writer);
			// LastChest is omitted when null, so after a round trip the receiving instance keeps
			// whatever it already held.
			if(value.LastChest != null) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
				ProtoBuf.ProtoWriter.WriteString(value.LastChest, writer);
			}
			// Int32 counters are written as varints even when zero, so Read overwrites them
			// whenever the message came from this Write. As is standard for protobuf, a negative
			// int32 takes ten bytes.
			ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(value.CoinCount, writer);
			ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(value.TappedCoins, writer);
			ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.String, writer);
			ProtoBuf.BclHelpers.WriteDateTime(value.TappedCoinTimeout, writer);
			ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(value.FinalChestRepeatCount, writer);
		}
		/// <summary>
		/// Reads fields until ReadFieldHeader returns zero, which marks the end of the current
		/// sub-message or stream. Passing null creates a new instance; passing an instance merges
		/// into it, overwriting scalar fields and appending to Runners.
		/// </summary>
		private static Pantheon.Common.Modules.Idle.IdleUserStatusResponse Read(Pantheon.Common.Modules.Idle.IdleUserStatusResponse value, global::ProtoBuf.ProtoReader reader)
		{
			int num;
			while((num = reader.ReadFieldHeader()) > 0) switch(num) {
				case 1: {
					// The instance is created on the first field seen and registered with
					// NoteObject so the reader can track it. The same guard repeats in every case
					// because any field may arrive first.
					if(value == null) {global::ProtoBuf.ProtoReader.NoteObject(value = new Pantheon.Common.Modules.Idle.IdleUserStatusResponse(), reader);}
					// An existing Runners collection is reused and appended to, so merging a
					// message with 3 runners into an instance that already holds 2 leaves 5. A new
					// List is created only when Runners is null.
					System.Collections.Generic.IEnumerable<Pantheon.Common.Modules.Idle.IdleUserRunner> __pb__orig_Runners = value.Runners;
					System.Collections.Generic.IEnumerable<Pantheon.Common.Modules.Idle.IdleUserRunner> __pb__Runners = __pb__orig_Runners;
					if(__pb__Runners == null) {
						__pb__Runners = new System.Collections.Generic.List<Pantheon.Common.Modules.Idle.IdleUserRunner>();
					}
					// This do/while consumes adjacent entries with the same field number through
					// TryReadFieldHeader. A later, separate run of field 1 re-enters this case and
					// keeps appending to the same collection.
					int field = reader.FieldNumber;
					do {
						// Items are added through ICollection<T>, so whatever object Runners holds
						// must implement that interface for this cast to succeed.
						System.Collections.Generic.ICollection<Pantheon.Common.Modules.Idle.IdleUserRunner> relevant = (System.Collections.Generic.ICollection<Pantheon.Common.Modules.Idle.IdleUserRunner>)__pb__Runners;
						global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
						// Each runner is read starting from null, so runner objects already in the
						// collection are never merged into.
						relevant.Add(Read((Pantheon.Common.Modules.Idle.IdleUserRunner)null, reader));
						global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
					} while (reader.TryReadFieldHeader(field));
					// The property is assigned only when a new list was created; an existing
					// collection was changed in place and is left attached.
					if (!object.ReferenceEquals(__pb__Runners, __pb__orig_Runners)) {value.Runners = __pb__Runners;}
					break;
				}
				case 2: {
					if(value == null) {global::ProtoBuf.ProtoReader.NoteObject(value = new Pantheon.Common.Modules.Idle.IdleUserStatusResponse(), reader);}
					value.LastCheckIn = ProtoBuf.BclHelpers.ReadDateTime(reader);
					break;
				}
				case 3: {
					if(value == null) {global::ProtoBuf.ProtoReader.NoteObject(value = new Pantheon.Common.Modules.Idle.IdleUserStatusResponse(), reader);}
					value.DemonMonkeyTime = ProtoBuf.BclHelpers.ReadDateTime(reader);
					break;
				}
				case 4: {
					if(value == null) {global::ProtoBuf.ProtoReader.NoteObject(value = new Pantheon.Common.Modules.Idle.IdleUserStatusResponse(), reader);}
					string __pb__orig_LastChest = reader.ReadString();
					string __pb__LastChest = __pb__orig_LastChest;
					// The ReadString result is assigned only when it is non-null, the same guard
					// every string field in this class uses.
					if (__pb__orig_LastChest != null) {value.LastChest = __pb__LastChest;}
					break;
				}
				case 5: {
					if(value == null) {global::ProtoBuf.ProtoReader.NoteObject(value = new Pantheon.Common.Modules.Idle.IdleUserStatusResponse(), reader);}
					value.CoinCount = reader.ReadInt32();
					break;
				}
				case 6: {
					if(value == null) {global::ProtoBuf.ProtoReader.NoteObject(value = new Pantheon.Common.Modules.Idle.IdleUserStatusResponse(), reader);}
					value.TappedCoins = reader.ReadInt32();
					break;
				}
				case 7: {
					if(value == null) {global::ProtoBuf.ProtoReader.NoteObject(value = new Pantheon.Common.Modules.Idle.IdleUserStatusResponse(), reader);}
					value.TappedCoinTimeout = ProtoBuf.BclHelpers.ReadDateTime(reader);
					break;
				}
				case 8: {
					if(value == null) {global::ProtoBuf.ProtoReader.NoteObject(value = new Pantheon.Common.Modules.Idle.IdleUserStatusResponse(), reader);}
					value.FinalChestRepeatCount = reader.ReadInt32();
					break;
				}
				// Unknown field numbers are skipped, so messages that carry fields this reader
				// does not know still decode. The object is still created, so a message made only
				// of unknown fields yields a non-null result.
				default: {
					if(value == null) {global::ProtoBuf.ProtoReader.NoteObject(value = new Pantheon.Common.Modules.Idle.IdleUserStatusResponse(), reader);}
					reader.SkipField();
					break;
				}
			}
			// A message with zero fields still yields a new instance, so this Read never returns
			// null.
			if(value == null) {global::ProtoBuf.ProtoReader.NoteObject(value = new Pantheon.Common.Modules.Idle.IdleUserStatusResponse(), reader);}
			return value;
		}
		/// <summary>
		/// Writes the response wrapper: an optional Error as field 1, IsSuccess as field 2 every
		/// time, an optional Trace as field 3 and the optional payload as field 101.
		/// </summary>
		private static void Write(TorneVik.Common.Response<Pantheon.Common.Modules.Idle.IdleUserStatusResponse> value, global::ProtoBuf.ProtoWriter writer)
		{
			if((object)value.GetType() != (object)typeof(TorneVik.Common.Response<Pantheon.Common.Modules.Idle.IdleUserStatusResponse>)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(TorneVik.Common.Response<Pantheon.Common.Modules.Idle.IdleUserStatusResponse>), value.GetType());
			if(value.Error != null) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
				global::ProtoBuf.SubItemToken token2 = global::ProtoBuf.ProtoWriter.StartSubItem(value.Error, writer);
				Write(value.Error, writer);
				global::ProtoBuf.ProtoWriter.EndSubItem(token2, writer);
			}
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
			// IsSuccess is written even when false, so the reader receives an explicit value from
			// this writer.
			ProtoBuf.ProtoWriter.WriteBoolean(value.IsSuccess, writer);
			if(value.Trace != null) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
				ProtoBuf.ProtoWriter.WriteString(value.Trace, writer);
			}
			// The payload goes inside its own sub-item under field number 101 and is written by
			// the IdleUserStatusResponse overload above.
			if(value.Data != null) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(101, global::ProtoBuf.WireType.String, writer);
				global::ProtoBuf.SubItemToken token3 = global::ProtoBuf.ProtoWriter.StartSubItem(value.Data, writer);
				Write(value.Data, writer);
				global::ProtoBuf.ProtoWriter.EndSubItem(token3, writer);
			}
		}
		/// <summary>
		/// Merges into value, or creates a new wrapper when value is null. The nested Error and
		/// Data are merged into the instances the wrapper already holds instead of being replaced.
		/// </summary>
		private static TorneVik.Common.Response<Pantheon.Common.Modules.Idle.IdleUserStatusResponse> Read(TorneVik.Common.Response<Pantheon.Common.Modules.Idle.IdleUserStatusResponse> value, global::ProtoBuf.ProtoReader reader)
		{
			int num;
			while((num = reader.ReadFieldHeader()) > 0) switch(num) {
				case 1: {
					if(value == null) {global::ProtoBuf.ProtoReader.NoteObject(value = new TorneVik.Common.Response<Pantheon.Common.Modules.Idle.IdleUserStatusResponse>(), reader);}
					// The existing Error is handed to the nested Read so its fields are updated in
					// place; when there is none, that Read receives null.
					TorneVik.Common.Error __pb__orig_Error = value.Error;
					global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
					TorneVik.Common.Error __pb__Error = Read(__pb__orig_Error, reader);
					global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
					// The property is set only on a non-null result, so this path never clears an
					// existing Error.
					if (__pb__Error != null) {value.Error = __pb__Error;}
					break;
				}
				case 2: {
					if(value == null) {global::ProtoBuf.ProtoReader.NoteObject(value = new TorneVik.Common.Response<Pantheon.Common.Modules.Idle.IdleUserStatusResponse>(), reader);}
					value.IsSuccess = reader.ReadBoolean();
					break;
				}
				case 3: {
					if(value == null) {global::ProtoBuf.ProtoReader.NoteObject(value = new TorneVik.Common.Response<Pantheon.Common.Modules.Idle.IdleUserStatusResponse>(), reader);}
					string __pb__orig_Trace = reader.ReadString();
					string __pb__Trace = __pb__orig_Trace;
					if (__pb__orig_Trace != null) {value.Trace = __pb__Trace;}
					break;
				}
				// Field 101 carries the payload. Since the IdleUserStatusResponse Read above never
				// returns null, Data is set whenever this field appears.
				case 101: {
					if(value == null) {global::ProtoBuf.ProtoReader.NoteObject(value = new TorneVik.Common.Response<Pantheon.Common.Modules.Idle.IdleUserStatusResponse>(), reader);}
					Pantheon.Common.Modules.Idle.IdleUserStatusResponse __pb__orig_Data = value.Data;
					global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
					Pantheon.Common.Modules.Idle.IdleUserStatusResponse __pb__Data = Read(__pb__orig_Data, reader);
					global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
					if (__pb__Data != null) {value.Data = __pb__Data;}
					break;
				}
				default: {
					if(value == null) {global::ProtoBuf.ProtoReader.NoteObject(value = new TorneVik.Common.Response<Pantheon.Common.Modules.Idle.IdleUserStatusResponse>(), reader);}
					reader.SkipField();
					break;
				}
			}
			if(value == null) {global::ProtoBuf.ProtoReader.NoteObject(value = new TorneVik.Common.Response<Pantheon.Common.Modules.Idle.IdleUserStatusResponse>(), reader);}
			return value;
		}
		/// <summary>
		/// Writes a commodity DTO. Strings and nullable numbers are omitted when null, so absence
		/// on the wire means null rather than zero.
		/// </summary>
		private static void Write(Pantheon.Common.Modules.Economy.PantheonCommodityDto value, global::ProtoBuf.ProtoWriter writer)
		{
			if((object)value.GetType() != (object)typeof(Pantheon.Common.Modules.Economy.PantheonCommodityDto)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Pantheon.Common.Modules.Economy.PantheonCommodityDto), value.GetType());
			if(value.Key != null) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
				ProtoBuf.ProtoWriter.WriteString(value.Key, writer);
			}
			if(value.CategoryKey != null) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
				ProtoBuf.ProtoWriter.WriteString(value.CategoryKey, writer);
			}
			if(value.Name != null) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
				ProtoBuf.ProtoWriter.WriteString(value.Name, writer);
			}
			// Cap and RechargeAmount are nullable, and the cast to int runs only after the null
			// check. A Cap of 0 is therefore written, while a null Cap is omitted.
			if(value.Cap != null) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
				ProtoBuf.ProtoWriter.WriteInt32((int)value.Cap, writer);
			}
			if(value.RechargeAmount != null) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
				ProtoBuf.ProtoWriter.WriteInt32((int)value.RechargeAmount, writer);
			}
			// After unwrapping the nullable, BclHelpers encodes RechargeTime as its own
			// length-delimited block, in the same way as the DateTime fields.
			if(value.RechargeTime != null) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, writer);
				ProtoBuf.BclHelpers.WriteTimeSpan((System.TimeSpan)value.RechargeTime, writer);
			}
			if(value.CapIncreaseCommodityKey != null) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.String, writer);
				ProtoBuf.ProtoWriter.WriteString(value.CapIncreaseCommodityKey, writer);
			}
			// IsExternal is a plain bool and is written even when false.
			ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteBoolean(value.IsExternal, writer);
			// Targets are written as field 9 with one header per element, and each element is a
			// nested TargetDto message produced by its own Write overload.
			if(value.Targets != null) {
				foreach(var item in (System.Collections.Generic.IList<global::TorneVik.Common.Modules.Device.TargetDto>)value.Targets)
				{
					ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.String, writer);
					global::ProtoBuf.SubItemToken token2 = global::ProtoBuf.ProtoWriter.StartSubItem(item, writer);
					Write(item, writer);
					global::ProtoBuf.ProtoWriter.EndSubItem(token2, writer);
				}
			}
			if(value.PluralName != null) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.String, writer);
				ProtoBuf.ProtoWriter.WriteString(value.PluralName, writer);
			}
		}
		/// <summary>
		/// Like the other Read overloads, this merges into value or creates a new DTO. Fields
		/// absent from the message keep their prior values, so the nullable fields stay null on a
		/// fresh instance.
		/// </summary>
		private static Pantheon.Common.Modules.Economy.PantheonCommodityDto Read(Pantheon.Common.Modules.Economy.PantheonCommodityDto value, global::ProtoBuf.ProtoReader reader)
		{
			int num;
			while((num = reader.ReadFieldHeader()) > 0) switch(num) {
				case 1: {
					if(value == null) {global::ProtoBuf.ProtoReader.NoteObject(value = new Pantheon.Common.Modules.Economy.PantheonCommodityDto(), reader);}
					string __pb__orig_Key = reader.ReadString();
					string __pb__Key = __pb__orig_Key;
					if (__pb__orig_Key != null) {value.Key = __pb__Key;}
					break;
				}
				case 2: {
					if(value == null) {global::ProtoBuf.ProtoReader.NoteObject(value = new Pantheon.Common.Modules.Economy.PantheonCommodityDto(), reader);}
					string __pb__orig_CategoryKey = reader.ReadString();
					string __pb__CategoryKey = __pb__orig_CategoryKey;
					if (__pb__orig_CategoryKey != null) {value.CategoryKey = __pb__CategoryKey;}
					break;
				}
				case 3: {
					if(value == null) {global::ProtoBuf.ProtoReader.NoteObject(value = new Pantheon.Common.Modules.Economy.PantheonCommodityDto(), reader);}
					string __pb__orig_Name = reader.ReadString();
					string __pb__Name = __pb__orig_Name;
					if (__pb__orig_Name != null) {value.Name = __pb__Name;}
					break;
				}
				case 4: {
					if(value == null) {global::ProtoBuf.ProtoReader.NoteObject(value = new Pantheon.Common.Modules.Economy.PantheonCommodityDto(), reader);}
					// Assigning the Int32 to the nullable property turns a present field into a
					// value. There is no wire form for an explicit null.
					value.Cap = reader.ReadInt32();
					break;
				}
				case 5: {
					if(value == null) {global::ProtoBuf.ProtoReader.NoteObject(value = new Pantheon.Common.Modules.Economy.PantheonCommodityDto(), reader);}
					value.RechargeAmount = reader.ReadInt32();
					break;
				}
				case 6: {
					if(value == null) {global::ProtoBuf.ProtoReader.NoteObject(value = new Pantheon.Common.Modules.Economy.PantheonCommodityDto(), reader);}
					value.RechargeTime = ProtoBuf.BclHelpers.ReadTimeSpan(reader);
					break;
				}
				case 7: {
					if(value == null) {global::ProtoBuf.ProtoReader.NoteObject(value = new Pantheon.Common.Modules.Economy.PantheonCommodityDto(), reader);}
					string __pb__orig_CapIncreaseCommodityKey = reader.ReadString();
					string __pb__CapIncreaseCommodityKey = __pb__orig_CapIncreaseCommodityKey;
					if (__pb__orig_CapIncreaseCommodityKey != null) {value.CapIncreaseCommodityKey = __pb__CapIncreaseCommodityKey;}
					break;
				}
				case 8: {
					if(value == null) {global::ProtoBuf.ProtoReader.NoteObject(value = new Pantheon.Common.Modules.Economy.PantheonCommodityDto(), reader);}
					value.IsExternal = reader.ReadBoolean();
					break;
				}
				case 9: {
					if(value == null) {global::ProtoBuf.ProtoReader.NoteObject(value = new Pantheon.Common.Modules.Economy.PantheonCommodityDto(), reader);}
					// Targets follow the same reuse-and-append rule as Runners: an existing list
					// is extended in place, and a null one is replaced by a new List that is
					// assigned at the end.
					System.Collections.Generic.IList<TorneVik.Common.Modules.Device.TargetDto> __pb__orig_Targets = value.Targets;
					System.Collections.Generic.IList<TorneVik.Common.Modules.Device.TargetDto> __pb__Targets = __pb__orig_Targets;
					if(__pb__Targets == null) {
						__pb__Targets = new System.Collections.Generic.List<global::TorneVik.Common.Modules.Device.TargetDto>();
					}
					int field = reader.FieldNumber;
					do {
						System.Collections.Generic.IList<TorneVik.Common.Modules.Device.TargetDto> relevant = (System.Collections.Generic.IList<TorneVik.Common.Modules.Device.TargetDto>)__pb__Targets;
						global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
						relevant.Add(Read((TorneVik.Common.Modules.Device.TargetDto)null, reader));
						global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
					} while (reader.TryReadFieldHeader(field));
					if (!object.ReferenceEquals(__pb__Targets, __pb__orig_Targets)) {value.Targets = __pb__Targets;}
					break;
				}
				case 10: {
					if(value == null) {global::ProtoBuf.ProtoReader.NoteObject(value = new Pantheon.Common.Modules.Economy.PantheonCommodityDto(), reader);}
					string __pb__orig_PluralName = reader.ReadString();
					string __pb__PluralName = __pb__orig_PluralName;
					if (__pb__orig_PluralName != null) {value.PluralName = __pb__PluralName;}
					break;
				}
				default: {
					if(value == null) {global::ProtoBuf.ProtoReader.NoteObject(value = new Pantheon.Common.Modules.Economy.PantheonCommodityDto(), reader);}
					reader.SkipField();
					break;
				}
			}
			if(value == null) {global::ProtoBuf.ProtoReader.NoteObject(value = new Pantheon.Common.Modules.Economy.PantheonCommodityDto(), reader);}
			return value;
		}
		/// <summary>
		/// Writes the manifest. Each dictionary entry becomes one field-1 sub-message produced by
		/// the key/value pair overload, followed by Version as field 2 when it is non-null.
		/// </summary>
		private static void Write(TorneVik.Common.CommodityManifestResponse<Pantheon.Common.Modules.Economy.PantheonCommodityDto> value, global::ProtoBuf.ProtoWriter writer)
		{
			if((object)value.GetType() != (object)typeof(TorneVik.Common.CommodityManifestResponse<Pantheon.Common.Modules.Economy.PantheonCommodityDto>)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(TorneVik.Common.CommodityManifestResponse<Pantheon.Common.Modules.Economy.PantheonCommodityDto>), value.GetType());
			if(value.AllCommodities != null) {
				// Entries are written in the dictionary's enumeration order; that order carries no
				// meaning, because Read rebuilds a dictionary.
				foreach(var item in (System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<string,Pantheon.Common.Modules.Economy.PantheonCommodityDto>>)value.AllCommodities)
				{
					ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
					// StartSubItem receives null because the entry is a struct with no object
					// identity to track. The token still brackets the entry's length.
					global::ProtoBuf.SubItemToken token2 = global::ProtoBuf.ProtoWriter.StartSubItem(null, writer);
					Write(item, writer);
					global::ProtoBuf.ProtoWriter.EndSubItem(token2, writer);
				}
			}
			if(value.Version != null) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
				ProtoBuf.ProtoWriter.WriteString(value.Version, writer);
			}
		}
		/// <summary>
		/// Rebuilds the manifest by adding each decoded key/value entry to AllCommodities and
		/// reading Version, with the same lazy creation and skipping of unknown fields as the other
		/// Read overloads.
		/// </summary>
		private static TorneVik.Common.CommodityManifestResponse<Pantheon.Common.Modules.Economy.PantheonCommodityDto> Read(TorneVik.Common.CommodityManifestResponse<Pantheon.Common.Modules.Economy.PantheonCommodityDto> value, global::ProtoBuf.ProtoReader reader)
		{
			int num;
			while((num = reader.ReadFieldHeader()) > 0) switch(num) {
				case 1: {
					if(value == null) {global::ProtoBuf.ProtoReader.NoteObject(value = new TorneVik.Common.CommodityManifestResponse<Pantheon.Common.Modules.Economy.PantheonCommodityDto>(), reader);}
					// An existing dictionary is reused and filled in place. A new one is created
					// only when the property is null, and it is assigned after the loop.
					System.Collections.Generic.Dictionary<string, Pantheon.Common.Modules.Economy.PantheonCommodityDto> __pb__orig_AllCommodities = value.AllCommodities;
					System.Collections.Generic.Dictionary<string, Pantheon.Common.Modules.Economy.PantheonCommodityDto> __pb__AllCommodities = __pb__orig_AllCommodities;
					if(__pb__AllCommodities == null) {
						__pb__AllCommodities = new System.Collections.Generic.Dictionary<string, Pantheon.Common.Modules.Economy.PantheonCommodityDto>();
					}
					int field = reader.FieldNumber;
					do {
						System.Collections.Generic.ICollection<System.Collections.Generic.KeyValuePair<string, Pantheon.Common.Modules.Economy.PantheonCommodityDto>> relevant = (System.Collections.Generic.ICollection<System.Collections.Generic.KeyValuePair<string, Pantheon.Common.Modules.Economy.PantheonCommodityDto>>)__pb__AllCommodities;
						global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
						// Each entry starts from a default pair, so the entry Read builds the key
						// and DTO from the message alone.
						System.Collections.Generic.KeyValuePair<string, Pantheon.Common.Modules.Economy.PantheonCommodityDto> item = default(System.Collections.Generic.KeyValuePair<string,Pantheon.Common.Modules.Economy.PantheonCommodityDto>);
						// Adding through ICollection<KeyValuePair> goes to Dictionary's Add, so a
						// key that is already present throws ArgumentException instead of
						// overwriting. The duplicate may come from an earlier entry in the same
						// message or from a dictionary being merged into.
						relevant.Add(Read(item, reader));
						global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
					} while (reader.TryReadFieldHeader(field));
					if (!object.ReferenceEquals(__pb__AllCommodities, __pb__orig_AllCommodities)) {value.AllCommodities = __pb__AllCommodities;}
					break;
				}
				case 2: {
					if(value == null) {global::ProtoBuf.ProtoReader.NoteObject(value = new TorneVik.Common.CommodityManifestResponse<Pantheon.Common.Modules.Economy.PantheonCommodityDto>(), reader);}
					// Version is set only from a non-null read, so a manifest without field 2
					// keeps its previous Version.
					string __pb__orig_Version = reader.ReadString();
					string __pb__Version = __pb__orig_Version;
					if (__pb__orig_Version != null) {value.Version = __pb__Version;}
					break;
				}
				default: {
					if(value == null) {global::ProtoBuf.ProtoReader.NoteObject(value = new TorneVik.Common.CommodityManifestResponse<Pantheon.Common.Modules.Economy.PantheonCommodityDto>(), reader);}
					reader.SkipField();
					break;
				}
			}
			// A manifest with no fields at all still decodes to a new instance rather than null.
			if(value == null) {global::ProtoBuf.ProtoReader.NoteObject(value = new TorneVik.Common.CommodityManifestResponse<Pantheon.Common.Modules.Economy.PantheonCommodityDto>(), reader);}
			return value;
		}
	}
}
#pragma warning restore 0612
#pragma warning restore 0184
#pragma warning restore 0169
