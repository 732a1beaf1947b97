/*
 * Converts the buff module's transfer types to and from the protobuf wire format: the response
 * envelopes around a buff manifest, a single buff, a buff list and a buff response, plus the buff
 * record and the buff response themselves. Each Write walks an object's properties in field-number
 * order and emits a header and a value for each one that is set. Nested objects are
 * length-prefixed sub-items written by the matching Write overload. Each Read loops over incoming
 * field headers and dispatches on the number, creating the target object lazily and merging into
 * any instance passed in. Readers and writers share one numbering: envelope fields 1, 2, 3 and
 * 101, and buff fields 1 to 6.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using TorneVik.Common;
using TorneVik.Common.Modules.Buffs;

namespace Pantheon.Client
{
	public sealed partial class Serializers : TypeModel
	{
		/// <summary>
		/// Serializes the envelope as Error in field 1, IsSuccess in field 2, Trace in field 3 and
		/// the manifest payload in field 101. obj must not be null, because GetType is called on it
		/// first. Payload and error are nested messages, so the writer takes care of their length
		/// prefixes between StartSubItem and EndSubItem.
		/// </summary>
		static void Write(global::TorneVik.Common.Response<global::TorneVik.Common.Modules.Buffs.BuffsManifest> obj, global::ProtoBuf.ProtoWriter dest_)
		{
			// Only the exact closed generic type is accepted, and a derived instance is rejected
			// through ThrowUnexpectedSubtype. Without this check, subclass-only data would be
			// dropped silently from the stream.
			if (obj.GetType() != typeof(global::TorneVik.Common.Response<global::TorneVik.Common.Modules.Buffs.BuffsManifest>))
			{
				global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.Response<global::TorneVik.Common.Modules.Buffs.BuffsManifest>), obj.GetType());
			}
			{
				// A null Error writes nothing, so on reading, Error keeps whatever the target
				// object already holds, which is null on a fresh one.
				global::TorneVik.Common.Error tmp = obj.Error;
				if (tmp != null)
				{
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest_);
					SubItemToken token_ = global::ProtoBuf.ProtoWriter.StartSubItem(tmp, dest_);
					Write(tmp, dest_);
					global::ProtoBuf.ProtoWriter.EndSubItem(token_, dest_);
				}
			}
			{
				// IsSuccess is written even when false. A reader merging into an existing envelope
				// therefore always gets its flag overwritten, rather than keeping a stale true.
				bool tmp = obj.IsSuccess;
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest_);
				global::ProtoBuf.ProtoWriter.WriteBoolean(tmp, dest_);
			}
			{
				string tmp = obj.Trace;
				if (tmp != null)
				{
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest_);
					global::ProtoBuf.ProtoWriter.WriteString(tmp, dest_);
				}
			}
			{
				// The payload uses field 101 rather than 4, so envelope fields and payload stay
				// apart. Readers must use the same number, or the payload falls into the skip
				// branch.
				global::TorneVik.Common.Modules.Buffs.BuffsManifest tmp = ((global::TorneVik.Common.Response<global::TorneVik.Common.Modules.Buffs.BuffsManifest>)obj).Data;
				if (tmp != null)
				{
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(101, global::ProtoBuf.WireType.String, dest_);
					SubItemToken token_ = global::ProtoBuf.ProtoWriter.StartSubItem(tmp, dest_);
					Write(tmp, dest_);
					global::ProtoBuf.ProtoWriter.EndSubItem(token_, dest_);
				}
			}
		}
		/// <summary>
		/// Reads fields until the current message or sub-item ends and merges them into obj,
		/// creating it when obj is null. The result is never null: even an empty message yields a
		/// new envelope with default values. Repeated occurrences of a field overwrite scalars and
		/// merge nested messages.
		/// </summary>
		static global::TorneVik.Common.Response<global::TorneVik.Common.Modules.Buffs.BuffsManifest> Read(global::TorneVik.Common.Response<global::TorneVik.Common.Modules.Buffs.BuffsManifest> obj, global::ProtoBuf.ProtoReader source_)
		{
			int num;
			// ReadFieldHeader returns zero at the end of the enclosing sub-item or stream, and
			// that ends the loop. A value above zero is a field number, and its wire type is
			// checked by the typed read calls.
			while ((num = source_.ReadFieldHeader()) > 0)
			{
				switch (num)
				{
				case 1:
				{
					if (obj == null)
					{
						// The envelope is created only when a field actually arrives and is
						// registered with NoteObject straight away, so the reader can resolve
						// references to it while its children are still being read.
						global::ProtoBuf.ProtoReader.NoteObject((object)(obj = new global::TorneVik.Common.Response<global::TorneVik.Common.Modules.Buffs.BuffsManifest>()), source_);
					}
					{
						// The existing Error is passed to the nested Read, so a second field 1 in
						// the stream merges into the first rather than replacing it. It is
						// assigned back only when a non-null result comes back.
						global::TorneVik.Common.Error tmp = obj.Error;
						SubItemToken token_ = global::ProtoBuf.ProtoReader.StartSubItem(source_);
						global::TorneVik.Common.Error tmpx = Read(tmp, source_);
						global::ProtoBuf.ProtoReader.EndSubItem(token_, source_);
						if (tmpx != null)
						{
							obj.Error = tmpx;
						}
					}
					break;
				}
				case 2:
				{
					if (obj == null)
					{
						global::ProtoBuf.ProtoReader.NoteObject((object)(obj = new global::TorneVik.Common.Response<global::TorneVik.Common.Modules.Buffs.BuffsManifest>()), source_);
					}
					{
						// Each field 2 overwrites the flag, so with duplicates the last value read
						// wins.
						bool tmp = source_.ReadBoolean();
						obj.IsSuccess = tmp;
					}
					break;
				}
				case 3:
				{
					if (obj == null)
					{
						global::ProtoBuf.ProtoReader.NoteObject((object)(obj = new global::TorneVik.Common.Response<global::TorneVik.Common.Modules.Buffs.BuffsManifest>()), source_);
					}
					{
						// A present field 3 replaces Trace. The null check leaves an existing
						// Trace untouched if the reader yields null.
						string tmp = source_.ReadString();
						if (tmp != null)
						{
							obj.Trace = tmp;
						}
					}
					break;
				}
				case 101:
				{
					if (obj == null)
					{
						global::ProtoBuf.ProtoReader.NoteObject((object)(obj = new global::TorneVik.Common.Response<global::TorneVik.Common.Modules.Buffs.BuffsManifest>()), source_);
					}
					{
						global::TorneVik.Common.Modules.Buffs.BuffsManifest tmp = obj.Data;
						SubItemToken token_ = global::ProtoBuf.ProtoReader.StartSubItem(source_);
						// The current manifest is handed to its Read for merging, as with Error. A
						// brand-new instance is created by that Read only when Data was null.
						global::TorneVik.Common.Modules.Buffs.BuffsManifest tmpx = Read(tmp, source_);
						global::ProtoBuf.ProtoReader.EndSubItem(token_, source_);
						if (tmpx != null)
						{
							obj.Data = tmpx;
						}
					}
					break;
				}
				default:
				{
					if (obj == null)
					{
						global::ProtoBuf.ProtoReader.NoteObject((object)(obj = new global::TorneVik.Common.Response<global::TorneVik.Common.Modules.Buffs.BuffsManifest>()), source_);
					}
					// Unknown field numbers are skipped, not rejected, so messages carrying fields
					// this model lacks still read. A message made only of unknown fields still
					// produces an envelope.
					source_.SkipField();
					break;
				}
				}
			}
			// Reached when the message had no fields at all, for example a zero-length sub-item.
			// Creating the object here keeps the method's rule of never returning null.
			if (obj == null)
			{
				global::ProtoBuf.ProtoReader.NoteObject((object)(obj = new global::TorneVik.Common.Response<global::TorneVik.Common.Modules.Buffs.BuffsManifest>()), source_);
			}
			return obj;
		}

		/// <summary>
		/// Writes a buff record as four optional strings in fields 1 to 4, the ledger entry type as
		/// a nested message in field 5 and the optional expiry in field 6. obj must not be null.
		/// </summary>
		static void Write(global::TorneVik.Common.Modules.Buffs.UserBuffDto obj, global::ProtoBuf.ProtoWriter dest_)
		{
			if (obj.GetType() != typeof(global::TorneVik.Common.Modules.Buffs.UserBuffDto))
			{
				global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.Modules.Buffs.UserBuffDto), obj.GetType());
			}
			{
				// Each of the four strings is omitted when null. An empty string is still written,
				// so null and empty stay distinct on the wire.
				string tmp = obj.Id;
				if (tmp != null)
				{
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest_);
					global::ProtoBuf.ProtoWriter.WriteString(tmp, dest_);
				}
			}
			{
				string tmp = obj.CommodityKey;
				if (tmp != null)
				{
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest_);
					global::ProtoBuf.ProtoWriter.WriteString(tmp, dest_);
				}
			}
			{
				string tmp = obj.Category;
				if (tmp != null)
				{
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest_);
					global::ProtoBuf.ProtoWriter.WriteString(tmp, dest_);
				}
			}
			{
				string tmp = obj.Type;
				if (tmp != null)
				{
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, dest_);
					global::ProtoBuf.ProtoWriter.WriteString(tmp, dest_);
				}
			}
			{
				// The ledger entry type is a reference type written as a nested message through
				// its own Write overload, and is skipped entirely when null.
				global::TorneVik.Common.LedgerEntryType tmp = obj.LedgerEntryType;
				if (tmp != null)
				{
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, dest_);
					SubItemToken token_ = global::ProtoBuf.ProtoWriter.StartSubItem(tmp, dest_);
					Write(tmp, dest_);
					global::ProtoBuf.ProtoWriter.EndSubItem(token_, dest_);
				}
			}
			{
				// Expiry is emitted only when it has a value. A buff without expiry sends no field
				// 6, and its reader leaves Expiry as it was.
				global::System.DateTime? tmp = obj.Expiry;
				if (tmp != null)
				{
					global::System.DateTime tmpx = tmp.GetValueOrDefault();
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, dest_);
					global::ProtoBuf.BclHelpers.WriteDateTime(tmpx, dest_);
				}
			}
		}
		/// <summary>
		/// Same read pattern as the envelopes: lazy creation registered with NoteObject, last-wins
		/// for strings, merging for the nested ledger entry type and skipping of unknown fields.
		/// The result is never null.
		/// </summary>
		static global::TorneVik.Common.Modules.Buffs.UserBuffDto Read(global::TorneVik.Common.Modules.Buffs.UserBuffDto obj, global::ProtoBuf.ProtoReader source_)
		{
			int num;
			while ((num = source_.ReadFieldHeader()) > 0)
			{
				switch (num)
				{
				case 1:
				{
					if (obj == null)
					{
						global::ProtoBuf.ProtoReader.NoteObject((object)(obj = new global::TorneVik.Common.Modules.Buffs.UserBuffDto()), source_);
					}
					{
						string tmp = source_.ReadString();
						if (tmp != null)
						{
							obj.Id = tmp;
						}
					}
					break;
				}
				case 2:
				{
					if (obj == null)
					{
						global::ProtoBuf.ProtoReader.NoteObject((object)(obj = new global::TorneVik.Common.Modules.Buffs.UserBuffDto()), source_);
					}
					{
						string tmp = source_.ReadString();
						if (tmp != null)
						{
							obj.CommodityKey = tmp;
						}
					}
					break;
				}
				case 3:
				{
					if (obj == null)
					{
						global::ProtoBuf.ProtoReader.NoteObject((object)(obj = new global::TorneVik.Common.Modules.Buffs.UserBuffDto()), source_);
					}
					{
						string tmp = source_.ReadString();
						if (tmp != null)
						{
							obj.Category = tmp;
						}
					}
					break;
				}
				case 4:
				{
					if (obj == null)
					{
						global::ProtoBuf.ProtoReader.NoteObject((object)(obj = new global::TorneVik.Common.Modules.Buffs.UserBuffDto()), source_);
					}
					{
						string tmp = source_.ReadString();
						if (tmp != null)
						{
							obj.Type = tmp;
						}
					}
					break;
				}
				case 5:
				{
					if (obj == null)
					{
						global::ProtoBuf.ProtoReader.NoteObject((object)(obj = new global::TorneVik.Common.Modules.Buffs.UserBuffDto()), source_);
					}
					{
						// The current ledger entry type is passed in, so duplicate field-5
						// occurrences merge into one instance.
						global::TorneVik.Common.LedgerEntryType tmp = obj.LedgerEntryType;
						SubItemToken token_ = global::ProtoBuf.ProtoReader.StartSubItem(source_);
						global::TorneVik.Common.LedgerEntryType tmpx = Read(tmp, source_);
						global::ProtoBuf.ProtoReader.EndSubItem(token_, source_);
						if (tmpx != null)
						{
							obj.LedgerEntryType = tmpx;
						}
					}
					break;
				}
				case 6:
				{
					if (obj == null)
					{
						global::ProtoBuf.ProtoReader.NoteObject((object)(obj = new global::TorneVik.Common.Modules.Buffs.UserBuffDto()), source_);
					}
					{
						// A present field 6 always produces a nullable with a value. Expiry can
						// therefore become set on reading, but never becomes null again through
						// this path.
						global::System.DateTime? tmp = new global::System.DateTime?(global::ProtoBuf.BclHelpers.ReadDateTime(source_));
						obj.Expiry = tmp;
					}
					break;
				}
				default:
				{
					if (obj == null)
					{
						global::ProtoBuf.ProtoReader.NoteObject((object)(obj = new global::TorneVik.Common.Modules.Buffs.UserBuffDto()), source_);
					}
					source_.SkipField();
					break;
				}
				}
			}
			// An empty sub-item, as written for a buff whose strings, ledger entry type and expiry
			// are all null, still comes back as a new record with default values.
			if (obj == null)
			{
				global::ProtoBuf.ProtoReader.NoteObject((object)(obj = new global::TorneVik.Common.Modules.Buffs.UserBuffDto()), source_);
			}
			return obj;
		}

		/// <summary>
		/// Writes the envelope around a buff list. Fields 1 to 3 are written as in the other
		/// envelopes, and each list element goes into a repeated field 101.
		/// </summary>
		static void Write(global::TorneVik.Common.Response<global::System.Collections.Generic.List<global::TorneVik.Common.Modules.Buffs.UserBuffDto>> obj, global::ProtoBuf.ProtoWriter dest_)
		{
			if (obj.GetType() != typeof(global::TorneVik.Common.Response<global::System.Collections.Generic.List<global::TorneVik.Common.Modules.Buffs.UserBuffDto>>))
			{
				global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.Response<global::System.Collections.Generic.List<global::TorneVik.Common.Modules.Buffs.UserBuffDto>>), obj.GetType());
			}
			{
				global::TorneVik.Common.Error tmp = obj.Error;
				if (tmp != null)
				{
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest_);
					SubItemToken token_ = global::ProtoBuf.ProtoWriter.StartSubItem(tmp, dest_);
					Write(tmp, dest_);
					global::ProtoBuf.ProtoWriter.EndSubItem(token_, dest_);
				}
			}
			{
				bool tmp = obj.IsSuccess;
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest_);
				global::ProtoBuf.ProtoWriter.WriteBoolean(tmp, dest_);
			}
			{
				string tmp = obj.Trace;
				if (tmp != null)
				{
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest_);
					global::ProtoBuf.ProtoWriter.WriteString(tmp, dest_);
				}
			}
			{
				// The list is written as a repeated, unpacked field with one header and one
				// sub-item per element. A list of 3 buffs gives three field-101 entries, and an
				// empty or null list gives none, so after reading, the two cannot be told apart.
				global::System.Collections.Generic.List<global::TorneVik.Common.Modules.Buffs.UserBuffDto> tmp = ((global::TorneVik.Common.Response<global::System.Collections.Generic.List<global::TorneVik.Common.Modules.Buffs.UserBuffDto>>)obj).Data;
				if (tmp != null)
				{
					// Each element goes through the buff Write, which calls GetType on it first,
					// so a null entry in the list cannot be serialized.
					global::System.Collections.Generic.List<global::TorneVik.Common.Modules.Buffs.UserBuffDto>.Enumerator en = tmp.GetEnumerator();
					while (en.MoveNext())
					{
						global::ProtoBuf.ProtoWriter.WriteFieldHeader(101, global::ProtoBuf.WireType.String, dest_);
						SubItemToken token_ = global::ProtoBuf.ProtoWriter.StartSubItem(en.Current, dest_);
						Write(en.Current, dest_);
						global::ProtoBuf.ProtoWriter.EndSubItem(token_, dest_);
					}
				}
			}
		}
		/// <summary>
		/// Reads the list envelope. Field 101 may appear in one run or spread across the message,
		/// and every occurrence appends to the same list.
		/// </summary>
		static global::TorneVik.Common.Response<global::System.Collections.Generic.List<global::TorneVik.Common.Modules.Buffs.UserBuffDto>> Read(global::TorneVik.Common.Response<global::System.Collections.Generic.List<global::TorneVik.Common.Modules.Buffs.UserBuffDto>> obj, global::ProtoBuf.ProtoReader source_)
		{
			int num;
			while ((num = source_.ReadFieldHeader()) > 0)
			{
				switch (num)
				{
				case 1:
				{
					if (obj == null)
					{
						global::ProtoBuf.ProtoReader.NoteObject((object)(obj = new global::TorneVik.Common.Response<global::System.Collections.Generic.List<global::TorneVik.Common.Modules.Buffs.UserBuffDto>>()), source_);
					}
					{
						global::TorneVik.Common.Error tmp = obj.Error;
						SubItemToken token_ = global::ProtoBuf.ProtoReader.StartSubItem(source_);
						global::TorneVik.Common.Error tmpx = Read(tmp, source_);
						global::ProtoBuf.ProtoReader.EndSubItem(token_, source_);
						if (tmpx != null)
						{
							obj.Error = tmpx;
						}
					}
					break;
				}
				case 2:
				{
					if (obj == null)
					{
						global::ProtoBuf.ProtoReader.NoteObject((object)(obj = new global::TorneVik.Common.Response<global::System.Collections.Generic.List<global::TorneVik.Common.Modules.Buffs.UserBuffDto>>()), source_);
					}
					{
						bool tmp = source_.ReadBoolean();
						obj.IsSuccess = tmp;
					}
					break;
				}
				case 3:
				{
					if (obj == null)
					{
						global::ProtoBuf.ProtoReader.NoteObject((object)(obj = new global::TorneVik.Common.Response<global::System.Collections.Generic.List<global::TorneVik.Common.Modules.Buffs.UserBuffDto>>()), source_);
					}
					{
						string tmp = source_.ReadString();
						if (tmp != null)
						{
							obj.Trace = tmp;
						}
					}
					break;
				}
				case 101:
				{
					if (obj == null)
					{
						global::ProtoBuf.ProtoReader.NoteObject((object)(obj = new global::TorneVik.Common.Response<global::System.Collections.Generic.List<global::TorneVik.Common.Modules.Buffs.UserBuffDto>>()), source_);
					}
					{
						// Any list already on Data is kept and appended to, not replaced, so
						// merging into an envelope that already holds buffs adds the incoming ones
						// after them.
						global::System.Collections.Generic.List<global::TorneVik.Common.Modules.Buffs.UserBuffDto> tmp = obj.Data;
						global::System.Collections.Generic.List<global::TorneVik.Common.Modules.Buffs.UserBuffDto> tmpx = tmp;
						if (tmp == null)
						{
							tmp = new global::System.Collections.Generic.List<global::TorneVik.Common.Modules.Buffs.UserBuffDto>();
						}
						// The current field number is captured so the do-while can take every
						// directly following field-101 header in one pass. TryReadFieldHeader
						// consumes a header only when it matches that number.
						int fieldNumber = source_.FieldNumber;
						do
						{
							SubItemToken token_ = global::ProtoBuf.ProtoReader.StartSubItem(source_);
							// Each element is read with a null target, so every sub-item becomes a
							// new buff instead of merging into an existing element.
							global::TorneVik.Common.Modules.Buffs.UserBuffDto tmpy = Read((global::TorneVik.Common.Modules.Buffs.UserBuffDto)null, source_);
							global::ProtoBuf.ProtoReader.EndSubItem(token_, source_);
							tmp.Add(tmpy);
						} while (source_.TryReadFieldHeader(fieldNumber));
						// The list is assigned back only when it was newly created. Example: Data
						// null, stream holds fields 101, 101, 3, 101. The first pass creates a
						// list of 2 and assigns it, field 3 sets Trace, and the later 101 finds
						// the same list, adds a third buff and skips reassignment.
						tmpx = ((object)tmpx == (object)tmp) ? null : tmp;
						if (tmpx != null)
						{
							obj.Data = tmpx;
						}
					}
					break;
				}
				default:
				{
					if (obj == null)
					{
						global::ProtoBuf.ProtoReader.NoteObject((object)(obj = new global::TorneVik.Common.Response<global::System.Collections.Generic.List<global::TorneVik.Common.Modules.Buffs.UserBuffDto>>()), source_);
					}
					source_.SkipField();
					break;
				}
				}
			}
			if (obj == null)
			{
				global::ProtoBuf.ProtoReader.NoteObject((object)(obj = new global::TorneVik.Common.Response<global::System.Collections.Generic.List<global::TorneVik.Common.Modules.Buffs.UserBuffDto>>()), source_);
			}
			return obj;
		}

		/// <summary>
		/// Serializes the single-buff envelope with the shared layout, the payload being a buff
		/// record nested in field 101 through the buff Write.
		/// </summary>
		static void Write(global::TorneVik.Common.Response<global::TorneVik.Common.Modules.Buffs.UserBuffDto> obj, global::ProtoBuf.ProtoWriter dest_)
		{
			if (obj.GetType() != typeof(global::TorneVik.Common.Response<global::TorneVik.Common.Modules.Buffs.UserBuffDto>))
			{
				global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.Response<global::TorneVik.Common.Modules.Buffs.UserBuffDto>), obj.GetType());
			}
			{
				global::TorneVik.Common.Error tmp = obj.Error;
				if (tmp != null)
				{
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest_);
					SubItemToken token_ = global::ProtoBuf.ProtoWriter.StartSubItem(tmp, dest_);
					Write(tmp, dest_);
					global::ProtoBuf.ProtoWriter.EndSubItem(token_, dest_);
				}
			}
			{
				bool tmp = obj.IsSuccess;
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest_);
				global::ProtoBuf.ProtoWriter.WriteBoolean(tmp, dest_);
			}
			{
				string tmp = obj.Trace;
				if (tmp != null)
				{
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest_);
					global::ProtoBuf.ProtoWriter.WriteString(tmp, dest_);
				}
			}
			{
				global::TorneVik.Common.Modules.Buffs.UserBuffDto tmp = ((global::TorneVik.Common.Response<global::TorneVik.Common.Modules.Buffs.UserBuffDto>)obj).Data;
				if (tmp != null)
				{
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(101, global::ProtoBuf.WireType.String, dest_);
					SubItemToken token_ = global::ProtoBuf.ProtoWriter.StartSubItem(tmp, dest_);
					Write(tmp, dest_);
					global::ProtoBuf.ProtoWriter.EndSubItem(token_, dest_);
				}
			}
		}
		/// <summary>
		/// Reads the single-buff envelope with the same lazy creation, last-wins flag and trace,
		/// and merging of Error and Data. A null envelope is never returned.
		/// </summary>
		static global::TorneVik.Common.Response<global::TorneVik.Common.Modules.Buffs.UserBuffDto> Read(global::TorneVik.Common.Response<global::TorneVik.Common.Modules.Buffs.UserBuffDto> obj, global::ProtoBuf.ProtoReader source_)
		{
			int num;
			while ((num = source_.ReadFieldHeader()) > 0)
			{
				switch (num)
				{
				case 1:
				{
					if (obj == null)
					{
						global::ProtoBuf.ProtoReader.NoteObject((object)(obj = new global::TorneVik.Common.Response<global::TorneVik.Common.Modules.Buffs.UserBuffDto>()), source_);
					}
					{
						global::TorneVik.Common.Error tmp = obj.Error;
						SubItemToken token_ = global::ProtoBuf.ProtoReader.StartSubItem(source_);
						global::TorneVik.Common.Error tmpx = Read(tmp, source_);
						global::ProtoBuf.ProtoReader.EndSubItem(token_, source_);
						if (tmpx != null)
						{
							obj.Error = tmpx;
						}
					}
					break;
				}
				case 2:
				{
					if (obj == null)
					{
						global::ProtoBuf.ProtoReader.NoteObject((object)(obj = new global::TorneVik.Common.Response<global::TorneVik.Common.Modules.Buffs.UserBuffDto>()), source_);
					}
					{
						bool tmp = source_.ReadBoolean();
						obj.IsSuccess = tmp;
					}
					break;
				}
				case 3:
				{
					if (obj == null)
					{
						global::ProtoBuf.ProtoReader.NoteObject((object)(obj = new global::TorneVik.Common.Response<global::TorneVik.Common.Modules.Buffs.UserBuffDto>()), source_);
					}
					{
						string tmp = source_.ReadString();
						if (tmp != null)
						{
							obj.Trace = tmp;
						}
					}
					break;
				}
				case 101:
				{
					if (obj == null)
					{
						global::ProtoBuf.ProtoReader.NoteObject((object)(obj = new global::TorneVik.Common.Response<global::TorneVik.Common.Modules.Buffs.UserBuffDto>()), source_);
					}
					{
						// The current buff is passed to its Read, so repeated field-101
						// occurrences merge their fields into one record.
						global::TorneVik.Common.Modules.Buffs.UserBuffDto tmp = obj.Data;
						SubItemToken token_ = global::ProtoBuf.ProtoReader.StartSubItem(source_);
						global::TorneVik.Common.Modules.Buffs.UserBuffDto tmpx = Read(tmp, source_);
						global::ProtoBuf.ProtoReader.EndSubItem(token_, source_);
						if (tmpx != null)
						{
							obj.Data = tmpx;
						}
					}
					break;
				}
				default:
				{
					if (obj == null)
					{
						global::ProtoBuf.ProtoReader.NoteObject((object)(obj = new global::TorneVik.Common.Response<global::TorneVik.Common.Modules.Buffs.UserBuffDto>()), source_);
					}
					source_.SkipField();
					break;
				}
				}
			}
			if (obj == null)
			{
				global::ProtoBuf.ProtoReader.NoteObject((object)(obj = new global::TorneVik.Common.Response<global::TorneVik.Common.Modules.Buffs.UserBuffDto>()), source_);
			}
			return obj;
		}

		/// <summary>
		/// Writes a buff response as the buff in field 1 and the server time in field 2. obj must
		/// not be null.
		/// </summary>
		static void Write(global::TorneVik.Common.Modules.Buffs.UserBuffResponse obj, global::ProtoBuf.ProtoWriter dest_)
		{
			if (obj.GetType() != typeof(global::TorneVik.Common.Modules.Buffs.UserBuffResponse))
			{
				global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.Modules.Buffs.UserBuffResponse), obj.GetType());
			}
			{
				global::TorneVik.Common.Modules.Buffs.UserBuffDto tmp = obj.UserBuff;
				if (tmp != null)
				{
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest_);
					SubItemToken token_ = global::ProtoBuf.ProtoWriter.StartSubItem(tmp, dest_);
					Write(tmp, dest_);
					global::ProtoBuf.ProtoWriter.EndSubItem(token_, dest_);
				}
			}
			{
				// CurrentServerTime is a non-nullable DateTime, so it is always written, even at
				// its default value, using the BclHelpers DateTime encoding that its reader
				// expects.
				global::System.DateTime tmp = obj.CurrentServerTime;
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest_);
				global::ProtoBuf.BclHelpers.WriteDateTime(tmp, dest_);
			}
		}
		/// <summary>
		/// Reads a buff response, merging a nested buff from field 1 into any existing one and
		/// overwriting the server time from field 2. Unknown fields are skipped and the result is
		/// never null.
		/// </summary>
		static global::TorneVik.Common.Modules.Buffs.UserBuffResponse Read(global::TorneVik.Common.Modules.Buffs.UserBuffResponse obj, global::ProtoBuf.ProtoReader source_)
		{
			int num;
			while ((num = source_.ReadFieldHeader()) > 0)
			{
				switch (num)
				{
				case 1:
				{
					if (obj == null)
					{
						global::ProtoBuf.ProtoReader.NoteObject((object)(obj = new global::TorneVik.Common.Modules.Buffs.UserBuffResponse()), source_);
					}
					{
						// The nested buff is read into the current UserBuff, so fields absent from
						// the incoming record keep their earlier values.
						global::TorneVik.Common.Modules.Buffs.UserBuffDto tmp = obj.UserBuff;
						SubItemToken token_ = global::ProtoBuf.ProtoReader.StartSubItem(source_);
						global::TorneVik.Common.Modules.Buffs.UserBuffDto tmpx = Read(tmp, source_);
						global::ProtoBuf.ProtoReader.EndSubItem(token_, source_);
						if (tmpx != null)
						{
							obj.UserBuff = tmpx;
						}
					}
					break;
				}
				case 2:
				{
					if (obj == null)
					{
						global::ProtoBuf.ProtoReader.NoteObject((object)(obj = new global::TorneVik.Common.Modules.Buffs.UserBuffResponse()), source_);
					}
					{
						// Read with the same BclHelpers format that the writer uses, and replaces
						// any earlier time, so the last field 2 wins.
						global::System.DateTime tmp = global::ProtoBuf.BclHelpers.ReadDateTime(source_);
						obj.CurrentServerTime = tmp;
					}
					break;
				}
				default:
				{
					if (obj == null)
					{
						global::ProtoBuf.ProtoReader.NoteObject((object)(obj = new global::TorneVik.Common.Modules.Buffs.UserBuffResponse()), source_);
					}
					source_.SkipField();
					break;
				}
				}
			}
			if (obj == null)
			{
				global::ProtoBuf.ProtoReader.NoteObject((object)(obj = new global::TorneVik.Common.Modules.Buffs.UserBuffResponse()), source_);
			}
			return obj;
		}

		/// <summary>
		/// Serializes the buff-response envelope with the shared layout: Error in 1, IsSuccess in
		/// 2, Trace in 3 and the buff response nested in 101.
		/// </summary>
		static void Write(global::TorneVik.Common.Response<global::TorneVik.Common.Modules.Buffs.UserBuffResponse> obj, global::ProtoBuf.ProtoWriter dest_)
		{
			if (obj.GetType() != typeof(global::TorneVik.Common.Response<global::TorneVik.Common.Modules.Buffs.UserBuffResponse>))
			{
				global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.Response<global::TorneVik.Common.Modules.Buffs.UserBuffResponse>), obj.GetType());
			}
			{
				global::TorneVik.Common.Error tmp = obj.Error;
				if (tmp != null)
				{
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest_);
					SubItemToken token_ = global::ProtoBuf.ProtoWriter.StartSubItem(tmp, dest_);
					Write(tmp, dest_);
					global::ProtoBuf.ProtoWriter.EndSubItem(token_, dest_);
				}
			}
			{
				bool tmp = obj.IsSuccess;
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest_);
				global::ProtoBuf.ProtoWriter.WriteBoolean(tmp, dest_);
			}
			{
				string tmp = obj.Trace;
				if (tmp != null)
				{
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest_);
					global::ProtoBuf.ProtoWriter.WriteString(tmp, dest_);
				}
			}
			{
				// The payload goes through the buff-response Write, so its buff and server time
				// end up two levels deep, inside the field-101 sub-item.
				global::TorneVik.Common.Modules.Buffs.UserBuffResponse tmp = ((global::TorneVik.Common.Response<global::TorneVik.Common.Modules.Buffs.UserBuffResponse>)obj).Data;
				if (tmp != null)
				{
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(101, global::ProtoBuf.WireType.String, dest_);
					SubItemToken token_ = global::ProtoBuf.ProtoWriter.StartSubItem(tmp, dest_);
					Write(tmp, dest_);
					global::ProtoBuf.ProtoWriter.EndSubItem(token_, dest_);
				}
			}
		}
	}
}
