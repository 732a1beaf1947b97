/*
 * Serializes and deserializes a set of client types with protobuf-net's reader and writer, with
 * one static Write and one static Read overload per type, chosen by argument type. Message readers
 * loop over field headers, create the target instance lazily on the first field and register it
 * with the reader, assign the fields they know, skip the rest, and still return a fresh instance
 * when the stream holds no fields. Enum writers emit field 1 as a varint, while enum readers read
 * a bare int32 with no header. Nested messages and dictionary pairs go through sub-item tokens
 * that must be opened and closed in pairs around each nested read or write.
 */
namespace Pantheon.Client
{
	using System;
	using System.Collections.Concurrent;
	using System.Collections.Generic;
	using ProtoBuf;
	using ProtoBuf.Meta;

	public sealed partial class Serializers : TypeModel
	{
		/// <summary>
		/// Fills a response wrapper from the stream: field 1 is the nested Error, 2 the success
		/// flag, 3 the trace string and 101 the nested Data payload, and unknown numbers are
		/// skipped. When a caller passes an existing instance, fields are merged into it rather
		/// than replaced, so a field absent from the stream keeps its previous value.
		/// </summary>
		private static global::TorneVik.Common.Response<global::TorneVik.Common.Modules.Buffs.UserBuffResponse> Read(global::TorneVik.Common.Response<global::TorneVik.Common.Modules.Buffs.UserBuffResponse> value, global::ProtoBuf.ProtoReader source)
		{
			int num;
			// ReadFieldHeader returns zero at the end of the current message or sub-item, which
			// ends the loop; for example headers 2, 101 and then 0 set IsSuccess, fill Data and
			// stop.
			while ((num = source.ReadFieldHeader()) > 0)
			{
				global::ProtoBuf.SubItemToken token;
				switch (num)
				{
				default:
				{
					// Every branch, including this skip branch, creates the instance before
					// touching it, so the object exists even if the only field present is one this
					// reader does not know.
					if (value == null)
	{
		global::TorneVik.Common.Response<global::TorneVik.Common.Modules.Buffs.UserBuffResponse> typedValue = new global::TorneVik.Common.Response<global::TorneVik.Common.Modules.Buffs.UserBuffResponse>();
		// NoteObject registers the newly created object with the reader right away, before any
		// nested item beneath it is read.
		global::ProtoBuf.ProtoReader.NoteObject(typedValue, source);
		value = typedValue;
	}
	source.SkipField();
					break;
				}
				case 1:
				{
					if (value == null)
	{
		global::TorneVik.Common.Response<global::TorneVik.Common.Modules.Buffs.UserBuffResponse> typedValue = new global::TorneVik.Common.Response<global::TorneVik.Common.Modules.Buffs.UserBuffResponse>();
		global::ProtoBuf.ProtoReader.NoteObject(typedValue, source);
		value = typedValue;
	}
					// The current Error, possibly null, is handed to the nested reader so it can
					// merge into it; StartSubItem and EndSubItem bound the length-delimited nested
					// message and must stay paired, or the reader loses its place in the outer
					// message. A null result leaves the existing Error untouched.
					global::TorneVik.Common.Error tmp = value.Error;
					token = global::ProtoBuf.ProtoReader.StartSubItem(source);
					global::TorneVik.Common.Error tmp2 = Read(tmp, source);
					global::ProtoBuf.ProtoReader.EndSubItem(token, source);
					global::TorneVik.Common.Error key = tmp2;
					if (key != null)
					{
						value.Error = key;
					}
					break;
				}
				case 2:
				{
					if (value == null)
	{
		global::TorneVik.Common.Response<global::TorneVik.Common.Modules.Buffs.UserBuffResponse> typedValue = new global::TorneVik.Common.Response<global::TorneVik.Common.Modules.Buffs.UserBuffResponse>();
		global::ProtoBuf.ProtoReader.NoteObject(typedValue, source);
		value = typedValue;
	}
					// IsSuccess is assigned on every occurrence of field 2, so if the field
					// repeats, the last value read wins.
					bool key2 = source.ReadBoolean();
					value.IsSuccess = key2;
					break;
				}
				case 3:
				{
					if (value == null)
	{
		global::TorneVik.Common.Response<global::TorneVik.Common.Modules.Buffs.UserBuffResponse> typedValue = new global::TorneVik.Common.Response<global::TorneVik.Common.Modules.Buffs.UserBuffResponse>();
		global::ProtoBuf.ProtoReader.NoteObject(typedValue, source);
		value = typedValue;
	}
					// The null check means the Trace property is only overwritten when the reader
					// actually yields a string.
					string key3 = source.ReadString();
					if (key3 != null)
					{
						value.Trace = key3;
					}
					break;
				}
				case 101:
				{
					if (value == null)
	{
		global::TorneVik.Common.Response<global::TorneVik.Common.Modules.Buffs.UserBuffResponse> typedValue = new global::TorneVik.Common.Response<global::TorneVik.Common.Modules.Buffs.UserBuffResponse>();
		global::ProtoBuf.ProtoReader.NoteObject(typedValue, source);
		value = typedValue;
	}
					// Same merge pattern as Error at field 1, applied to the payload at field 101:
					// the existing Data is passed in and replaced only by a non-null result.
					global::TorneVik.Common.Modules.Buffs.UserBuffResponse tmp3 = value.Data;
					token = global::ProtoBuf.ProtoReader.StartSubItem(source);
					global::TorneVik.Common.Modules.Buffs.UserBuffResponse tmp4 = Read(tmp3, source);
					global::ProtoBuf.ProtoReader.EndSubItem(token, source);
					global::TorneVik.Common.Modules.Buffs.UserBuffResponse key5 = tmp4;
					if (key5 != null)
					{
						value.Data = key5;
					}
					break;
				}
				}
			}
			// Reached when the stream held no fields and no instance was supplied; an empty
			// registered object is returned, so this method never returns null.
			if (value == null)
			{
				global::TorneVik.Common.Response<global::TorneVik.Common.Modules.Buffs.UserBuffResponse> typedValue = new global::TorneVik.Common.Response<global::TorneVik.Common.Modules.Buffs.UserBuffResponse>();
				global::ProtoBuf.ProtoReader.NoteObject(typedValue, source);
				return typedValue;
			}
			return value;
		}
		/// <summary>
		/// Maps each known role to a fixed wire number (None 0, Pending 1, Member 2, Owner 3), so
		/// the number on the wire comes from this table and not from the enum's underlying value.
		/// Owner is matched in the default branch by an explicit comparison, and any value other
		/// than these four makes ThrowEnumException throw.
		/// </summary>
		private static void Write(global::TorneVik.Common.Enums.ClubMembershipRoles value, global::ProtoBuf.ProtoWriter dest)
		{
			ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
			switch (value)
			{
			case global::TorneVik.Common.Enums.ClubMembershipRoles.None:
				ProtoWriter.WriteInt32(0, dest);
				break;
			case global::TorneVik.Common.Enums.ClubMembershipRoles.Pending:
				ProtoWriter.WriteInt32(1, dest);
				break;
			case global::TorneVik.Common.Enums.ClubMembershipRoles.Member:
				ProtoWriter.WriteInt32(2, dest);
				break;
			default:
				if (value != global::TorneVik.Common.Enums.ClubMembershipRoles.Owner)
				{
					global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, value);
					break;
				}
				ProtoWriter.WriteInt32(3, dest);
				break;
			}
		}
		/// <summary>
		/// Reads one varint as int32, with no field header, and maps it back through the same table
		/// as the writer, so wire 2 becomes Member; the incoming value argument is ignored, and any
		/// wire number outside 0 to 3 throws.
		/// </summary>
		private static global::TorneVik.Common.Enums.ClubMembershipRoles Read(global::TorneVik.Common.Enums.ClubMembershipRoles value, global::ProtoBuf.ProtoReader source)
		{
			global::TorneVik.Common.Enums.ClubMembershipRoles returnValue;
			int wireValue = source.ReadInt32();
			switch (wireValue)
			{
			case 0:
				returnValue = global::TorneVik.Common.Enums.ClubMembershipRoles.None;
				break;
			case 1:
				returnValue = global::TorneVik.Common.Enums.ClubMembershipRoles.Pending;
				break;
			case 2:
				returnValue = global::TorneVik.Common.Enums.ClubMembershipRoles.Member;
				break;
			case 3:
				returnValue = global::TorneVik.Common.Enums.ClubMembershipRoles.Owner;
				break;
			default:
				source.ThrowEnumException(typeof(global::TorneVik.Common.Enums.ClubMembershipRoles), wireValue);
				// Present only so returnValue is definitely assigned; the compiler cannot see that
				// ThrowEnumException does not return normally.
				returnValue = default(global::TorneVik.Common.Enums.ClubMembershipRoles);
				break;
			}
			return returnValue;
		}
		/// <summary>
		/// Same table-driven scheme for membership updates, numbered 0 to 5 in the order None,
		/// Pending, Member, Officer, Owner, Removed. A wire number therefore means different things
		/// for the two membership enums, for example 3 is Officer here but Owner in
		/// ClubMembershipRoles.
		/// </summary>
		private static void Write(global::TorneVik.Common.Enums.ClubMembershipUpdates value, global::ProtoBuf.ProtoWriter dest)
		{
			ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
			switch (value)
			{
			case global::TorneVik.Common.Enums.ClubMembershipUpdates.None:
				ProtoWriter.WriteInt32(0, dest);
				break;
			case global::TorneVik.Common.Enums.ClubMembershipUpdates.Pending:
				ProtoWriter.WriteInt32(1, dest);
				break;
			case global::TorneVik.Common.Enums.ClubMembershipUpdates.Member:
				ProtoWriter.WriteInt32(2, dest);
				break;
			case global::TorneVik.Common.Enums.ClubMembershipUpdates.Officer:
				ProtoWriter.WriteInt32(3, dest);
				break;
			case global::TorneVik.Common.Enums.ClubMembershipUpdates.Owner:
				ProtoWriter.WriteInt32(4, dest);
				break;
			default:
				if (value != global::TorneVik.Common.Enums.ClubMembershipUpdates.Removed)
				{
					global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, value);
					break;
				}
				ProtoWriter.WriteInt32(5, dest);
				break;
			}
		}
		/// <summary>
		/// Inverse of the table above: wire 5 reads as Removed, while wire 6 or any negative number
		/// throws.
		/// </summary>
		private static global::TorneVik.Common.Enums.ClubMembershipUpdates Read(global::TorneVik.Common.Enums.ClubMembershipUpdates value, global::ProtoBuf.ProtoReader source)
		{
			global::TorneVik.Common.Enums.ClubMembershipUpdates returnValue;
			int wireValue = source.ReadInt32();
			switch (wireValue)
			{
			case 0:
				returnValue = global::TorneVik.Common.Enums.ClubMembershipUpdates.None;
				break;
			case 1:
				returnValue = global::TorneVik.Common.Enums.ClubMembershipUpdates.Pending;
				break;
			case 2:
				returnValue = global::TorneVik.Common.Enums.ClubMembershipUpdates.Member;
				break;
			case 3:
				returnValue = global::TorneVik.Common.Enums.ClubMembershipUpdates.Officer;
				break;
			case 4:
				returnValue = global::TorneVik.Common.Enums.ClubMembershipUpdates.Owner;
				break;
			case 5:
				returnValue = global::TorneVik.Common.Enums.ClubMembershipUpdates.Removed;
				break;
			default:
				source.ThrowEnumException(typeof(global::TorneVik.Common.Enums.ClubMembershipUpdates), wireValue);
				returnValue = default(global::TorneVik.Common.Enums.ClubMembershipUpdates);
				break;
			}
			return returnValue;
		}
		/// <summary>
		/// Flags enums skip the table and write their underlying integer directly, so combined bits
		/// survive: a value whose set bits are 1 and 4 goes out as 5.
		/// </summary>
		private static void Write(global::TorneVik.Common.Enums.ClubPerkFlags value, global::ProtoBuf.ProtoWriter dest)
		{
			ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
			ProtoWriter.WriteInt32((int) value, dest);
		}
		/// <summary>
		/// Casts whatever int32 arrives, with no range or bit check, so undefined values pass
		/// through unchanged instead of throwing as the table-driven enums do.
		/// </summary>
		private static global::TorneVik.Common.Enums.ClubPerkFlags Read(global::TorneVik.Common.Enums.ClubPerkFlags value, global::ProtoBuf.ProtoReader source)
		{
			return (global::TorneVik.Common.Enums.ClubPerkFlags) source.ReadInt32();
		}
		/// <summary>
		/// Unknown 0, Accepted 1, Rejected 2; Rejected is matched in the default branch, and any
		/// other value throws.
		/// </summary>
		private static void Write(global::TorneVik.Common.Enums.ClubRequestStatuses value, global::ProtoBuf.ProtoWriter dest)
		{
			ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
			switch (value)
			{
			case global::TorneVik.Common.Enums.ClubRequestStatuses.Unknown:
				ProtoWriter.WriteInt32(0, dest);
				break;
			case global::TorneVik.Common.Enums.ClubRequestStatuses.Accepted:
				ProtoWriter.WriteInt32(1, dest);
				break;
			default:
				if (value != global::TorneVik.Common.Enums.ClubRequestStatuses.Rejected)
				{
					global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, value);
					break;
				}
				ProtoWriter.WriteInt32(2, dest);
				break;
			}
		}
		private static global::TorneVik.Common.Enums.ClubRequestStatuses Read(global::TorneVik.Common.Enums.ClubRequestStatuses value, global::ProtoBuf.ProtoReader source)
		{
			global::TorneVik.Common.Enums.ClubRequestStatuses returnValue;
			int wireValue = source.ReadInt32();
			switch (wireValue)
			{
			case 0:
				returnValue = global::TorneVik.Common.Enums.ClubRequestStatuses.Unknown;
				break;
			case 1:
				returnValue = global::TorneVik.Common.Enums.ClubRequestStatuses.Accepted;
				break;
			case 2:
				returnValue = global::TorneVik.Common.Enums.ClubRequestStatuses.Rejected;
				break;
			default:
				source.ThrowEnumException(typeof(global::TorneVik.Common.Enums.ClubRequestStatuses), wireValue);
				returnValue = default(global::TorneVik.Common.Enums.ClubRequestStatuses);
				break;
			}
			return returnValue;
		}
		/// <summary>
		/// Two-entry table: Local is 0 and Remote is 1, matched in the default branch; anything
		/// else throws.
		/// </summary>
		private static void Write(global::TorneVik.Common.Enums.ClubTypes value, global::ProtoBuf.ProtoWriter dest)
		{
			ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
			switch (value)
			{
			case global::TorneVik.Common.Enums.ClubTypes.Local:
				ProtoWriter.WriteInt32(0, dest);
				break;
			default:
				if (value != global::TorneVik.Common.Enums.ClubTypes.Remote)
				{
					global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, value);
					break;
				}
				ProtoWriter.WriteInt32(1, dest);
				break;
			}
		}
		private static global::TorneVik.Common.Enums.ClubTypes Read(global::TorneVik.Common.Enums.ClubTypes value, global::ProtoBuf.ProtoReader source)
		{
			global::TorneVik.Common.Enums.ClubTypes returnValue;
			int wireValue = source.ReadInt32();
			switch (wireValue)
			{
			case 0:
				returnValue = global::TorneVik.Common.Enums.ClubTypes.Local;
				break;
			case 1:
				returnValue = global::TorneVik.Common.Enums.ClubTypes.Remote;
				break;
			default:
				source.ThrowEnumException(typeof(global::TorneVik.Common.Enums.ClubTypes), wireValue);
				returnValue = default(global::TorneVik.Common.Enums.ClubTypes);
				break;
			}
			return returnValue;
		}
		/// <summary>
		/// Written as its raw integer like the flags enums, so any value of this type, defined or
		/// not, round-trips without an exception.
		/// </summary>
		private static void Write(global::TorneVik.Common.Enums.PushOptInPromptType value, global::ProtoBuf.ProtoWriter dest)
		{
			ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
			ProtoWriter.WriteInt32((int) value, dest);
		}
		private static global::TorneVik.Common.Enums.PushOptInPromptType Read(global::TorneVik.Common.Enums.PushOptInPromptType value, global::ProtoBuf.ProtoReader source)
		{
			return (global::TorneVik.Common.Enums.PushOptInPromptType) source.ReadInt32();
		}
		/// <summary>
		/// Subscription flags and grant flags below use the same raw-integer scheme in both
		/// directions, so bit combinations are preserved when written and read.
		/// </summary>
		private static void Write(global::TorneVik.Common.Enums.SubscriptionFlags value, global::ProtoBuf.ProtoWriter dest)
		{
			ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
			ProtoWriter.WriteInt32((int) value, dest);
		}
		private static global::TorneVik.Common.Enums.SubscriptionFlags Read(global::TorneVik.Common.Enums.SubscriptionFlags value, global::ProtoBuf.ProtoReader source)
		{
			return (global::TorneVik.Common.Enums.SubscriptionFlags) source.ReadInt32();
		}
		private static void Write(global::TorneVik.Common.Enums.SubscriptionGrantFlags value, global::ProtoBuf.ProtoWriter dest)
		{
			ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
			ProtoWriter.WriteInt32((int) value, dest);
		}
		private static global::TorneVik.Common.Enums.SubscriptionGrantFlags Read(global::TorneVik.Common.Enums.SubscriptionGrantFlags value, global::ProtoBuf.ProtoReader source)
		{
			return (global::TorneVik.Common.Enums.SubscriptionGrantFlags) source.ReadInt32();
		}
		/// <summary>
		/// Only the exact type passes the check; a subclass instance makes ThrowUnexpectedSubtype
		/// throw. Value goes out as field 1 only when non-null, so a null Value writes an empty
		/// message and reading it back leaves the target's Value as it was.
		/// </summary>
		private static void Write(global::TorneVik.Client.Services.ResponseVersion baseInstance, global::ProtoBuf.ProtoWriter dest)
		{
			if(baseInstance.GetType() != typeof(global::TorneVik.Client.Services.ResponseVersion))
			{
				global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::TorneVik.Client.Services.ResponseVersion), baseInstance.GetType());
			}
			string value = baseInstance.Value;
			if (value != null)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
				global::ProtoBuf.ProtoWriter.WriteString(value, dest);
			}
		}
		/// <summary>
		/// Same lazy-create-and-merge loop with a single known field: field 1 sets Value and every
		/// other number is skipped.
		/// </summary>
		private static global::TorneVik.Client.Services.ResponseVersion Read(global::TorneVik.Client.Services.ResponseVersion value, global::ProtoBuf.ProtoReader source)
		{
			int num;
			while ((num = source.ReadFieldHeader()) > 0)
			{
				if (num == 1)
				{
					if (value == null)
	{
		global::TorneVik.Client.Services.ResponseVersion typedValue = new global::TorneVik.Client.Services.ResponseVersion();
		global::ProtoBuf.ProtoReader.NoteObject(typedValue, source);
		value = typedValue;
	}
					string key = source.ReadString();
					if (key != null)
					{
						value.Value = key;
					}
				}
				else
				{
					if (value == null)
	{
		global::TorneVik.Client.Services.ResponseVersion typedValue = new global::TorneVik.Client.Services.ResponseVersion();
		global::ProtoBuf.ProtoReader.NoteObject(typedValue, source);
		value = typedValue;
	}
					source.SkipField();
				}
			}
			if (value == null)
			{
				global::TorneVik.Client.Services.ResponseVersion typedValue = new global::TorneVik.Client.Services.ResponseVersion();
				global::ProtoBuf.ProtoReader.NoteObject(typedValue, source);
				return typedValue;
			}
			return value;
		}
		/// <summary>
		/// After the exact-type check nothing is written, so an Inventory always serializes as an
		/// empty message.
		/// </summary>
		private static void Write(global::TorneVik.Client.Services.Inventory baseInstance, global::ProtoBuf.ProtoWriter dest)
		{
			if(baseInstance.GetType() != typeof(global::TorneVik.Client.Services.Inventory))
			{
				global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::TorneVik.Client.Services.Inventory), baseInstance.GetType());
			}
		}
		/// <summary>
		/// Skips every field it meets, so the result is the passed-in or a new Inventory with no
		/// data taken from the stream.
		/// </summary>
		private static global::TorneVik.Client.Services.Inventory Read(global::TorneVik.Client.Services.Inventory value, global::ProtoBuf.ProtoReader source)
		{
			int num;
			while ((num = source.ReadFieldHeader()) > 0)
			{
				if (value == null)
	{
		global::TorneVik.Client.Services.Inventory typedValue = new global::TorneVik.Client.Services.Inventory();
		global::ProtoBuf.ProtoReader.NoteObject(typedValue, source);
		value = typedValue;
	}
				source.SkipField();
			}
			if (value == null)
			{
				global::TorneVik.Client.Services.Inventory typedValue = new global::TorneVik.Client.Services.Inventory();
				global::ProtoBuf.ProtoReader.NoteObject(typedValue, source);
				return typedValue;
			}
			return value;
		}
		/// <summary>
		/// Quantity is written as field 1 even when zero; CommodityKey at 6 and the two dates at 7
		/// and 8 are written only when set. BclHelpers encodes a DateTime as a nested
		/// length-delimited value, which is why those headers use the String wire type.
		/// </summary>
		private static void Write(global::TorneVik.Client.Services.InventoryItem baseInstance, global::ProtoBuf.ProtoWriter dest)
		{
			if(baseInstance.GetType() != typeof(global::TorneVik.Client.Services.InventoryItem))
			{
				global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::TorneVik.Client.Services.InventoryItem), baseInstance.GetType());
			}
			int value = baseInstance.Quantity;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(value, dest);
			string value2 = baseInstance.CommodityKey;
			if (value2 != null)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, dest);
				global::ProtoBuf.ProtoWriter.WriteString(value2, dest);
			}
			// A null ModifiedDate or RechargeStartTime writes nothing, so on read the property
			// keeps its prior value instead of being set to null.
			DateTime? value3 = baseInstance.ModifiedDate;
			if (value3.HasValue)
			{
				DateTime value4 = value3.GetValueOrDefault();
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.String, dest);
				global::ProtoBuf.BclHelpers.WriteDateTime(value4, dest);
			}
			value3 = baseInstance.RechargeStartTime;
			if (value3.HasValue)
			{
				DateTime value5 = value3.GetValueOrDefault();
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.String, dest);
				global::ProtoBuf.BclHelpers.WriteDateTime(value5, dest);
			}
		}
		/// <summary>
		/// Inverse of the writer: 1 is Quantity, 6 CommodityKey, 7 ModifiedDate and 8
		/// RechargeStartTime, and other numbers are skipped.
		/// </summary>
		private static global::TorneVik.Client.Services.InventoryItem Read(global::TorneVik.Client.Services.InventoryItem value, global::ProtoBuf.ProtoReader source)
		{
			int num;
			while ((num = source.ReadFieldHeader()) > 0)
			{
				switch (num)
				{
				default:
				{
					if (value == null)
	{
		global::TorneVik.Client.Services.InventoryItem typedValue = new global::TorneVik.Client.Services.InventoryItem();
		global::ProtoBuf.ProtoReader.NoteObject(typedValue, source);
		value = typedValue;
	}
	source.SkipField();
					break;
				}
				case 1:
				{
					if (value == null)
	{
		global::TorneVik.Client.Services.InventoryItem typedValue = new global::TorneVik.Client.Services.InventoryItem();
		global::ProtoBuf.ProtoReader.NoteObject(typedValue, source);
		value = typedValue;
	}
					int key = source.ReadInt32();
					value.Quantity = key;
					break;
				}
				case 6:
				{
					if (value == null)
	{
		global::TorneVik.Client.Services.InventoryItem typedValue = new global::TorneVik.Client.Services.InventoryItem();
		global::ProtoBuf.ProtoReader.NoteObject(typedValue, source);
		value = typedValue;
	}
					string key2 = source.ReadString();
					if (key2 != null)
					{
						value.CommodityKey = key2;
					}
					break;
				}
				case 7:
				{
					if (value == null)
	{
		global::TorneVik.Client.Services.InventoryItem typedValue = new global::TorneVik.Client.Services.InventoryItem();
		global::ProtoBuf.ProtoReader.NoteObject(typedValue, source);
		value = typedValue;
	}
					// A present date field always yields a value, wrapped into the nullable
					// property; no path in this reader sets the property to null.
					value.ModifiedDate = new global::System.Nullable<global::System.DateTime>(global::ProtoBuf.BclHelpers.ReadDateTime(source));
					break;
				}
				case 8:
				{
					if (value == null)
	{
		global::TorneVik.Client.Services.InventoryItem typedValue = new global::TorneVik.Client.Services.InventoryItem();
		global::ProtoBuf.ProtoReader.NoteObject(typedValue, source);
		value = typedValue;
	}
					value.RechargeStartTime = new global::System.Nullable<global::System.DateTime>(global::ProtoBuf.BclHelpers.ReadDateTime(source));
					break;
				}
				}
			}
			if (value == null)
			{
				global::TorneVik.Client.Services.InventoryItem typedValue = new global::TorneVik.Client.Services.InventoryItem();
				global::ProtoBuf.ProtoReader.NoteObject(typedValue, source);
				return typedValue;
			}
			return value;
		}
		/// <summary>
		/// One optional string, Id, written at field 1 only when non-null; the matching reader
		/// below sets it from field 1 and skips everything else.
		/// </summary>
		private static void Write(global::TorneVik.Client.Services.AppDataId baseInstance, global::ProtoBuf.ProtoWriter dest)
		{
			if(baseInstance.GetType() != typeof(global::TorneVik.Client.Services.AppDataId))
			{
				global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::TorneVik.Client.Services.AppDataId), baseInstance.GetType());
			}
			string value = baseInstance.Id;
			if (value != null)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
				global::ProtoBuf.ProtoWriter.WriteString(value, dest);
			}
		}
		private static global::TorneVik.Client.Services.AppDataId Read(global::TorneVik.Client.Services.AppDataId value, global::ProtoBuf.ProtoReader source)
		{
			int num;
			while ((num = source.ReadFieldHeader()) > 0)
			{
				if (num == 1)
				{
					if (value == null)
	{
		global::TorneVik.Client.Services.AppDataId typedValue = new global::TorneVik.Client.Services.AppDataId();
		global::ProtoBuf.ProtoReader.NoteObject(typedValue, source);
		value = typedValue;
	}
					string key = source.ReadString();
					if (key != null)
					{
						value.Id = key;
					}
				}
				else
				{
					if (value == null)
	{
		global::TorneVik.Client.Services.AppDataId typedValue = new global::TorneVik.Client.Services.AppDataId();
		global::ProtoBuf.ProtoReader.NoteObject(typedValue, source);
		value = typedValue;
	}
					source.SkipField();
				}
			}
			if (value == null)
			{
				global::TorneVik.Client.Services.AppDataId typedValue = new global::TorneVik.Client.Services.AppDataId();
				global::ProtoBuf.ProtoReader.NoteObject(typedValue, source);
				return typedValue;
			}
			return value;
		}
		/// <summary>
		/// Each dictionary entry becomes its own occurrence of field 1 holding a length-delimited
		/// sub-item, and the pair itself is written by the KeyValuePair overload of Write. Entries
		/// go out in the dictionary's enumeration order, and both a null and an empty dictionary
		/// write no field, so the two look the same on the wire.
		/// </summary>
		private static void Write(global::TorneVik.Client.Purchasing.PurchaseState baseInstance, global::ProtoBuf.ProtoWriter dest)
		{
			if(baseInstance.GetType() != typeof(global::TorneVik.Client.Purchasing.PurchaseState))
			{
				global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::TorneVik.Client.Purchasing.PurchaseState), baseInstance.GetType());
			}
			Dictionary<string, int> dict = baseInstance.StoreListingsPurchasedCounts;
			if (dict != null)
			{
				Dictionary<string, int> enumerable = dict;
				foreach (KeyValuePair<string, int> current in enumerable)
				{
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
					global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(null, dest);
					Write(current, dest);
					global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
				}
			}
		}
		private static global::TorneVik.Client.Purchasing.PurchaseState Read(global::TorneVik.Client.Purchasing.PurchaseState value, global::ProtoBuf.ProtoReader source)
		{
			int num;
			while ((num = source.ReadFieldHeader()) > 0)
			{
				if (num == 1)
				{
					if (value == null)
	{
		global::TorneVik.Client.Purchasing.PurchaseState typedValue = new global::TorneVik.Client.Purchasing.PurchaseState();
		global::ProtoBuf.ProtoReader.NoteObject(typedValue, source);
		value = typedValue;
	}
					// Reuses the existing dictionary when there is one so entries merge into it;
					// dictionary2 remembers the original so the code can later tell whether a new
					// one had to be made.
					Dictionary<string, int> dictionary = value.StoreListingsPurchasedCounts;
					Dictionary<string, int> dictionary2 = dictionary;
					if (dictionary == null)
					{
						dictionary = new Dictionary<string, int>();
					}
					// Repeated entries arrive as consecutive field 1 items; FieldNumber is
					// captured so TryReadFieldHeader keeps consuming them in one pass and stops at
					// the first different header, which the outer loop then handles.
					int field = source.FieldNumber;
					do
					{
						// Each pair is read starting from an empty default pair inside its own
						// sub-item. Adding through ICollection calls the Dictionary's Add, which
						// throws if the key is already present, whether from an earlier entry in
						// the stream or from the merged existing dictionary.
						Dictionary<string, int> target = dictionary;
						global::System.Collections.Generic.KeyValuePair<string, int> emptyPair = default(global::System.Collections.Generic.KeyValuePair<string, int>);
						KeyValuePair<string, int> pair = emptyPair;
						global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
						KeyValuePair<string, int> readPair = Read(pair, source);
						global::ProtoBuf.ProtoReader.EndSubItem(token, source);
						((ICollection<KeyValuePair<string, int>>)target).Add(readPair);
					}
					while (source.TryReadFieldHeader(field));
					// The property is assigned only when a new dictionary was created here, since
					// an existing one was filled in place; for example, with
					// StoreListingsPurchasedCounts null and three entries on the wire, a new
					// dictionary of three is created and assigned.
					Dictionary<string, int> key = (dictionary2 != dictionary) ? dictionary : null;
					if (key != null)
					{
						value.StoreListingsPurchasedCounts = key;
					}
				}
				else
				{
					if (value == null)
	{
		global::TorneVik.Client.Purchasing.PurchaseState typedValue = new global::TorneVik.Client.Purchasing.PurchaseState();
		global::ProtoBuf.ProtoReader.NoteObject(typedValue, source);
		value = typedValue;
	}
					source.SkipField();
				}
			}
			if (value == null)
			{
				global::TorneVik.Client.Purchasing.PurchaseState typedValue = new global::TorneVik.Client.Purchasing.PurchaseState();
				global::ProtoBuf.ProtoReader.NoteObject(typedValue, source);
				return typedValue;
			}
			return value;
		}
		/// <summary>
		/// Same per-entry scheme as the purchase counts, with string keys and DiskLRUCacheEntry
		/// values, each pair written as a field 1 sub-item.
		/// </summary>
		private static void Write(global::DiskLRUCacheCollection baseInstance, global::ProtoBuf.ProtoWriter dest)
		{
			if(baseInstance.GetType() != typeof(global::DiskLRUCacheCollection))
			{
				global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::DiskLRUCacheCollection), baseInstance.GetType());
			}
			Dictionary<string, DiskLRUCacheEntry> dict = baseInstance.Entries;
			if (dict != null)
			{
				Dictionary<string, DiskLRUCacheEntry> enumerable = dict;
				foreach (KeyValuePair<string, DiskLRUCacheEntry> current in enumerable)
				{
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
					global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(null, dest);
					Write(current, dest);
					global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
				}
			}
		}
		/// <summary>
		/// Mirrors the purchase-state reader: it merges into Entries when present, otherwise builds
		/// and assigns a new dictionary, and throws on a duplicate key in the same way.
		/// </summary>
		private static global::DiskLRUCacheCollection Read(global::DiskLRUCacheCollection value, global::ProtoBuf.ProtoReader source)
		{
			int num;
			while ((num = source.ReadFieldHeader()) > 0)
			{
				if (num == 1)
				{
					if (value == null)
	{
		global::DiskLRUCacheCollection typedValue = new global::DiskLRUCacheCollection();
		global::ProtoBuf.ProtoReader.NoteObject(typedValue, source);
		value = typedValue;
	}
					Dictionary<string, global::DiskLRUCacheEntry> dictionary = value.Entries;
					Dictionary<string, global::DiskLRUCacheEntry> dictionary2 = dictionary;
					if (dictionary == null)
					{
						dictionary = new Dictionary<string, global::DiskLRUCacheEntry>();
					}
					int field = source.FieldNumber;
					do
					{
						Dictionary<string, global::DiskLRUCacheEntry> target = dictionary;
						global::System.Collections.Generic.KeyValuePair<string, global::DiskLRUCacheEntry> emptyPair = default(global::System.Collections.Generic.KeyValuePair<string, global::DiskLRUCacheEntry>);
						KeyValuePair<string, global::DiskLRUCacheEntry> pair = emptyPair;
						global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
						KeyValuePair<string, global::DiskLRUCacheEntry> readPair = Read(pair, source);
						global::ProtoBuf.ProtoReader.EndSubItem(token, source);
						((ICollection<KeyValuePair<string, global::DiskLRUCacheEntry>>)target).Add(readPair);
					}
					while (source.TryReadFieldHeader(field));
					Dictionary<string, global::DiskLRUCacheEntry> key = (dictionary2 != dictionary) ? dictionary : null;
					if (key != null)
					{
						value.Entries = key;
					}
				}
				else
				{
					if (value == null)
	{
		global::DiskLRUCacheCollection typedValue = new global::DiskLRUCacheCollection();
		global::ProtoBuf.ProtoReader.NoteObject(typedValue, source);
		value = typedValue;
	}
					source.SkipField();
				}
			}
			if (value == null)
			{
				global::DiskLRUCacheCollection typedValue = new global::DiskLRUCacheCollection();
				global::ProtoBuf.ProtoReader.NoteObject(typedValue, source);
				return typedValue;
			}
			return value;
		}
		/// <summary>
		/// Filename is optional at field 1, while LastAccessed at field 2 and Size at field 3 are
		/// always written, even at their default values. LastAccessed uses the same BclHelpers
		/// length-delimited DateTime encoding as the inventory dates, and Size goes out as an
		/// unsigned 64-bit varint, keeping the full range of the ulong.
		/// </summary>
		private static void Write(global::DiskLRUCacheEntry baseInstance, global::ProtoBuf.ProtoWriter dest)
		{
			if(baseInstance.GetType() != typeof(global::DiskLRUCacheEntry))
			{
				global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::DiskLRUCacheEntry), baseInstance.GetType());
			}
			string value = baseInstance.Filename;
			if (value != null)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
				global::ProtoBuf.ProtoWriter.WriteString(value, dest);
			}
			DateTime value2 = baseInstance.LastAccessed;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
			global::ProtoBuf.BclHelpers.WriteDateTime(value2, dest);
			ulong value3 = baseInstance.Size;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteUInt64(value3, dest);
		}
	}
}
