/*
 * Reads and writes the block-list and buddy-list messages and their Response envelopes as
 * protobuf-net overloads on the partial Serializers type model. Each Write emits fields in
 * ascending number order, header first and then value, and wraps nested messages in
 * StartSubItem/EndSubItem. Each Read loops until ReadFieldHeader returns zero, dispatches on the
 * field number and skips unknown fields. Nested types are handled by calling the matching
 * overload, so a buddy-list response descends into BuddyListItemsResponse, then each
 * BuddyListItem, then EquippedVanityItems and PresenceDto. Every reader creates its target lazily,
 * registers it with NoteObject and returns a non-null instance, even for an empty message.
 */
using System;
using System.Collections.Generic;
using ProtoBuf.Meta;
using TorneVik.Common;
using ProtoBuf;

namespace Pantheon.Client
{
	public sealed partial class Serializers : TypeModel
	{
		/// <summary>
		/// Fills or creates a Response&lt;BlockListItem&gt;. Field 1 is a nested Error, 2 the
		/// success flag, 3 the trace text and 101 the BlockListItem payload; any other field is
		/// skipped. When a caller passes a non-null a, fields present in the stream overwrite its
		/// values and absent ones keep what a already held.
		/// </summary>
		private static Response<BlockListItem> Read(Response<BlockListItem> a, ProtoReader b)
		{
			int field;
			while ((field = b.ReadFieldHeader()) > 0) {
				if (field == 1) {
					// Creation waits for the first field so a caller-supplied instance is reused.
					// The new object is registered with the reader before any nested read starts.
					if ((object)a == null) {
						a = Activator.CreateInstance<Response<BlockListItem>>();
						ProtoReader.NoteObject(a, b);
					}
					// The current Error is handed down as the merge target, so a second field 1 in
					// the same stream updates that object instead of starting from scratch.
					global::TorneVik.Common.Error existing = a.Error;
					// StartSubItem reads the length prefix and bounds the nested Read to that many
					// bytes. EndSubItem restores the outer bound, so the two calls must stay
					// paired around the nested Read.
					global::ProtoBuf.SubItemToken token = ProtoReader.StartSubItem(b);
					global::TorneVik.Common.Error error = Read(existing, b);
					ProtoReader.EndSubItem(token, b);
					// Only a non-null result replaces the property.
					if (error != null) {
						a.Error = error;
					}
				} else if (field == 2) {
					if (a == null) {
						a = Activator.CreateInstance<Response<BlockListItem>>();
						ProtoReader.NoteObject(a, b);
					}
					a.IsSuccess = b.ReadBoolean();
				} else if (field == 3) {
					if (a == null) {
						a = Activator.CreateInstance<Response<BlockListItem>>();
						ProtoReader.NoteObject(a, b);
					}
					string trace = b.ReadString();
					// A null string from the reader leaves the existing Trace unchanged.
					if (trace != null) {
						a.Trace = trace;
					}
				} else if (field == 101) {
					if (a == null) {
						a = Activator.CreateInstance<Response<BlockListItem>>();
						ProtoReader.NoteObject(a, b);
					}
					BlockListItem existingData = a.Data;
					global::ProtoBuf.SubItemToken token = ProtoReader.StartSubItem(b);
					BlockListItem data = Read(existingData, b);
					ProtoReader.EndSubItem(token, b);
					if (data != null) {
						a.Data = data;
					}
				} else {
					// Unknown fields still force creation of the instance, so a message holding
					// only unrecognised fields yields an object. SkipField then consumes the value
					// according to its wire type.
					if (a == null) {
						a = Activator.CreateInstance<Response<BlockListItem>>();
						ProtoReader.NoteObject(a, b);
					}
					b.SkipField();
				}
			}
			// Reached directly when the message is empty because ReadFieldHeader returned zero at
			// once; the caller still receives a fresh instance.
			if (a == null) {
				a = Activator.CreateInstance<Response<BlockListItem>>();
				ProtoReader.NoteObject(a, b);
			}
			return a;
		}

		/// <summary>
		/// Writes each element of Items as its own field 1 entry, forming a repeated field with one
		/// length-delimited record per item. A null list and an empty list both write nothing.
		/// </summary>
		private static void Write(BlockListItemsResponse a, ProtoWriter b)
		{
			// Only the exact type is accepted; an instance of a derived type goes to
			// ThrowUnexpectedSubtype. Because a.GetType() is called first, a must not be null.
			if (a.GetType() != typeof(BlockListItemsResponse)) {
				ThrowUnexpectedSubtype(typeof(BlockListItemsResponse), a.GetType());
			}
			List<global::TorneVik.Common.BlockListItem> items = a.Items;
			checked {
				if (items != null) {
					foreach (global::TorneVik.Common.BlockListItem item in items) {
						// WireType.String is protobuf's length-delimited type, used here for a
						// nested message rather than text.
						ProtoWriter.WriteFieldHeader(1, WireType.String, b);
						// StartSubItem reserves space for the length prefix and EndSubItem fills
						// it in once the item's bytes are known. The token ties the two calls
						// together, so they must close in nested order.
						global::ProtoBuf.SubItemToken token2 = ProtoWriter.StartSubItem(item, b);
						Write(item, b);
						ProtoWriter.EndSubItem(token2, b);
					}
				}
			}
		}

		private static BlockListItemsResponse Read(BlockListItemsResponse a, ProtoReader b)
		{
			int field;
			while ((field = b.ReadFieldHeader()) > 0) {
				if (field != 1) {
					if (a == null) {
						a = Activator.CreateInstance<BlockListItemsResponse>();
						ProtoReader.NoteObject(a, b);
					}
					b.SkipField();
				} else {
					if (a == null) {
						a = Activator.CreateInstance<BlockListItemsResponse>();
						ProtoReader.NoteObject(a, b);
					}
					// The original reference is kept in list so the code can later tell whether a
					// new List had to be created.
					List<global::TorneVik.Common.BlockListItem> items = a.Items;
					List<global::TorneVik.Common.BlockListItem> list = items;
					if (items == null) {
						items = new List<global::TorneVik.Common.BlockListItem>();
					}
					// The field number is captured so the do/while consumes consecutive field-1
					// entries in one pass. TryReadFieldHeader advances only when the next header
					// carries this number; any other header is left for the outer loop.
					int num = b.FieldNumber;
					do {
						List<global::TorneVik.Common.BlockListItem> list2 = items;
						global::ProtoBuf.SubItemToken token = ProtoReader.StartSubItem(b);
						// Each element is read with a null target, so every entry becomes a new
						// BlockListItem. For example, three adjacent field-1 records produce three
						// Add calls in one pass. A later non-adjacent field 1 re-enters this
						// branch and appends to the same list.
						global::TorneVik.Common.BlockListItem obj = Read((global::TorneVik.Common.BlockListItem)null, b);
						ProtoReader.EndSubItem(token, b);
						list2.Add(obj);
					} while (b.TryReadFieldHeader(num));
					// If items is still the property's own list, elements were appended in place
					// and nothing needs assigning. Only a list created here, because Items was
					// null, is stored back through the setter.
					list = (((object)list == (object)items) ? null : items);
					if (list != null) {
						a.Items = list;
					}
				}
			}
			if (a == null) {
				a = Activator.CreateInstance<BlockListItemsResponse>();
				ProtoReader.NoteObject(a, b);
			}
			return a;
		}

		/// <summary>
		/// Writes the envelope. Error goes out as field 1 when present, IsSuccess always as a field
		/// 2 varint (so false is written too), Trace as field 3 when non-null, and the payload as
		/// field 101.
		/// </summary>
		private static void Write(global::TorneVik.Common.Response<BlockListItemsResponse> a, ProtoWriter b)
		{
			if (a.GetType() != typeof(global::TorneVik.Common.Response<BlockListItemsResponse>)) {
				ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.Response<BlockListItemsResponse>), a.GetType());
			}
			global::TorneVik.Common.Error error = a.Error;
			checked {
				if (error != null) {
					ProtoWriter.WriteFieldHeader(1, WireType.String, b);
					global::ProtoBuf.SubItemToken token2 = ProtoWriter.StartSubItem(error, b);
					Write(error, b);
					ProtoWriter.EndSubItem(token2, b);
				}
				bool isSuccess = a.IsSuccess;
				ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
				ProtoWriter.WriteBoolean(isSuccess, b);
				string trace = a.Trace;
				if (trace != null) {
					ProtoWriter.WriteFieldHeader(3, WireType.String, b);
					ProtoWriter.WriteString(trace, b);
				}
				BlockListItemsResponse data = a.Data;
				if (data != null) {
					ProtoWriter.WriteFieldHeader(101, WireType.String, b);
					global::ProtoBuf.SubItemToken token = ProtoWriter.StartSubItem(data, b);
					// Delegates to the list writer above, which emits the items inside this
					// field's length prefix.
					Write(data, b);
					ProtoWriter.EndSubItem(token, b);
				}
			}
		}

		/// <summary>
		/// Uses the same envelope layout as the BlockListItem reader, but with the item-list
		/// payload at field 101.
		/// </summary>
		private static Response<BlockListItemsResponse> Read(Response<BlockListItemsResponse> a, ProtoReader b)
		{
			int field;
			while ((field = b.ReadFieldHeader()) > 0) {
				if (field == 1) {
					if (a == null) {
						a = Activator.CreateInstance<Response<BlockListItemsResponse>>();
						ProtoReader.NoteObject(a, b);
					}
					global::TorneVik.Common.Error existing = a.Error;
					global::ProtoBuf.SubItemToken token = ProtoReader.StartSubItem(b);
					global::TorneVik.Common.Error error = Read(existing, b);
					ProtoReader.EndSubItem(token, b);
					if (error != null) {
						a.Error = error;
					}
				} else if (field == 2) {
					if (a == null) {
						a = Activator.CreateInstance<Response<BlockListItemsResponse>>();
						ProtoReader.NoteObject(a, b);
					}
					// If field 2 appears more than once, the last value read wins.
					a.IsSuccess = b.ReadBoolean();
				} else if (field == 3) {
					if (a == null) {
						a = Activator.CreateInstance<Response<BlockListItemsResponse>>();
						ProtoReader.NoteObject(a, b);
					}
					string trace = b.ReadString();
					if (trace != null) {
						a.Trace = trace;
					}
				} else if (field == 101) {
					if (a == null) {
						a = Activator.CreateInstance<Response<BlockListItemsResponse>>();
						ProtoReader.NoteObject(a, b);
					}
					// The existing Data is the merge target, so the list reader appends to its
					// Items. A second field 101 therefore concatenates item lists instead of
					// replacing the first.
					BlockListItemsResponse existingData = a.Data;
					global::ProtoBuf.SubItemToken token = ProtoReader.StartSubItem(b);
					BlockListItemsResponse data = Read(existingData, b);
					ProtoReader.EndSubItem(token, b);
					if (data != null) {
						a.Data = data;
					}
				} else {
					if (a == null) {
						a = Activator.CreateInstance<Response<BlockListItemsResponse>>();
						ProtoReader.NoteObject(a, b);
					}
					b.SkipField();
				}
			}
			if (a == null) {
				a = Activator.CreateInstance<Response<BlockListItemsResponse>>();
				ProtoReader.NoteObject(a, b);
			}
			return a;
		}

		/// <summary>
		/// BuddyId goes out as field 1 only when it has a value, and BuddyName as field 2 only when
		/// non-null; either, both or neither may appear.
		/// </summary>
		private static void Write(BlockListRequest a, ProtoWriter b)
		{
			if (a.GetType() != typeof(BlockListRequest)) {
				ThrowUnexpectedSubtype(typeof(BlockListRequest), a.GetType());
			}
			int? buddyId = a.BuddyId;
			checked {
				if (buddyId.HasValue) {
					int valueOrDefault = buddyId.GetValueOrDefault();
					ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
					// Int32 is written as a plain varint, so a negative id sign-extends to ten
					// bytes, while small positive ids take one or two.
					ProtoWriter.WriteInt32(valueOrDefault, b);
				}
				string buddyName = a.BuddyName;
				if (buddyName != null) {
					ProtoWriter.WriteFieldHeader(2, WireType.String, b);
					ProtoWriter.WriteString(buddyName, b);
				}
			}
		}

		private static BlockListRequest Read(BlockListRequest a, ProtoReader b)
		{
			int field;
			while ((field = b.ReadFieldHeader()) > 0) {
				if (field == 1) {
					if (a == null) {
						a = Activator.CreateInstance<BlockListRequest>();
						ProtoReader.NoteObject(a, b);
					}
					// Any field 1 read produces a BuddyId with a value, so a written 0 reads back
					// as 0. When the field is absent, BuddyId is left as the instance already had
					// it.
					a.BuddyId = new int?(b.ReadInt32());
				} else if (field == 2) {
					if (a == null) {
						a = Activator.CreateInstance<BlockListRequest>();
						ProtoReader.NoteObject(a, b);
					}
					string buddyName = b.ReadString();
					if (buddyName != null) {
						a.BuddyName = buddyName;
					}
				} else {
					if (a == null) {
						a = Activator.CreateInstance<BlockListRequest>();
						ProtoReader.NoteObject(a, b);
					}
					b.SkipField();
				}
			}
			if (a == null) {
				a = Activator.CreateInstance<BlockListRequest>();
				ProtoReader.NoteObject(a, b);
			}
			return a;
		}

		/// <summary>
		/// Id, LastPlayed, LastPlayedTogether, PlayerType and Level are always written. The four
		/// strings and the two nested objects are written only when non-null.
		/// </summary>
		private static void Write(BuddyListItem a, ProtoWriter b)
		{
			if (a.GetType() != typeof(BuddyListItem)) {
				ThrowUnexpectedSubtype(typeof(BuddyListItem), a.GetType());
			}
			int id = a.Id;
			checked {
				ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
				ProtoWriter.WriteInt32(id, b);
				string name = a.Name;
				if (name != null) {
					ProtoWriter.WriteFieldHeader(2, WireType.String, b);
					ProtoWriter.WriteString(name, b);
				}
				string displayName = a.DisplayName;
				if (displayName != null) {
					ProtoWriter.WriteFieldHeader(3, WireType.String, b);
					ProtoWriter.WriteString(displayName, b);
				}
				string pictureUrlSmall = a.PictureUrlSmall;
				if (pictureUrlSmall != null) {
					ProtoWriter.WriteFieldHeader(4, WireType.String, b);
					ProtoWriter.WriteString(pictureUrlSmall, b);
				}
				string pictureUrlMedium = a.PictureUrlMedium;
				if (pictureUrlMedium != null) {
					ProtoWriter.WriteFieldHeader(5, WireType.String, b);
					ProtoWriter.WriteString(pictureUrlMedium, b);
				}
				string pictureUrlLarge = a.PictureUrlLarge;
				if (pictureUrlLarge != null) {
					ProtoWriter.WriteFieldHeader(6, WireType.String, b);
					ProtoWriter.WriteString(pictureUrlLarge, b);
				}
				DateTime lastPlayed = a.LastPlayed;
				ProtoWriter.WriteFieldHeader(7, WireType.String, b);
				// The header uses the length-delimited type because BclHelpers encodes a DateTime
				// as its own small nested message.
				BclHelpers.WriteDateTime(lastPlayed, b);
				DateTime lastPlayedTogether = a.LastPlayedTogether;
				ProtoWriter.WriteFieldHeader(8, WireType.String, b);
				BclHelpers.WriteDateTime(lastPlayedTogether, b);
				global::TorneVik.Common.PlayerType playerType = a.PlayerType;
				ProtoWriter.WriteFieldHeader(9, WireType.Variant, b);
				// The enum is cast to int and written as a varint.
				ProtoWriter.WriteInt32((int)playerType, b);
				int level = a.Level;
				ProtoWriter.WriteFieldHeader(10, WireType.Variant, b);
				ProtoWriter.WriteInt32(level, b);
				global::TorneVik.Common.EquippedVanityItems equippedVanityItems = a.EquippedVanityItems;
				if (equippedVanityItems != null) {
					ProtoWriter.WriteFieldHeader(11, WireType.String, b);
					global::ProtoBuf.SubItemToken token2 = ProtoWriter.StartSubItem(equippedVanityItems, b);
					Write(equippedVanityItems, b);
					ProtoWriter.EndSubItem(token2, b);
				}
				global::TorneVik.Common.Presence.PresenceDto presence = a.Presence;
				if (presence != null) {
					ProtoWriter.WriteFieldHeader(12, WireType.String, b);
					global::ProtoBuf.SubItemToken token = ProtoWriter.StartSubItem(presence, b);
					Write(presence, b);
					ProtoWriter.EndSubItem(token, b);
				}
			}
		}

		private static BuddyListItem Read(BuddyListItem a, ProtoReader b)
		{
			int field;
			while ((field = b.ReadFieldHeader()) > 0) {
				if (field == 1) {
					if (a == null) {
						a = Activator.CreateInstance<BuddyListItem>();
						ProtoReader.NoteObject(a, b);
					}
					// Like every scalar field in this reader, a repeated field 1 overwrites Id,
					// and the last value wins.
					a.Id = b.ReadInt32();
				} else if (field == 2) {
					if (a == null) {
						a = Activator.CreateInstance<BuddyListItem>();
						ProtoReader.NoteObject(a, b);
					}
					string name = b.ReadString();
					if (name != null) {
						a.Name = name;
					}
				} else if (field == 3) {
					if (a == null) {
						a = Activator.CreateInstance<BuddyListItem>();
						ProtoReader.NoteObject(a, b);
					}
					string displayName = b.ReadString();
					if (displayName != null) {
						a.DisplayName = displayName;
					}
				} else if (field == 4) {
					if (a == null) {
						a = Activator.CreateInstance<BuddyListItem>();
						ProtoReader.NoteObject(a, b);
					}
					string pictureUrlSmall = b.ReadString();
					if (pictureUrlSmall != null) {
						a.PictureUrlSmall = pictureUrlSmall;
					}
				} else if (field == 5) {
					if (a == null) {
						a = Activator.CreateInstance<BuddyListItem>();
						ProtoReader.NoteObject(a, b);
					}
					string pictureUrlMedium = b.ReadString();
					if (pictureUrlMedium != null) {
						a.PictureUrlMedium = pictureUrlMedium;
					}
				} else if (field == 6) {
					if (a == null) {
						a = Activator.CreateInstance<BuddyListItem>();
						ProtoReader.NoteObject(a, b);
					}
					string pictureUrlLarge = b.ReadString();
					if (pictureUrlLarge != null) {
						a.PictureUrlLarge = pictureUrlLarge;
					}
				} else if (field == 7) {
					if (a == null) {
						a = Activator.CreateInstance<BuddyListItem>();
						ProtoReader.NoteObject(a, b);
					}
					// ReadDateTime consumes the nested message written by WriteDateTime, including
					// its length prefix.
					a.LastPlayed = BclHelpers.ReadDateTime(b);
				} else if (field == 8) {
					if (a == null) {
						a = Activator.CreateInstance<BuddyListItem>();
						ProtoReader.NoteObject(a, b);
					}
					a.LastPlayedTogether = BclHelpers.ReadDateTime(b);
				} else if (field == 9) {
					if (a == null) {
						a = Activator.CreateInstance<BuddyListItem>();
						ProtoReader.NoteObject(a, b);
					}
					// The value is narrowed through a checked sbyte cast, so anything outside
					// -128..127 throws OverflowException instead of wrapping. For example, 5
					// becomes PlayerType 5, while 200 throws.
					a.PlayerType = (PlayerType)checked((sbyte)b.ReadInt32());
				} else if (field == 10) {
					if (a == null) {
						a = Activator.CreateInstance<BuddyListItem>();
						ProtoReader.NoteObject(a, b);
					}
					a.Level = b.ReadInt32();
				} else if (field == 11) {
					if (a == null) {
						a = Activator.CreateInstance<BuddyListItem>();
						ProtoReader.NoteObject(a, b);
					}
					global::TorneVik.Common.EquippedVanityItems equippedVanityItems = a.EquippedVanityItems;
					global::ProtoBuf.SubItemToken token = ProtoReader.StartSubItem(b);
					// The current EquippedVanityItems is passed as the merge target, so repeated
					// field 11 entries update one object.
					global::TorneVik.Common.EquippedVanityItems equippedVanityItems2 = Read(equippedVanityItems, b);
					ProtoReader.EndSubItem(token, b);
					if (equippedVanityItems2 != null) {
						a.EquippedVanityItems = equippedVanityItems2;
					}
				} else if (field == 12) {
					if (a == null) {
						a = Activator.CreateInstance<BuddyListItem>();
						ProtoReader.NoteObject(a, b);
					}
					global::TorneVik.Common.Presence.PresenceDto presence = a.Presence;
					global::ProtoBuf.SubItemToken token2 = ProtoReader.StartSubItem(b);
					// PresenceDto follows the same merge pattern as field 11.
					global::TorneVik.Common.Presence.PresenceDto presenceDto = Read(presence, b);
					ProtoReader.EndSubItem(token2, b);
					if (presenceDto != null) {
						a.Presence = presenceDto;
					}
				} else {
					if (a == null) {
						a = Activator.CreateInstance<BuddyListItem>();
						ProtoReader.NoteObject(a, b);
					}
					b.SkipField();
				}
			}
			if (a == null) {
				a = Activator.CreateInstance<BuddyListItem>();
				ProtoReader.NoteObject(a, b);
			}
			return a;
		}

		/// <summary>
		/// Uses the same repeated field 1 layout as the block-list writer, with one
		/// length-delimited record per BuddyListItem and nothing written for a null or empty list.
		/// </summary>
		private static void Write(BuddyListItemsResponse a, ProtoWriter b)
		{
			if (a.GetType() != typeof(BuddyListItemsResponse)) {
				ThrowUnexpectedSubtype(typeof(BuddyListItemsResponse), a.GetType());
			}
			List<global::TorneVik.Common.BuddyListItem> items = a.Items;
			checked {
				if (items != null) {
					foreach (global::TorneVik.Common.BuddyListItem item in items) {
						ProtoWriter.WriteFieldHeader(1, WireType.String, b);
						global::ProtoBuf.SubItemToken token2 = ProtoWriter.StartSubItem(item, b);
						Write(item, b);
						ProtoWriter.EndSubItem(token2, b);
					}
				}
			}
		}

		/// <summary>
		/// Unknown fields are skipped through continue, which otherwise behaves exactly like the
		/// if/else in the BlockListItemsResponse reader.
		/// </summary>
		private static BuddyListItemsResponse Read(BuddyListItemsResponse a, ProtoReader b)
		{
			int field;
			while ((field = b.ReadFieldHeader()) > 0) {
				if (field != 1) {
					if (a == null) {
						a = Activator.CreateInstance<BuddyListItemsResponse>();
						ProtoReader.NoteObject(a, b);
					}
					b.SkipField();
					continue;
				}
				if (a == null) {
					a = Activator.CreateInstance<BuddyListItemsResponse>();
					ProtoReader.NoteObject(a, b);
				}
				List<global::TorneVik.Common.BuddyListItem> items = a.Items;
				List<global::TorneVik.Common.BuddyListItem> list = items;
				if (items == null) {
					items = new List<global::TorneVik.Common.BuddyListItem>();
				}
				// Adjacent field-1 records are drained in one pass of the do/while; a different
				// header ends the pass and returns control to the outer loop.
				int num = b.FieldNumber;
				do {
					List<global::TorneVik.Common.BuddyListItem> list2 = items;
					global::ProtoBuf.SubItemToken token = ProtoReader.StartSubItem(b);
					// A null target gives every entry a fresh BuddyListItem, which is then
					// appended in stream order.
					global::TorneVik.Common.BuddyListItem obj = Read((global::TorneVik.Common.BuddyListItem)null, b);
					ProtoReader.EndSubItem(token, b);
					list2.Add(obj);
				} while (b.TryReadFieldHeader(num));
				// Only a newly created list is assigned; one that already existed has received its
				// items in place.
				list = (((object)list == (object)items) ? null : items);
				if (list != null) {
					a.Items = list;
				}
			}
			if (a == null) {
				a = Activator.CreateInstance<BuddyListItemsResponse>();
				ProtoReader.NoteObject(a, b);
			}
			return a;
		}

		/// <summary>
		/// Uses the same envelope layout as the block-list response writer: an optional Error at 1,
		/// IsSuccess always at 2, an optional Trace at 3 and the buddy-list payload at 101.
		/// </summary>
		private static void Write(global::TorneVik.Common.Response<BuddyListItemsResponse> a, ProtoWriter b)
		{
			if (a.GetType() != typeof(global::TorneVik.Common.Response<BuddyListItemsResponse>)) {
				ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.Response<BuddyListItemsResponse>), a.GetType());
			}
			global::TorneVik.Common.Error error = a.Error;
			checked {
				if (error != null) {
					ProtoWriter.WriteFieldHeader(1, WireType.String, b);
					global::ProtoBuf.SubItemToken token2 = ProtoWriter.StartSubItem(error, b);
					Write(error, b);
					ProtoWriter.EndSubItem(token2, b);
				}
				bool isSuccess = a.IsSuccess;
				ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
				// Being a value type, IsSuccess needs no null check and is always present on the
				// wire.
				ProtoWriter.WriteBoolean(isSuccess, b);
				string trace = a.Trace;
				if (trace != null) {
					ProtoWriter.WriteFieldHeader(3, WireType.String, b);
					ProtoWriter.WriteString(trace, b);
				}
				BuddyListItemsResponse data = a.Data;
				if (data != null) {
					ProtoWriter.WriteFieldHeader(101, WireType.String, b);
					global::ProtoBuf.SubItemToken token = ProtoWriter.StartSubItem(data, b);
					// The nested payload is written by the BuddyListItemsResponse writer, which
					// descends into each BuddyListItem in turn.
					Write(data, b);
					ProtoWriter.EndSubItem(token, b);
				}
			}
		}
	}
}
