/*
 * Reads and writes protobuf wire format through protobuf-net's ProtoWriter and ProtoReader for a
 * response envelope, an HTTP status code, a leaderboard entry and the KeyValuePair types that
 * dictionaries are sent as, each pair being a two-field message. Writers put a field header before
 * each value, leave out null references, and frame nested messages between StartSubItem and
 * EndSubItem. Readers loop on ReadFieldHeader until it returns 0, and skip fields they do not
 * know. The object-typed helpers at the end unbox their argument and call the typed Read, so each
 * Write must match its Read in field numbers and wire types.
 */
using System.Collections.Generic;
using System.Net;
using ProtoBuf;
using ProtoBuf.Meta;
using TorneVik.Common;
namespace Pantheon.Client
{
	public sealed partial class Serializers : TypeModel
	{
		/// <summary>
		/// Key 484: the response envelope around a Pantheon commodity manifest. Error, IsSuccess and
		/// Trace take fields 1 to 3 and the manifest field 101, as in every Response&lt;T&gt;.
		/// </summary>
		private static void Write(TorneVik.Common.Response<TorneVik.Common.CommodityManifestResponse<Pantheon.Common.Modules.Economy.PantheonCommodityDto>> value, ProtoWriter writer)
		{
			// Only the exact envelope type is written. A derived instance makes
			// ThrowUnexpectedSubtype throw, so members that a subclass adds are never dropped
			// without notice.
			if (value.GetType() != typeof(TorneVik.Common.Response<TorneVik.Common.CommodityManifestResponse<Pantheon.Common.Modules.Economy.PantheonCommodityDto>>))
				TypeModel.ThrowUnexpectedSubtype(typeof(TorneVik.Common.Response<TorneVik.Common.CommodityManifestResponse<Pantheon.Common.Modules.Economy.PantheonCommodityDto>>), value.GetType());
			// A null Error writes no field 1 at all, and the reader then leaves Error as it was,
			// which is null on an object the reader made itself.
			if (value.Error != null)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
				// Field 1 is length-delimited: the token from StartSubItem marks where the nested
				// Error begins, and EndSubItem closes it with its length once the Error's own
				// Write has run.
				SubItemToken token = ProtoWriter.StartSubItem(value.Error, writer);
				Write(value.Error, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
			// IsSuccess goes out even when false, as tag byte 0x10 and then a varint 0 or 1, so a
			// reader always sees it set.
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteBoolean(value.IsSuccess, writer);
			// A null Trace is left out. An empty Trace is written as a tag and a zero length, and
			// reads back empty.
			if (value.Trace != null)
			{
				ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
				ProtoWriter.WriteString(value.Trace, writer);
			}
			// Field 101 sits well above the envelope's fields 1 to 3. Its header is (101 << 3) | 2
			// = 810, which takes the two varint bytes AA 06.
			if (value.Data != null)
			{
				ProtoWriter.WriteFieldHeader(101, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(value.Data, writer);
				// Overload resolution on the static type picks the manifest's writer.
				Write(value.Data, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		private static TorneVik.Common.Response<TorneVik.Common.CommodityManifestResponse<Pantheon.Common.Modules.Economy.PantheonCommodityDto>> Read(TorneVik.Common.Response<TorneVik.Common.CommodityManifestResponse<Pantheon.Common.Modules.Economy.PantheonCommodityDto>> value, ProtoReader reader)
		{
			int field;
			// ReadFieldHeader returns 0 at the end of the message, or at the end of the sub-item
			// now open, and that ends the loop.
			while ((field = reader.ReadFieldHeader()) > 0)
			{
				// A null value is created at the first field and registered through NoteObject for
				// protobuf-net's reference tracking. An object passed in is filled in place
				// instead.
				if (value == null)
					ProtoReader.NoteObject(value = new TorneVik.Common.Response<TorneVik.Common.CommodityManifestResponse<Pantheon.Common.Modules.Economy.PantheonCommodityDto>>(), reader);
				switch (field)
				{
					case 1:
					{
						// The nested Error is read against the current Error. The token confines
						// that read to the sub-item's length, so the outer loop resumes right
						// after it.
						SubItemToken token = ProtoReader.StartSubItem(reader);
						TorneVik.Common.Error error = Read(value.Error, reader);
						ProtoReader.EndSubItem(token, reader);
						// A null result keeps whatever Error was already there.
						if (error != null)
							value.Error = error;
						break;
					}
					case 2:
						// Each field 2 overwrites the last, so if a stream repeats it, the last
						// one wins.
						value.IsSuccess = reader.ReadBoolean();
						break;
					case 3:
						value.Trace = reader.ReadString();
						break;
					case 101:
					{
						SubItemToken token = ProtoReader.StartSubItem(reader);
						// The payload is read against value.Data, so a second field 101 in the
						// stream is handed the Data that the first one produced.
						TorneVik.Common.CommodityManifestResponse<Pantheon.Common.Modules.Economy.PantheonCommodityDto> data = Read(value.Data, reader);
						ProtoReader.EndSubItem(token, reader);
						if (data != null)
							value.Data = data;
						break;
					}
					default:
						// Field numbers not handled here are skipped by their wire type, so extra
						// fields do not fail the read.
						reader.SkipField();
						break;
				}
			}
			// With no fields, the loop body never ran. The object is made here instead, so an
			// empty message gives an empty envelope and never null.
			if (value == null)
				ProtoReader.NoteObject(value = new TorneVik.Common.Response<TorneVik.Common.CommodityManifestResponse<Pantheon.Common.Modules.Economy.PantheonCommodityDto>>(), reader);
			return value;
		}
		/// <summary>
		/// Key 485: an HTTP status code on its own, written as field 1 with its number, as 006 sets
		/// HttpStatusCode to pass its numbers through.
		/// </summary>
		private static void Write(HttpStatusCode value, ProtoWriter writer)
		{
			// The code goes out as its int: NotFound, which is 404, is the tag 08 followed by the
			// varint 94 03.
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt32((int)value, writer);
		}
		private static HttpStatusCode Read(HttpStatusCode value, ProtoReader reader)
		{
			// The int is cast back without a check. A number that names no member, such as 299,
			// still yields (HttpStatusCode)299.
			return (HttpStatusCode)reader.ReadInt32();
		}
		/// <summary>
		/// Key 502: one leaderboard entry, with the fields 1 to 6 that LeaderboardEntry declares.
		/// </summary>
		private static void Write(LeaderboardEntry<UserInfo> value, ProtoWriter writer)
		{
			// As with the envelope, a subclass instance throws rather than being written as its
			// base type.
			if (value.GetType() != typeof(LeaderboardEntry<UserInfo>))
				TypeModel.ThrowUnexpectedSubtype(typeof(LeaderboardEntry<UserInfo>), value.GetType());
			// UserId, Rank and Score are written even when 0. Rank and Score use 64-bit varints,
			// and UserId uses a 32-bit one.
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt32(value.UserId, writer);
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteInt64(value.Rank, writer);
			// DisplayRank is nullable: null writes no field 3 and reads back null. A value such as
			// 12 writes the tag 0x18 and then 0x0C.
			if (value.DisplayRank != null)
			{
				ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
				ProtoWriter.WriteInt64(value.DisplayRank.Value, writer);
			}
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
			ProtoWriter.WriteInt64(value.Score, writer);
			// A null Player leaves out field 5; otherwise UserInfo's writer fills a framed
			// sub-message.
			if (value.Player != null)
			{
				ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(value.Player, writer);
				Write(value.Player, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
			// Data is a plain string field, and a null Data is left out.
			if (value.Data != null)
			{
				ProtoWriter.WriteFieldHeader(6, WireType.String, writer);
				ProtoWriter.WriteString(value.Data, writer);
			}
		}
		private static LeaderboardEntry<UserInfo> Read(LeaderboardEntry<UserInfo> value, ProtoReader reader)
		{
			int field;
			while ((field = reader.ReadFieldHeader()) > 0)
			{
				// The entry is made lazily at the first header and noted with the reader, just as
				// the envelope is.
				if (value == null)
					ProtoReader.NoteObject(value = new LeaderboardEntry<UserInfo>(), reader);
				switch (field)
				{
					case 1:
						value.UserId = reader.ReadInt32();
						break;
					case 2:
						value.Rank = reader.ReadInt64();
						break;
					case 3:
						// The long is assigned to the nullable, so a field 3 that is present with
						// the value 0 gives DisplayRank 0, not null.
						value.DisplayRank = reader.ReadInt64();
						break;
					case 4:
						value.Score = reader.ReadInt64();
						break;
					case 5:
					{
						SubItemToken token = ProtoReader.StartSubItem(reader);
						// UserInfo is read against the current Player, and a null result keeps the
						// old Player.
						UserInfo player = Read(value.Player, reader);
						ProtoReader.EndSubItem(token, reader);
						if (player != null)
							value.Player = player;
						break;
					}
					case 6:
						value.Data = reader.ReadString();
						break;
					default:
						reader.SkipField();
						break;
				}
			}
			// An entry with no fields still comes back as an object, with every member at its
			// default.
			if (value == null)
				ProtoReader.NoteObject(value = new LeaderboardEntry<UserInfo>(), reader);
			return value;
		}
		/// <summary>
		/// Key 486: a dictionary entry as a message of its own, the key as field 1 and the value as field 2.
		/// </summary>
		private static void Write(KeyValuePair<AchievementScope, Dictionary<AchievementType, List<AchievementWithProgress>>> value, ProtoWriter writer)
		{
			// The enum writer writes field 1 itself, as a key takes it.
			Write(value.Key, writer);
			// The dictionary goes out as repeated field 2, one framed sub-message per entry, each
			// written by the AchievementType pair's writer. A null dictionary and an empty one
			// both write no field 2.
			if (value.Value != null)
			{
				foreach (var item in value.Value)
				{
					ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
					SubItemToken token = ProtoWriter.StartSubItem(null, writer);
					Write(item, writer);
					ProtoWriter.EndSubItem(token, writer);
				}
			}
		}
		private static KeyValuePair<AchievementScope, Dictionary<AchievementType, List<AchievementWithProgress>>> Read(KeyValuePair<AchievementScope, Dictionary<AchievementType, List<AchievementWithProgress>>> value, ProtoReader reader)
		{
			// A KeyValuePair cannot be changed, so the key and value are gathered in locals seeded
			// from the pair passed in, and a new pair is built at the end. Callers must use the
			// returned pair.
			AchievementScope key = value.Key;
			Dictionary<AchievementType, List<AchievementWithProgress>> val = value.Value;
			int field;
			while ((field = reader.ReadFieldHeader()) > 0)
			{
				switch (field)
				{
					case 1:
					{
						// The enum's own Read takes over at this field, starting from the seeded
						// key.
						key = Read(key, reader);
						break;
					}
					case 2:
					{
						// The dictionary is made at the first entry, so a stream with no field 2
						// leaves the value null rather than empty.
						if (val == null)
							val = new Dictionary<AchievementType, List<AchievementWithProgress>>();
						SubItemToken token = ProtoReader.StartSubItem(reader);
						// Each entry starts from default, which is the key (AchievementType)0 and
						// a null list, so no two entries share state.
						KeyValuePair<AchievementType, List<AchievementWithProgress>> entry = Read(default(KeyValuePair<AchievementType, List<AchievementWithProgress>>), reader);
						ProtoReader.EndSubItem(token, reader);
						// Add throws ArgumentException when two entries carry the same
						// AchievementType, so a repeated key fails the whole read.
						val.Add(entry.Key, entry.Value);
						break;
					}
					default:
						reader.SkipField();
						break;
				}
			}
			// No NoteObject call is made here: the pair is a struct, and it is only built once the
			// loop ends.
			return new KeyValuePair<AchievementScope, Dictionary<AchievementType, List<AchievementWithProgress>>>(key, val);
		}
		/// <summary>
		/// Key 487: a dictionary entry as a message of its own, the key as field 1 and the value as field 2.
		/// </summary>
		private static void Write(KeyValuePair<int, AchievementProgressDto> value, ProtoWriter writer)
		{
			// The key is written even when it is 0. A negative key takes ten varint bytes, because
			// it is sign-extended to 64 bits, as protobuf does for int32.
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt32(value.Key, writer);
			// A null DTO leaves out field 2, and the reader then returns the value as null through
			// _487.
			if (value.Value != null)
			{
				ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(value.Value, writer);
				Write(value.Value, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		private static KeyValuePair<int, AchievementProgressDto> Read(KeyValuePair<int, AchievementProgressDto> value, ProtoReader reader)
		{
			// Through _487 the seed is default, that is key 0 and a null DTO, and a missing field
			// keeps that seed.
			int key = value.Key;
			AchievementProgressDto val = value.Value;
			int field;
			while ((field = reader.ReadFieldHeader()) > 0)
			{
				switch (field)
				{
					case 1:
					{
						key = reader.ReadInt32();
						break;
					}
					case 2:
					{
						SubItemToken token = ProtoReader.StartSubItem(reader);
						// The current val goes to the DTO's Read, and whatever that returns
						// replaces it, so a second field 2 starts from the first one's result.
						val = Read(val, reader);
						ProtoReader.EndSubItem(token, reader);
						break;
					}
					default:
						reader.SkipField();
						break;
				}
			}
			// The new pair is boxed by _487 on its way back to Deserialize.
			return new KeyValuePair<int, AchievementProgressDto>(key, val);
		}
		/// <summary>
		/// Key 488: a dictionary entry as a message of its own, the key as field 1 and the value as field 2.
		/// </summary>
		private static void Write(KeyValuePair<int, int> value, ProtoWriter writer)
		{
			// Both halves always go out: the pair (3, 7) is the four bytes 08 03 10 07, a tag and
			// a varint for each.
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt32(value.Key, writer);
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteInt32(value.Value, writer);
		}
		private static KeyValuePair<int, int> Read(KeyValuePair<int, int> value, ProtoReader reader)
		{
			// Seeded from default through _488, a stream that holds only field 2 reads back with
			// key 0.
			int key = value.Key;
			int val = value.Value;
			int field;
			while ((field = reader.ReadFieldHeader()) > 0)
			{
				switch (field)
				{
					case 1:
					{
						// A repeated field 1 overwrites the key, and the last one seen stays.
						key = reader.ReadInt32();
						break;
					}
					case 2:
					{
						val = reader.ReadInt32();
						break;
					}
					default:
						reader.SkipField();
						break;
				}
			}
			return new KeyValuePair<int, int>(key, val);
		}
		/// <summary>
		/// Key 489: a dictionary entry as a message of its own, the key as field 1 and the value as field 2.
		/// </summary>
		private static void Write(KeyValuePair<AchievementType, int> value, ProtoWriter writer)
		{
			// The enum writer writes field 1 itself, as a key takes it.
			Write(value.Key, writer);
			// The count always goes out, 0 included, as the tag 0x10 and a varint.
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteInt32(value.Value, writer);
		}
		private static KeyValuePair<AchievementType, int> Read(KeyValuePair<AchievementType, int> value, ProtoReader reader)
		{
			AchievementType key = value.Key;
			int val = value.Value;
			int field;
			while ((field = reader.ReadFieldHeader()) > 0)
			{
				switch (field)
				{
					case 1:
					{
						// The AchievementType key is decoded by that enum's Read, starting from
						// the seeded key.
						key = Read(key, reader);
						break;
					}
					case 2:
					{
						val = reader.ReadInt32();
						break;
					}
					default:
						reader.SkipField();
						break;
				}
			}
			return new KeyValuePair<AchievementType, int>(key, val);
		}
		/// <summary>
		/// Key 490: a dictionary entry as a message of its own, the key as field 1 and the value as field 2.
		/// </summary>
		private static void Write(KeyValuePair<int, System.DateTime> value, ProtoWriter writer)
		{
			// The int key goes first as tag 08 and a varint, even when it is 0.
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt32(value.Key, writer);
			// BclHelpers goes by the String wire type in this header and lays the DateTime out as
			// a small nested message. ReadDateTime expects that same framing.
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			BclHelpers.WriteDateTime(value.Value, writer);
		}
		private static KeyValuePair<int, System.DateTime> Read(KeyValuePair<int, System.DateTime> value, ProtoReader reader)
		{
			int key = value.Key;
			// Through _490 the seed is default(DateTime), which is kept when field 2 is missing.
			System.DateTime val = value.Value;
			int field;
			while ((field = reader.ReadFieldHeader()) > 0)
			{
				switch (field)
				{
					case 1:
					{
						key = reader.ReadInt32();
						break;
					}
					case 2:
					{
						// ReadDateTime reads the nested form that the writer made, and a repeated
						// field 2 replaces the earlier date.
						val = BclHelpers.ReadDateTime(reader);
						break;
					}
					default:
						reader.SkipField();
						break;
				}
			}
			return new KeyValuePair<int, System.DateTime>(key, val);
		}
		/// <summary>
		/// Key 491: a dictionary entry as a message of its own, the key as field 1 and the value as field 2.
		/// </summary>
		private static void Write(KeyValuePair<SsoType, System.DateTime> value, ProtoWriter writer)
		{
			// The enum writer writes field 1 itself, as a key takes it.
			Write(value.Key, writer);
			// The date takes the same nested form as in the int-keyed pair, so both readers share
			// BclHelpers.ReadDateTime.
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			BclHelpers.WriteDateTime(value.Value, writer);
		}
		private static KeyValuePair<SsoType, System.DateTime> Read(KeyValuePair<SsoType, System.DateTime> value, ProtoReader reader)
		{
			SsoType key = value.Key;
			System.DateTime val = value.Value;
			int field;
			while ((field = reader.ReadFieldHeader()) > 0)
			{
				switch (field)
				{
					case 1:
					{
						// SsoType keys go through the enum's Read rather than a raw int.
						key = Read(key, reader);
						break;
					}
					case 2:
					{
						val = BclHelpers.ReadDateTime(reader);
						break;
					}
					default:
						reader.SkipField();
						break;
				}
			}
			return new KeyValuePair<SsoType, System.DateTime>(key, val);
		}
		/// <summary>
		/// Key 492: a dictionary entry as a message of its own, the key as field 1 and the value as field 2.
		/// </summary>
		private static void Write(KeyValuePair<SsoType, string> value, ProtoWriter writer)
		{
			// The enum writer writes field 1 itself, as a key takes it.
			Write(value.Key, writer);
			// A null value is left out and reads back null. An empty string is still written, as
			// 12 00, and reads back empty.
			if (value.Value != null)
			{
				ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
				ProtoWriter.WriteString(value.Value, writer);
			}
		}
		private static KeyValuePair<SsoType, string> Read(KeyValuePair<SsoType, string> value, ProtoReader reader)
		{
			SsoType key = value.Key;
			string val = value.Value;
			int field;
			while ((field = reader.ReadFieldHeader()) > 0)
			{
				switch (field)
				{
					case 1:
					{
						key = Read(key, reader);
						break;
					}
					case 2:
					{
						// A repeated field 2 replaces the string; nothing is appended.
						val = reader.ReadString();
						break;
					}
					default:
						reader.SkipField();
						break;
				}
			}
			return new KeyValuePair<SsoType, string>(key, val);
		}
		/// <summary>
		/// Key 493: a dictionary entry as a message of its own, the key as field 1 and the value as field 2.
		/// </summary>
		private static void Write(KeyValuePair<string, string> value, ProtoWriter writer)
		{
			// A null key writes no field 1. The pair ("a", "b") is 0A 01 61 12 01 62: each string
			// is a tag, a length and its UTF-8 bytes.
			if (value.Key != null)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
				ProtoWriter.WriteString(value.Key, writer);
			}
			if (value.Value != null)
			{
				ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
				ProtoWriter.WriteString(value.Value, writer);
			}
		}
		private static KeyValuePair<string, string> Read(KeyValuePair<string, string> value, ProtoReader reader)
		{
			// Through _493 both halves start null and stay null unless their field arrives.
			string key = value.Key;
			string val = value.Value;
			int field;
			while ((field = reader.ReadFieldHeader()) > 0)
			{
				switch (field)
				{
					case 1:
					{
						// The string is read as UTF-8 over the length that the field gives.
						key = reader.ReadString();
						break;
					}
					case 2:
					{
						val = reader.ReadString();
						break;
					}
					default:
						reader.SkipField();
						break;
				}
			}
			return new KeyValuePair<string, string>(key, val);
		}
		/// <summary>
		/// Key 494: a dictionary entry as a message of its own, the key as field 1 and the value as field 2.
		/// </summary>
		private static void Write(KeyValuePair<string, CommodityDto> value, ProtoWriter writer)
		{
			// A null key is left out here, as in the string pair, and reads back null.
			if (value.Key != null)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
				ProtoWriter.WriteString(value.Key, writer);
			}
			if (value.Value != null)
			{
				// The CommodityDto is framed by its token, so the reader knows where it ends.
				ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(value.Value, writer);
				Write(value.Value, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		private static KeyValuePair<string, CommodityDto> Read(KeyValuePair<string, CommodityDto> value, ProtoReader reader)
		{
			string key = value.Key;
			CommodityDto val = value.Value;
			int field;
			while ((field = reader.ReadFieldHeader()) > 0)
			{
				switch (field)
				{
					case 1:
					{
						key = reader.ReadString();
						break;
					}
					case 2:
					{
						// The sub-item token bounds the CommodityDto's read to its own bytes, and
						// then the loop resumes.
						SubItemToken token = ProtoReader.StartSubItem(reader);
						val = Read(val, reader);
						ProtoReader.EndSubItem(token, reader);
						break;
					}
					default:
						reader.SkipField();
						break;
				}
			}
			return new KeyValuePair<string, CommodityDto>(key, val);
		}
		/// <summary>
		/// Key 495: a dictionary entry as a message of its own, the key as field 1 and the value as field 2.
		/// </summary>
		private static void Write(KeyValuePair<string, List<string>> value, ProtoWriter writer)
		{
			if (value.Key != null)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
				ProtoWriter.WriteString(value.Key, writer);
			}
			// The list goes out as repeated field 2, one string per item, not as one packed field.
			if (value.Value != null)
			{
				foreach (var item in value.Value)
				{
					// Null items are skipped: ["x", null, "y"] goes out as two strings and reads
					// back as ["x", "y"].
					if (item != null)
					{
						ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
						ProtoWriter.WriteString(item, writer);
					}
				}
			}
		}
		private static KeyValuePair<string, List<string>> Read(KeyValuePair<string, List<string>> value, ProtoReader reader)
		{
			string key = value.Key;
			List<string> val = value.Value;
			int field;
			while ((field = reader.ReadFieldHeader()) > 0)
			{
				switch (field)
				{
					case 1:
					{
						key = reader.ReadString();
						break;
					}
					case 2:
					{
						// The list is made at the first item and each field 2 appends to it, so
						// wire order is list order. An empty list writes nothing and reads back
						// null.
						if (val == null)
							val = new List<string>();
						string entry = default(string);
						entry = reader.ReadString();
						val.Add(entry);
						break;
					}
					default:
						reader.SkipField();
						break;
				}
			}
			return new KeyValuePair<string, List<string>>(key, val);
		}
		/// <summary>
		/// Key 496: a dictionary entry as a message of its own, the key as field 1 and the value as field 2.
		/// </summary>
		private static void Write(KeyValuePair<string, UserInventoryLineItemDto> value, ProtoWriter writer)
		{
			if (value.Key != null)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
				ProtoWriter.WriteString(value.Key, writer);
			}
			if (value.Value != null)
			{
				// The line item is a framed nested message, written by its own overload.
				ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(value.Value, writer);
				Write(value.Value, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		private static KeyValuePair<string, UserInventoryLineItemDto> Read(KeyValuePair<string, UserInventoryLineItemDto> value, ProtoReader reader)
		{
			string key = value.Key;
			UserInventoryLineItemDto val = value.Value;
			int field;
			while ((field = reader.ReadFieldHeader()) > 0)
			{
				switch (field)
				{
					case 1:
					{
						key = reader.ReadString();
						break;
					}
					case 2:
					{
						SubItemToken token = ProtoReader.StartSubItem(reader);
						// A second field 2 is handed the line item that the first one produced.
						val = Read(val, reader);
						ProtoReader.EndSubItem(token, reader);
						break;
					}
					default:
						reader.SkipField();
						break;
				}
			}
			return new KeyValuePair<string, UserInventoryLineItemDto>(key, val);
		}
		/// <summary>
		/// Key 497: a dictionary entry as a message of its own, the key as field 1 and the value as field 2.
		/// </summary>
		private static void Write(KeyValuePair<string, int> value, ProtoWriter writer)
		{
			// The pair ("a", 5) is 0A 01 61 10 05: the key with its length, then the int as a tag
			// and a varint.
			if (value.Key != null)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
				ProtoWriter.WriteString(value.Key, writer);
			}
			// The int always goes out, so a value of 0 and a missing field both read back as 0.
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteInt32(value.Value, writer);
		}
		private static KeyValuePair<string, int> Read(KeyValuePair<string, int> value, ProtoReader reader)
		{
			string key = value.Key;
			int val = value.Value;
			int field;
			while ((field = reader.ReadFieldHeader()) > 0)
			{
				switch (field)
				{
					case 1:
					{
						key = reader.ReadString();
						break;
					}
					case 2:
					{
						// A negative int read here arrives as a ten-byte varint, since the writer
						// sign-extends it.
						val = reader.ReadInt32();
						break;
					}
					default:
						reader.SkipField();
						break;
				}
			}
			return new KeyValuePair<string, int>(key, val);
		}
		/// <summary>
		/// Key 498: a dictionary entry as a message of its own, the key as field 1 and the value as field 2.
		/// </summary>
		private static void Write(KeyValuePair<string, StoreFrontMappingDto> value, ProtoWriter writer)
		{
			if (value.Key != null)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
				ProtoWriter.WriteString(value.Key, writer);
			}
			// A null mapping is left out, and it reads back null through _498.
			if (value.Value != null)
			{
				ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(value.Value, writer);
				Write(value.Value, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		private static KeyValuePair<string, StoreFrontMappingDto> Read(KeyValuePair<string, StoreFrontMappingDto> value, ProtoReader reader)
		{
			string key = value.Key;
			StoreFrontMappingDto val = value.Value;
			int field;
			while ((field = reader.ReadFieldHeader()) > 0)
			{
				switch (field)
				{
					case 1:
					{
						key = reader.ReadString();
						break;
					}
					case 2:
					{
						SubItemToken token = ProtoReader.StartSubItem(reader);
						// The mapping's Read gets the seeded val, which through _498 is null.
						val = Read(val, reader);
						ProtoReader.EndSubItem(token, reader);
						break;
					}
					default:
						reader.SkipField();
						break;
				}
			}
			return new KeyValuePair<string, StoreFrontMappingDto>(key, val);
		}
		/// <summary>
		/// Key 499: a dictionary entry as a message of its own, the key as field 1 and the value as field 2.
		/// </summary>
		private static void Write(KeyValuePair<string, InventoryAdjustmentDto> value, ProtoWriter writer)
		{
			if (value.Key != null)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
				ProtoWriter.WriteString(value.Key, writer);
			}
			// The adjustment goes out framed, and only when it is present.
			if (value.Value != null)
			{
				ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(value.Value, writer);
				Write(value.Value, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		private static KeyValuePair<string, InventoryAdjustmentDto> Read(KeyValuePair<string, InventoryAdjustmentDto> value, ProtoReader reader)
		{
			string key = value.Key;
			InventoryAdjustmentDto val = value.Value;
			int field;
			while ((field = reader.ReadFieldHeader()) > 0)
			{
				switch (field)
				{
					case 1:
					{
						key = reader.ReadString();
						break;
					}
					case 2:
					{
						SubItemToken token = ProtoReader.StartSubItem(reader);
						// Whatever the adjustment's Read returns, null included, becomes the
						// value.
						val = Read(val, reader);
						ProtoReader.EndSubItem(token, reader);
						break;
					}
					default:
						reader.SkipField();
						break;
				}
			}
			return new KeyValuePair<string, InventoryAdjustmentDto>(key, val);
		}
		/// <summary>
		/// Key 500: a dictionary entry as a message of its own, the key as field 1 and the value as field 2.
		/// </summary>
		private static void Write(KeyValuePair<string, SubscriptionPurchaseDetails> value, ProtoWriter writer)
		{
			if (value.Key != null)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
				ProtoWriter.WriteString(value.Key, writer);
			}
			// The purchase details are framed like every class value in these pairs.
			if (value.Value != null)
			{
				ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(value.Value, writer);
				Write(value.Value, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		private static KeyValuePair<string, SubscriptionPurchaseDetails> Read(KeyValuePair<string, SubscriptionPurchaseDetails> value, ProtoReader reader)
		{
			string key = value.Key;
			SubscriptionPurchaseDetails val = value.Value;
			int field;
			while ((field = reader.ReadFieldHeader()) > 0)
			{
				switch (field)
				{
					case 1:
					{
						key = reader.ReadString();
						break;
					}
					case 2:
					{
						SubItemToken token = ProtoReader.StartSubItem(reader);
						// A second field 2 is passed the details that the first one returned.
						val = Read(val, reader);
						ProtoReader.EndSubItem(token, reader);
						break;
					}
					default:
						reader.SkipField();
						break;
				}
			}
			return new KeyValuePair<string, SubscriptionPurchaseDetails>(key, val);
		}
		/// <summary>
		/// Key 501: a dictionary entry as a message of its own, the key as field 1 and the value as field 2.
		/// </summary>
		private static void Write(KeyValuePair<int, List<CommodityInfoDto>> value, ProtoWriter writer)
		{
			// The int key always goes out, 0 included, before any item.
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt32(value.Key, writer);
			if (value.Value != null)
			{
				foreach (var item in value.Value)
				{
					// Null items are skipped, so a list with nulls reads back shorter. Each other
					// item is its own framed field 2.
					if (item != null)
					{
						ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
						SubItemToken token = ProtoWriter.StartSubItem(item, writer);
						Write(item, writer);
						ProtoWriter.EndSubItem(token, writer);
					}
				}
			}
		}
		private static KeyValuePair<int, List<CommodityInfoDto>> Read(KeyValuePair<int, List<CommodityInfoDto>> value, ProtoReader reader)
		{
			int key = value.Key;
			List<CommodityInfoDto> val = value.Value;
			int field;
			while ((field = reader.ReadFieldHeader()) > 0)
			{
				switch (field)
				{
					case 1:
					{
						key = reader.ReadInt32();
						break;
					}
					case 2:
					{
						// Items are appended in wire order to a list that is made at the first
						// item.
						if (val == null)
							val = new List<CommodityInfoDto>();
						SubItemToken token = ProtoReader.StartSubItem(reader);
						// Each item's Read starts from null, so items are read fresh rather than
						// into one another.
						CommodityInfoDto entry = Read(default(CommodityInfoDto), reader);
						ProtoReader.EndSubItem(token, reader);
						val.Add(entry);
						break;
					}
					default:
						reader.SkipField();
						break;
				}
			}
			return new KeyValuePair<int, List<CommodityInfoDto>>(key, val);
		}
		/// <summary>
		/// Key 503: a dictionary entry as a message of its own, the key as field 1 and the value as field 2.
		/// </summary>
		private static void Write(KeyValuePair<string, List<int>> value, ProtoWriter writer)
		{
			if (value.Key != null)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
				ProtoWriter.WriteString(value.Key, writer);
			}
			if (value.Value != null)
			{
				foreach (var item in value.Value)
				{
					// Items go out unpacked, with one tag each: [1, 2] is 10 01 10 02. The reader
					// takes one int per field 2, so it expects this form.
					ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
					ProtoWriter.WriteInt32(item, writer);
				}
			}
		}
		private static KeyValuePair<string, List<int>> Read(KeyValuePair<string, List<int>> value, ProtoReader reader)
		{
			string key = value.Key;
			List<int> val = value.Value;
			int field;
			while ((field = reader.ReadFieldHeader()) > 0)
			{
				switch (field)
				{
					case 1:
					{
						key = reader.ReadString();
						break;
					}
					case 2:
					{
						// An empty list writes nothing and reads back null, not empty.
						if (val == null)
							val = new List<int>();
						int entry = default(int);
						entry = reader.ReadInt32();
						val.Add(entry);
						break;
					}
					default:
						reader.SkipField();
						break;
				}
			}
			return new KeyValuePair<string, List<int>>(key, val);
		}
		/// <summary>
		/// Key 504: a dictionary entry as a message of its own, the key as field 1 and the value as field 2.
		/// </summary>
		private static void Write(KeyValuePair<string, long> value, ProtoWriter writer)
		{
			if (value.Key != null)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
				ProtoWriter.WriteString(value.Key, writer);
			}
			// The long always goes out as a varint: 300 is the tag 10 followed by AC 02.
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteInt64(value.Value, writer);
		}
		private static KeyValuePair<string, long> Read(KeyValuePair<string, long> value, ProtoReader reader)
		{
			string key = value.Key;
			long val = value.Value;
			int field;
			while ((field = reader.ReadFieldHeader()) > 0)
			{
				switch (field)
				{
					case 1:
					{
						key = reader.ReadString();
						break;
					}
					case 2:
					{
						// A field 2 outside the int range still fits here, because the value is
						// read as 64 bits.
						val = reader.ReadInt64();
						break;
					}
					default:
						reader.SkipField();
						break;
				}
			}
			return new KeyValuePair<string, long>(key, val);
		}
		/// <summary>
		/// Key 505: a dictionary entry as a message of its own, the key as field 1 and the value as field 2.
		/// </summary>
		private static void Write(KeyValuePair<int, StatsResponse> value, ProtoWriter writer)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt32(value.Key, writer);
			if (value.Value != null)
			{
				// The stats value is framed when present, and a null one has no field 2.
				ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(value.Value, writer);
				Write(value.Value, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		private static KeyValuePair<int, StatsResponse> Read(KeyValuePair<int, StatsResponse> value, ProtoReader reader)
		{
			int key = value.Key;
			StatsResponse val = value.Value;
			int field;
			while ((field = reader.ReadFieldHeader()) > 0)
			{
				switch (field)
				{
					case 1:
					{
						key = reader.ReadInt32();
						break;
					}
					case 2:
					{
						// The token limits StatsResponse's read to its own length.
						SubItemToken token = ProtoReader.StartSubItem(reader);
						val = Read(val, reader);
						ProtoReader.EndSubItem(token, reader);
						break;
					}
					default:
						reader.SkipField();
						break;
				}
			}
			return new KeyValuePair<int, StatsResponse>(key, val);
		}
		/// <summary>
		/// Key 506: a dictionary entry as a message of its own, the key as field 1 and the value as field 2.
		/// </summary>
		private static void Write(KeyValuePair<string, TorneVik.Common.Subscriptions.SubscriptionDto> value, ProtoWriter writer)
		{
			if (value.Key != null)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
				ProtoWriter.WriteString(value.Key, writer);
			}
			// The subscription is written through its own overload as a framed field 2.
			if (value.Value != null)
			{
				ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(value.Value, writer);
				Write(value.Value, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		private static KeyValuePair<string, TorneVik.Common.Subscriptions.SubscriptionDto> Read(KeyValuePair<string, TorneVik.Common.Subscriptions.SubscriptionDto> value, ProtoReader reader)
		{
			string key = value.Key;
			TorneVik.Common.Subscriptions.SubscriptionDto val = value.Value;
			int field;
			while ((field = reader.ReadFieldHeader()) > 0)
			{
				switch (field)
				{
					case 1:
					{
						key = reader.ReadString();
						break;
					}
					case 2:
					{
						SubItemToken token = ProtoReader.StartSubItem(reader);
						// The subscription's Read receives the seeded val, which is null through
						// _506.
						val = Read(val, reader);
						ProtoReader.EndSubItem(token, reader);
						break;
					}
					default:
						reader.SkipField();
						break;
				}
			}
			return new KeyValuePair<string, TorneVik.Common.Subscriptions.SubscriptionDto>(key, val);
		}
		/// <summary>
		/// Key 507: a dictionary entry as a message of its own, the key as field 1 and the value as field 2.
		/// </summary>
		private static void Write(KeyValuePair<string, bool> value, ProtoWriter writer)
		{
			if (value.Key != null)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
				ProtoWriter.WriteString(value.Key, writer);
			}
			// false is still written, as a 0 byte: ("a", false) is 0A 01 61 10 00.
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteBoolean(value.Value, writer);
		}
		private static KeyValuePair<string, bool> Read(KeyValuePair<string, bool> value, ProtoReader reader)
		{
			string key = value.Key;
			bool val = value.Value;
			int field;
			while ((field = reader.ReadFieldHeader()) > 0)
			{
				switch (field)
				{
					case 1:
					{
						key = reader.ReadString();
						break;
					}
					case 2:
					{
						// A repeated field 2 overwrites the flag.
						val = reader.ReadBoolean();
						break;
					}
					default:
						reader.SkipField();
						break;
				}
			}
			return new KeyValuePair<string, bool>(key, val);
		}
		/// <summary>
		/// Key 508: a dictionary entry as a message of its own, the key as field 1 and the value as field 2.
		/// </summary>
		private static void Write(KeyValuePair<string, TorneVik.Common.PushOptIn.PushOptInMazeRecord> value, ProtoWriter writer)
		{
			if (value.Key != null)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
				ProtoWriter.WriteString(value.Key, writer);
			}
			// The maze record is framed as field 2 only when it is not null.
			if (value.Value != null)
			{
				ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(value.Value, writer);
				Write(value.Value, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		private static KeyValuePair<string, TorneVik.Common.PushOptIn.PushOptInMazeRecord> Read(KeyValuePair<string, TorneVik.Common.PushOptIn.PushOptInMazeRecord> value, ProtoReader reader)
		{
			string key = value.Key;
			TorneVik.Common.PushOptIn.PushOptInMazeRecord val = value.Value;
			int field;
			while ((field = reader.ReadFieldHeader()) > 0)
			{
				switch (field)
				{
					case 1:
					{
						key = reader.ReadString();
						break;
					}
					case 2:
					{
						SubItemToken token = ProtoReader.StartSubItem(reader);
						// Passing val lets a repeated field 2 start from the record already read.
						val = Read(val, reader);
						ProtoReader.EndSubItem(token, reader);
						break;
					}
					default:
						reader.SkipField();
						break;
				}
			}
			return new KeyValuePair<string, TorneVik.Common.PushOptIn.PushOptInMazeRecord>(key, val);
		}
		/// <summary>
		/// Key 509: a dictionary entry as a message of its own, the key as field 1 and the value as field 2.
		/// </summary>
		private static void Write(KeyValuePair<TorneVik.Common.Enums.PushOptInPromptType, int> value, ProtoWriter writer)
		{
			// The enum writer writes field 1 itself, as a key takes it.
			Write(value.Key, writer);
			// The prompt count always goes out after the enum key, even when it is 0.
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteInt32(value.Value, writer);
		}
		private static KeyValuePair<TorneVik.Common.Enums.PushOptInPromptType, int> Read(KeyValuePair<TorneVik.Common.Enums.PushOptInPromptType, int> value, ProtoReader reader)
		{
			TorneVik.Common.Enums.PushOptInPromptType key = value.Key;
			int val = value.Value;
			int field;
			while ((field = reader.ReadFieldHeader()) > 0)
			{
				switch (field)
				{
					case 1:
					{
						// The prompt type comes back through its enum's Read, seeded with the key
						// that was passed in.
						key = Read(key, reader);
						break;
					}
					case 2:
					{
						val = reader.ReadInt32();
						break;
					}
					default:
						reader.SkipField();
						break;
				}
			}
			return new KeyValuePair<TorneVik.Common.Enums.PushOptInPromptType, int>(key, val);
		}
		/// <summary>
		/// Key 510: a dictionary entry as a message of its own, the key as field 1 and the value as field 2.
		/// </summary>
		private static void Write(KeyValuePair<TorneVik.Common.Enums.PushOptInPromptType, System.DateTime> value, ProtoWriter writer)
		{
			// The enum writer writes field 1 itself, as a key takes it.
			Write(value.Key, writer);
			// The date is nested as in the other DateTime pairs, with its header wire type String.
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			BclHelpers.WriteDateTime(value.Value, writer);
		}
		private static KeyValuePair<TorneVik.Common.Enums.PushOptInPromptType, System.DateTime> Read(KeyValuePair<TorneVik.Common.Enums.PushOptInPromptType, System.DateTime> value, ProtoReader reader)
		{
			TorneVik.Common.Enums.PushOptInPromptType key = value.Key;
			System.DateTime val = value.Value;
			int field;
			while ((field = reader.ReadFieldHeader()) > 0)
			{
				switch (field)
				{
					case 1:
					{
						key = Read(key, reader);
						break;
					}
					case 2:
					{
						// Through _510 a missing date leaves default(DateTime).
						val = BclHelpers.ReadDateTime(reader);
						break;
					}
					default:
						reader.SkipField();
						break;
				}
			}
			return new KeyValuePair<TorneVik.Common.Enums.PushOptInPromptType, System.DateTime>(key, val);
		}
		/// <summary>
		/// Key 511: a dictionary entry as a message of its own, the key as field 1 and the value as field 2.
		/// </summary>
		private static void Write(KeyValuePair<int, TorneVik.Common.Progression.ProgressionLevelDto> value, ProtoWriter writer)
		{
			// The level number always goes out, and the level DTO follows, framed, when present.
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt32(value.Key, writer);
			if (value.Value != null)
			{
				ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(value.Value, writer);
				Write(value.Value, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		private static KeyValuePair<int, TorneVik.Common.Progression.ProgressionLevelDto> Read(KeyValuePair<int, TorneVik.Common.Progression.ProgressionLevelDto> value, ProtoReader reader)
		{
			int key = value.Key;
			TorneVik.Common.Progression.ProgressionLevelDto val = value.Value;
			int field;
			while ((field = reader.ReadFieldHeader()) > 0)
			{
				switch (field)
				{
					case 1:
					{
						key = reader.ReadInt32();
						break;
					}
					case 2:
					{
						SubItemToken token = ProtoReader.StartSubItem(reader);
						// The level DTO's Read is handed the seeded val, and its result replaces
						// it.
						val = Read(val, reader);
						ProtoReader.EndSubItem(token, reader);
						break;
					}
					default:
						reader.SkipField();
						break;
				}
			}
			return new KeyValuePair<int, TorneVik.Common.Progression.ProgressionLevelDto>(key, val);
		}
		/// <summary>
		/// Key 512: a dictionary entry as a message of its own, the key as field 1 and the value as field 2.
		/// </summary>
		private static void Write(KeyValuePair<string, TorneVik.Common.Progression.ProgressionManifestDto> value, ProtoWriter writer)
		{
			if (value.Key != null)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
				ProtoWriter.WriteString(value.Key, writer);
			}
			// A null manifest writes no field 2, and the pair reads back with a null value.
			if (value.Value != null)
			{
				ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(value.Value, writer);
				Write(value.Value, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		private static KeyValuePair<string, TorneVik.Common.Progression.ProgressionManifestDto> Read(KeyValuePair<string, TorneVik.Common.Progression.ProgressionManifestDto> value, ProtoReader reader)
		{
			string key = value.Key;
			TorneVik.Common.Progression.ProgressionManifestDto val = value.Value;
			int field;
			while ((field = reader.ReadFieldHeader()) > 0)
			{
				switch (field)
				{
					case 1:
					{
						key = reader.ReadString();
						break;
					}
					case 2:
					{
						SubItemToken token = ProtoReader.StartSubItem(reader);
						// The manifest is bounded by its token, so the loop resumes at the next
						// field of the pair.
						val = Read(val, reader);
						ProtoReader.EndSubItem(token, reader);
						break;
					}
					default:
						reader.SkipField();
						break;
				}
			}
			return new KeyValuePair<string, TorneVik.Common.Progression.ProgressionManifestDto>(key, val);
		}
		/// <summary>
		/// Key 513: a dictionary entry as a message of its own, the key as field 1 and the value as field 2.
		/// </summary>
		private static void Write(KeyValuePair<string, TorneVik.Common.Progression.ProgressionDto> value, ProtoWriter writer)
		{
			if (value.Key != null)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
				ProtoWriter.WriteString(value.Key, writer);
			}
			// The progression DTO is framed by its own writer.
			if (value.Value != null)
			{
				ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(value.Value, writer);
				Write(value.Value, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		private static KeyValuePair<string, TorneVik.Common.Progression.ProgressionDto> Read(KeyValuePair<string, TorneVik.Common.Progression.ProgressionDto> value, ProtoReader reader)
		{
			string key = value.Key;
			TorneVik.Common.Progression.ProgressionDto val = value.Value;
			int field;
			while ((field = reader.ReadFieldHeader()) > 0)
			{
				switch (field)
				{
					case 1:
					{
						key = reader.ReadString();
						break;
					}
					case 2:
					{
						SubItemToken token = ProtoReader.StartSubItem(reader);
						// A repeated field 2 is passed the progression from the first one.
						val = Read(val, reader);
						ProtoReader.EndSubItem(token, reader);
						break;
					}
					default:
						reader.SkipField();
						break;
				}
			}
			return new KeyValuePair<string, TorneVik.Common.Progression.ProgressionDto>(key, val);
		}
		/// <summary>
		/// Key 514: a dictionary entry as a message of its own, the key as field 1 and the value as field 2.
		/// </summary>
		private static void Write(KeyValuePair<string, System.DateTime> value, ProtoWriter writer)
		{
			if (value.Key != null)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
				ProtoWriter.WriteString(value.Key, writer);
			}
			// The date always goes out in nested form after the optional key, so the pair ("a",
			// date) ends with a framed field 2.
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			BclHelpers.WriteDateTime(value.Value, writer);
		}
		private static KeyValuePair<string, System.DateTime> Read(KeyValuePair<string, System.DateTime> value, ProtoReader reader)
		{
			string key = value.Key;
			System.DateTime val = value.Value;
			int field;
			while ((field = reader.ReadFieldHeader()) > 0)
			{
				switch (field)
				{
					case 1:
					{
						key = reader.ReadString();
						break;
					}
					case 2:
					{
						// As with the other date pairs, a second field 2 replaces the first date.
						val = BclHelpers.ReadDateTime(reader);
						break;
					}
					default:
						reader.SkipField();
						break;
				}
			}
			return new KeyValuePair<string, System.DateTime>(key, val);
		}
		/// <summary>
		/// Key 515: a dictionary entry as a message of its own, the key as field 1 and the value as field 2.
		/// </summary>
		private static void Write(KeyValuePair<int, TorneVik.Common.Modules.Clubs.ClubLevelDto> value, ProtoWriter writer)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt32(value.Key, writer);
			// The club level is framed only when present, and the int key always comes before it.
			if (value.Value != null)
			{
				ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(value.Value, writer);
				Write(value.Value, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		private static KeyValuePair<int, TorneVik.Common.Modules.Clubs.ClubLevelDto> Read(KeyValuePair<int, TorneVik.Common.Modules.Clubs.ClubLevelDto> value, ProtoReader reader)
		{
			int key = value.Key;
			TorneVik.Common.Modules.Clubs.ClubLevelDto val = value.Value;
			int field;
			while ((field = reader.ReadFieldHeader()) > 0)
			{
				switch (field)
				{
					case 1:
					{
						key = reader.ReadInt32();
						break;
					}
					case 2:
					{
						SubItemToken token = ProtoReader.StartSubItem(reader);
						// The club level's Read gets the current val, so a repeated field 2
						// continues from its result.
						val = Read(val, reader);
						ProtoReader.EndSubItem(token, reader);
						break;
					}
					default:
						reader.SkipField();
						break;
				}
			}
			return new KeyValuePair<int, TorneVik.Common.Modules.Clubs.ClubLevelDto>(key, val);
		}
		/// <summary>
		/// Key 516: a dictionary entry as a message of its own, the key as field 1 and the value as field 2.
		/// </summary>
		private static void Write(KeyValuePair<string, TorneVik.Common.Modules.Buffs.BuffDto> value, ProtoWriter writer)
		{
			if (value.Key != null)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
				ProtoWriter.WriteString(value.Key, writer);
			}
			// A null buff writes no field 2, and a present one is framed like any class value.
			if (value.Value != null)
			{
				ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(value.Value, writer);
				Write(value.Value, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		private static KeyValuePair<string, TorneVik.Common.Modules.Buffs.BuffDto> Read(KeyValuePair<string, TorneVik.Common.Modules.Buffs.BuffDto> value, ProtoReader reader)
		{
			string key = value.Key;
			TorneVik.Common.Modules.Buffs.BuffDto val = value.Value;
			int field;
			while ((field = reader.ReadFieldHeader()) > 0)
			{
				switch (field)
				{
					case 1:
					{
						key = reader.ReadString();
						break;
					}
					case 2:
					{
						SubItemToken token = ProtoReader.StartSubItem(reader);
						// The buff's Read result replaces val, null included.
						val = Read(val, reader);
						ProtoReader.EndSubItem(token, reader);
						break;
					}
					default:
						reader.SkipField();
						break;
				}
			}
			return new KeyValuePair<string, TorneVik.Common.Modules.Buffs.BuffDto>(key, val);
		}
		/// <summary>
		/// Key 517: a dictionary entry as a message of its own, the key as field 1 and the value as field 2.
		/// </summary>
		private static void Write(KeyValuePair<string, DiskLRUCacheEntry> value, ProtoWriter writer)
		{
			if (value.Key != null)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
				ProtoWriter.WriteString(value.Key, writer);
			}
			// The cache entry is written framed when it is present.
			if (value.Value != null)
			{
				ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(value.Value, writer);
				Write(value.Value, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		private static KeyValuePair<string, DiskLRUCacheEntry> Read(KeyValuePair<string, DiskLRUCacheEntry> value, ProtoReader reader)
		{
			string key = value.Key;
			DiskLRUCacheEntry val = value.Value;
			int field;
			while ((field = reader.ReadFieldHeader()) > 0)
			{
				switch (field)
				{
					case 1:
					{
						key = reader.ReadString();
						break;
					}
					case 2:
					{
						SubItemToken token = ProtoReader.StartSubItem(reader);
						// A missing field 2 leaves the seed, which is null through _517.
						val = Read(val, reader);
						ProtoReader.EndSubItem(token, reader);
						break;
					}
					default:
						reader.SkipField();
						break;
				}
			}
			return new KeyValuePair<string, DiskLRUCacheEntry>(key, val);
		}
		/// <summary>
		/// Key 518: a dictionary entry as a message of its own, the key as field 1 and the value as field 2.
		/// </summary>
		private static void Write(KeyValuePair<string, Pantheon.Common.Modules.Puzzles.LocationMetaDto> value, ProtoWriter writer)
		{
			if (value.Key != null)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
				ProtoWriter.WriteString(value.Key, writer);
			}
			// The location meta is framed as field 2 when it is not null.
			if (value.Value != null)
			{
				ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(value.Value, writer);
				Write(value.Value, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		private static KeyValuePair<string, Pantheon.Common.Modules.Puzzles.LocationMetaDto> Read(KeyValuePair<string, Pantheon.Common.Modules.Puzzles.LocationMetaDto> value, ProtoReader reader)
		{
			string key = value.Key;
			Pantheon.Common.Modules.Puzzles.LocationMetaDto val = value.Value;
			int field;
			while ((field = reader.ReadFieldHeader()) > 0)
			{
				switch (field)
				{
					case 1:
					{
						key = reader.ReadString();
						break;
					}
					case 2:
					{
						SubItemToken token = ProtoReader.StartSubItem(reader);
						// The location meta's Read returns the value that the pair takes.
						val = Read(val, reader);
						ProtoReader.EndSubItem(token, reader);
						break;
					}
					default:
						reader.SkipField();
						break;
				}
			}
			return new KeyValuePair<string, Pantheon.Common.Modules.Puzzles.LocationMetaDto>(key, val);
		}
		/// <summary>
		/// Key 519: a dictionary entry as a message of its own, the key as field 1 and the value as field 2.
		/// </summary>
		private static void Write(KeyValuePair<string, Pantheon.Common.Modules.Puzzles.LocationDto> value, ProtoWriter writer)
		{
			if (value.Key != null)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
				ProtoWriter.WriteString(value.Key, writer);
			}
			// The location goes out as a framed field 2 only when present.
			if (value.Value != null)
			{
				ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(value.Value, writer);
				Write(value.Value, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		private static KeyValuePair<string, Pantheon.Common.Modules.Puzzles.LocationDto> Read(KeyValuePair<string, Pantheon.Common.Modules.Puzzles.LocationDto> value, ProtoReader reader)
		{
			string key = value.Key;
			Pantheon.Common.Modules.Puzzles.LocationDto val = value.Value;
			int field;
			while ((field = reader.ReadFieldHeader()) > 0)
			{
				switch (field)
				{
					case 1:
					{
						key = reader.ReadString();
						break;
					}
					case 2:
					{
						SubItemToken token = ProtoReader.StartSubItem(reader);
						// Through _519 the seed is null, so the first field 2 starts fresh.
						val = Read(val, reader);
						ProtoReader.EndSubItem(token, reader);
						break;
					}
					default:
						reader.SkipField();
						break;
				}
			}
			return new KeyValuePair<string, Pantheon.Common.Modules.Puzzles.LocationDto>(key, val);
		}
		/// <summary>
		/// Key 520: a dictionary entry as a message of its own, the key as field 1 and the value as field 2.
		/// </summary>
		private static void Write(KeyValuePair<string, Pantheon.Common.Modules.Economy.PantheonCommodityDto> value, ProtoWriter writer)
		{
			if (value.Key != null)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
				ProtoWriter.WriteString(value.Key, writer);
			}
			// The commodity value is framed as field 2 when present, and a null one reads back
			// null.
			if (value.Value != null)
			{
				ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(value.Value, writer);
				Write(value.Value, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		private static KeyValuePair<string, Pantheon.Common.Modules.Economy.PantheonCommodityDto> Read(KeyValuePair<string, Pantheon.Common.Modules.Economy.PantheonCommodityDto> value, ProtoReader reader)
		{
			string key = value.Key;
			Pantheon.Common.Modules.Economy.PantheonCommodityDto val = value.Value;
			int field;
			while ((field = reader.ReadFieldHeader()) > 0)
			{
				switch (field)
				{
					case 1:
					{
						key = reader.ReadString();
						break;
					}
					case 2:
					{
						SubItemToken token = ProtoReader.StartSubItem(reader);
						// The token bounds the commodity read to its length.
						val = Read(val, reader);
						ProtoReader.EndSubItem(token, reader);
						break;
					}
					default:
						reader.SkipField();
						break;
				}
			}
			return new KeyValuePair<string, Pantheon.Common.Modules.Economy.PantheonCommodityDto>(key, val);
		}
		/// <summary>
		/// Key 521: a dictionary entry as a message of its own, the key as field 1 and the value as field 2.
		/// </summary>
		private static void Write(KeyValuePair<AchievementType, List<AchievementWithProgress>> value, ProtoWriter writer)
		{
			// The enum writer writes field 1 itself, as a key takes it.
			Write(value.Key, writer);
			if (value.Value != null)
			{
				// Each non-null achievement is its own framed field 2, so a list of three writes
				// three sub-messages; null items are dropped.
				foreach (var item in value.Value)
				{
					if (item != null)
					{
						ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
						SubItemToken token = ProtoWriter.StartSubItem(item, writer);
						Write(item, writer);
						ProtoWriter.EndSubItem(token, writer);
					}
				}
			}
		}
		private static KeyValuePair<AchievementType, List<AchievementWithProgress>> Read(KeyValuePair<AchievementType, List<AchievementWithProgress>> value, ProtoReader reader)
		{
			AchievementType key = value.Key;
			List<AchievementWithProgress> val = value.Value;
			int field;
			while ((field = reader.ReadFieldHeader()) > 0)
			{
				switch (field)
				{
					case 1:
					{
						key = Read(key, reader);
						break;
					}
					case 2:
					{
						// Items are appended in wire order to a list made at the first field 2,
						// and an empty list reads back null.
						if (val == null)
							val = new List<AchievementWithProgress>();
						SubItemToken token = ProtoReader.StartSubItem(reader);
						// Each achievement is read from null, never into an earlier item.
						AchievementWithProgress entry = Read(default(AchievementWithProgress), reader);
						ProtoReader.EndSubItem(token, reader);
						val.Add(entry);
						break;
					}
					default:
						reader.SkipField();
						break;
				}
			}
			// The AchievementScope dictionary reader builds each of its entries from this pair.
			return new KeyValuePair<AchievementType, List<AchievementWithProgress>>(key, val);
		}
		// Keys whose type is an enum or a struct: Deserialize hands the value on as an object, so
		// each helper unboxes it, or starts from the type's default when it is null.
		private static object _2(object value, ProtoReader source)
		{
			// A null value starts from default(ClientEffect), the enum's 0. The result comes back
			// boxed, so the caller gets a new object rather than a changed argument.
			return Read(value == null ? default(ClientEffect) : (ClientEffect)value, source);
		}
		private static object _16(object value, ProtoReader source)
		{
			// Each helper has the same shape: unbox the argument or take the default, call the
			// typed Read, and box the result.
			return Read(value == null ? default(AchievementIncrementMode) : (AchievementIncrementMode)value, source);
		}
		private static object _25(object value, ProtoReader source)
		{
			return Read(value == null ? default(AchievementRewardType) : (AchievementRewardType)value, source);
		}
		private static object _26(object value, ProtoReader source)
		{
			// AchievementScope is the key type of the dictionary pair under key 486, whose reader
			// calls this enum's Read for field 1.
			return Read(value == null ? default(AchievementScope) : (AchievementScope)value, source);
		}
		private static object _29(object value, ProtoReader source)
		{
			return Read(value == null ? default(AchievementStatus) : (AchievementStatus)value, source);
		}
		private static object _30(object value, ProtoReader source)
		{
			return Read(value == null ? default(AchievementTrackingMethod) : (AchievementTrackingMethod)value, source);
		}
		private static object _31(object value, ProtoReader source)
		{
			// AchievementType's reader is also the one that the pair readers under keys 489 and
			// 521 call for field 1.
			return Read(value == null ? default(AchievementType) : (AchievementType)value, source);
		}
		private static object _45(object value, ProtoReader source)
		{
			// SsoType's Read is the one that the SsoType-keyed pairs call for their key.
			return Read(value == null ? default(SsoType) : (SsoType)value, source);
		}
		private static object _54(object value, ProtoReader source)
		{
			return Read(value == null ? default(HttpMethod) : (HttpMethod)value, source);
		}
		private static object _57(object value, ProtoReader source)
		{
			return Read(value == null ? default(FidelityType) : (FidelityType)value, source);
		}
		private static object _58(object value, ProtoReader source)
		{
			return Read(value == null ? default(FormFactor) : (FormFactor)value, source);
		}
		private static object _62(object value, ProtoReader source)
		{
			return Read(value == null ? default(BuildType) : (BuildType)value, source);
		}
		private static object _68(object value, ProtoReader source)
		{
			// Only null takes the default branch; any boxed value is unboxed as Platform before it
			// is read.
			return Read(value == null ? default(Platform) : (Platform)value, source);
		}
		private static object _69(object value, ProtoReader source)
		{
			return Read(value == null ? default(PlatformStore) : (PlatformStore)value, source);
		}
		private static object _112(object value, ProtoReader source)
		{
			return Read(value == null ? default(CommodityItemType) : (CommodityItemType)value, source);
		}
		private static object _122(object value, ProtoReader source)
		{
			return Read(value == null ? default(InventoryItemType) : (InventoryItemType)value, source);
		}
		private static object _127(object value, ProtoReader source)
		{
			return Read(value == null ? default(ReferenceAction) : (ReferenceAction)value, source);
		}
		private static object _142(object value, ProtoReader source)
		{
			return Read(value == null ? default(EventCategory) : (EventCategory)value, source);
		}
		private static object _156(object value, ProtoReader source)
		{
			return Read(value == null ? default(RewardInboxItemType) : (RewardInboxItemType)value, source);
		}
		private static object _168(object value, ProtoReader source)
		{
			return Read(value == null ? default(ScreenTrigger) : (ScreenTrigger)value, source);
		}
		private static object _171(object value, ProtoReader source)
		{
			// A boxed GameMode that is passed in is the seed its Read starts from.
			return Read(value == null ? default(GameMode) : (GameMode)value, source);
		}
		private static object _172(object value, ProtoReader source)
		{
			return Read(value == null ? default(GameOutcome) : (GameOutcome)value, source);
		}
		private static object _173(object value, ProtoReader source)
		{
			return Read(value == null ? default(GameStatus) : (GameStatus)value, source);
		}
		private static object _177(object value, ProtoReader source)
		{
			return Read(value == null ? default(Condition) : (Condition)value, source);
		}
		private static object _178(object value, ProtoReader source)
		{
			return Read(value == null ? default(AggregationMethod) : (AggregationMethod)value, source);
		}
		private static object _180(object value, ProtoReader source)
		{
			return Read(value == null ? default(StartContext) : (StartContext)value, source);
		}
		private static object _181(object value, ProtoReader source)
		{
			return Read(value == null ? default(TutorialType) : (TutorialType)value, source);
		}
		private static object _192(object value, ProtoReader source)
		{
			// Like the others, _192 returns object, which Deserialize hands back as the value
			// read.
			return Read(value == null ? default(MessageStatus) : (MessageStatus)value, source);
		}
		private static object _193(object value, ProtoReader source)
		{
			return Read(value == null ? default(MessageType) : (MessageType)value, source);
		}
		private static object _194(object value, ProtoReader source)
		{
			return Read(value == null ? default(PhantomUserType) : (PhantomUserType)value, source);
		}
		private static object _212(object value, ProtoReader source)
		{
			return Read(value == null ? default(SitAndGoStatus) : (SitAndGoStatus)value, source);
		}
		private static object _221(object value, ProtoReader source)
		{
			return Read(value == null ? default(LeaderboardLoadBehavior) : (LeaderboardLoadBehavior)value, source);
		}
		private static object _222(object value, ProtoReader source)
		{
			return Read(value == null ? default(LeaderboardRankMethod) : (LeaderboardRankMethod)value, source);
		}
		private static object _238(object value, ProtoReader source)
		{
			return Read(value == null ? default(TournamentStatus) : (TournamentStatus)value, source);
		}
		private static object _239(object value, ProtoReader source)
		{
			return Read(value == null ? default(TournamentType) : (TournamentType)value, source);
		}
		private static object _271(object value, ProtoReader source)
		{
			return Read(value == null ? default(PlayerType) : (PlayerType)value, source);
		}
		private static object _358(object value, ProtoReader source)
		{
			// Enums in other namespaces take the same path, named in full.
			return Read(value == null ? default(TorneVik.Common.Presence.PresenceStatus) : (TorneVik.Common.Presence.PresenceStatus)value, source);
		}
		private static object _364(object value, ProtoReader source)
		{
			return Read(value == null ? default(TorneVik.Common.News.NewsItemCtaType) : (TorneVik.Common.News.NewsItemCtaType)value, source);
		}
		private static object _366(object value, ProtoReader source)
		{
			return Read(value == null ? default(TorneVik.Common.News.NewsItemStatus) : (TorneVik.Common.News.NewsItemStatus)value, source);
		}
		private static object _367(object value, ProtoReader source)
		{
			return Read(value == null ? default(TorneVik.Common.News.NewsItemType) : (TorneVik.Common.News.NewsItemType)value, source);
		}
		private static object _383(object value, ProtoReader source)
		{
			return Read(value == null ? default(TorneVik.Common.Modules.TreeClimb.LossConsequenceType) : (TorneVik.Common.Modules.TreeClimb.LossConsequenceType)value, source);
		}
		private static object _384(object value, ProtoReader source)
		{
			return Read(value == null ? default(TorneVik.Common.Modules.SitAndGo.RepeatInterval) : (TorneVik.Common.Modules.SitAndGo.RepeatInterval)value, source);
		}
		private static object _385(object value, ProtoReader source)
		{
			return Read(value == null ? default(TorneVik.Common.Modules.SitAndGo.SitAndGoFinalizeStrategy) : (TorneVik.Common.Modules.SitAndGo.SitAndGoFinalizeStrategy)value, source);
		}
		private static object _428(object value, ProtoReader source)
		{
			return Read(value == null ? default(TorneVik.Common.Enums.ClubMembershipRoles) : (TorneVik.Common.Enums.ClubMembershipRoles)value, source);
		}
		private static object _429(object value, ProtoReader source)
		{
			return Read(value == null ? default(TorneVik.Common.Enums.ClubMembershipUpdates) : (TorneVik.Common.Enums.ClubMembershipUpdates)value, source);
		}
		private static object _430(object value, ProtoReader source)
		{
			return Read(value == null ? default(TorneVik.Common.Enums.ClubPerkFlags) : (TorneVik.Common.Enums.ClubPerkFlags)value, source);
		}
		private static object _431(object value, ProtoReader source)
		{
			return Read(value == null ? default(TorneVik.Common.Enums.ClubRequestStatuses) : (TorneVik.Common.Enums.ClubRequestStatuses)value, source);
		}
		private static object _432(object value, ProtoReader source)
		{
			return Read(value == null ? default(TorneVik.Common.Enums.ClubTypes) : (TorneVik.Common.Enums.ClubTypes)value, source);
		}
		private static object _433(object value, ProtoReader source)
		{
			// PushOptInPromptType's reader is the one that the pairs under keys 509 and 510 use
			// for field 1.
			return Read(value == null ? default(TorneVik.Common.Enums.PushOptInPromptType) : (TorneVik.Common.Enums.PushOptInPromptType)value, source);
		}
		private static object _434(object value, ProtoReader source)
		{
			return Read(value == null ? default(TorneVik.Common.Enums.SubscriptionFlags) : (TorneVik.Common.Enums.SubscriptionFlags)value, source);
		}
		private static object _435(object value, ProtoReader source)
		{
			return Read(value == null ? default(TorneVik.Common.Enums.SubscriptionGrantFlags) : (TorneVik.Common.Enums.SubscriptionGrantFlags)value, source);
		}
		private static object _485(object value, ProtoReader source)
		{
			// From _485 on, each helper's number is the key of the type it reads, as the summaries
			// above give. The classes under keys 484 and 502 have no helper.
			return Read(value == null ? default(System.Net.HttpStatusCode) : (System.Net.HttpStatusCode)value, source);
		}
		private static object _486(object value, ProtoReader source)
		{
			// A null argument seeds the pair with a (AchievementScope)0 key and a null dictionary.
			return Read(value == null ? default(KeyValuePair<AchievementScope, Dictionary<AchievementType, List<AchievementWithProgress>>>) : (KeyValuePair<AchievementScope, Dictionary<AchievementType, List<AchievementWithProgress>>>)value, source);
		}
		private static object _487(object value, ProtoReader source)
		{
			return Read(value == null ? default(KeyValuePair<int, AchievementProgressDto>) : (KeyValuePair<int, AchievementProgressDto>)value, source);
		}
		private static object _488(object value, ProtoReader source)
		{
			// The pair comes back boxed. The caller must take the returned object, because the
			// pair passed in is never changed.
			return Read(value == null ? default(KeyValuePair<int, int>) : (KeyValuePair<int, int>)value, source);
		}
		private static object _489(object value, ProtoReader source)
		{
			return Read(value == null ? default(KeyValuePair<AchievementType, int>) : (KeyValuePair<AchievementType, int>)value, source);
		}
		private static object _490(object value, ProtoReader source)
		{
			return Read(value == null ? default(KeyValuePair<int, System.DateTime>) : (KeyValuePair<int, System.DateTime>)value, source);
		}
		private static object _491(object value, ProtoReader source)
		{
			return Read(value == null ? default(KeyValuePair<SsoType, System.DateTime>) : (KeyValuePair<SsoType, System.DateTime>)value, source);
		}
		private static object _492(object value, ProtoReader source)
		{
			return Read(value == null ? default(KeyValuePair<SsoType, string>) : (KeyValuePair<SsoType, string>)value, source);
		}
		private static object _493(object value, ProtoReader source)
		{
			// With a null argument, a stream that holds only field 2 gives a pair with a null key.
			return Read(value == null ? default(KeyValuePair<string, string>) : (KeyValuePair<string, string>)value, source);
		}
		private static object _494(object value, ProtoReader source)
		{
			return Read(value == null ? default(KeyValuePair<string, CommodityDto>) : (KeyValuePair<string, CommodityDto>)value, source);
		}
		private static object _495(object value, ProtoReader source)
		{
			return Read(value == null ? default(KeyValuePair<string, List<string>>) : (KeyValuePair<string, List<string>>)value, source);
		}
		private static object _496(object value, ProtoReader source)
		{
			return Read(value == null ? default(KeyValuePair<string, UserInventoryLineItemDto>) : (KeyValuePair<string, UserInventoryLineItemDto>)value, source);
		}
		private static object _497(object value, ProtoReader source)
		{
			// Seeding from a boxed pair means that fields missing from the stream keep that pair's
			// halves. For example, ("a", 5) and a stream with only field 2 = 9 give ("a", 9).
			return Read(value == null ? default(KeyValuePair<string, int>) : (KeyValuePair<string, int>)value, source);
		}
		private static object _498(object value, ProtoReader source)
		{
			return Read(value == null ? default(KeyValuePair<string, StoreFrontMappingDto>) : (KeyValuePair<string, StoreFrontMappingDto>)value, source);
		}
		private static object _499(object value, ProtoReader source)
		{
			return Read(value == null ? default(KeyValuePair<string, InventoryAdjustmentDto>) : (KeyValuePair<string, InventoryAdjustmentDto>)value, source);
		}
		private static object _500(object value, ProtoReader source)
		{
			// The purchase details pair is seeded with a null key and a null value when the
			// argument is null.
			return Read(value == null ? default(KeyValuePair<string, SubscriptionPurchaseDetails>) : (KeyValuePair<string, SubscriptionPurchaseDetails>)value, source);
		}
		private static object _501(object value, ProtoReader source)
		{
			return Read(value == null ? default(KeyValuePair<int, List<CommodityInfoDto>>) : (KeyValuePair<int, List<CommodityInfoDto>>)value, source);
		}
		private static object _503(object value, ProtoReader source)
		{
			return Read(value == null ? default(KeyValuePair<string, List<int>>) : (KeyValuePair<string, List<int>>)value, source);
		}
		private static object _504(object value, ProtoReader source)
		{
			// A boxed ("a", 300) seed and a stream with only field 1 = "b" read back as ("b",
			// 300).
			return Read(value == null ? default(KeyValuePair<string, long>) : (KeyValuePair<string, long>)value, source);
		}
		private static object _505(object value, ProtoReader source)
		{
			return Read(value == null ? default(KeyValuePair<int, StatsResponse>) : (KeyValuePair<int, StatsResponse>)value, source);
		}
		private static object _506(object value, ProtoReader source)
		{
			return Read(value == null ? default(KeyValuePair<string, TorneVik.Common.Subscriptions.SubscriptionDto>) : (KeyValuePair<string, TorneVik.Common.Subscriptions.SubscriptionDto>)value, source);
		}
		private static object _507(object value, ProtoReader source)
		{
			// A bool seed of true survives a stream with no field 2.
			return Read(value == null ? default(KeyValuePair<string, bool>) : (KeyValuePair<string, bool>)value, source);
		}
		private static object _508(object value, ProtoReader source)
		{
			return Read(value == null ? default(KeyValuePair<string, TorneVik.Common.PushOptIn.PushOptInMazeRecord>) : (KeyValuePair<string, TorneVik.Common.PushOptIn.PushOptInMazeRecord>)value, source);
		}
		private static object _509(object value, ProtoReader source)
		{
			return Read(value == null ? default(KeyValuePair<TorneVik.Common.Enums.PushOptInPromptType, int>) : (KeyValuePair<TorneVik.Common.Enums.PushOptInPromptType, int>)value, source);
		}
		private static object _510(object value, ProtoReader source)
		{
			return Read(value == null ? default(KeyValuePair<TorneVik.Common.Enums.PushOptInPromptType, System.DateTime>) : (KeyValuePair<TorneVik.Common.Enums.PushOptInPromptType, System.DateTime>)value, source);
		}
		private static object _511(object value, ProtoReader source)
		{
			return Read(value == null ? default(KeyValuePair<int, TorneVik.Common.Progression.ProgressionLevelDto>) : (KeyValuePair<int, TorneVik.Common.Progression.ProgressionLevelDto>)value, source);
		}
		private static object _512(object value, ProtoReader source)
		{
			return Read(value == null ? default(KeyValuePair<string, TorneVik.Common.Progression.ProgressionManifestDto>) : (KeyValuePair<string, TorneVik.Common.Progression.ProgressionManifestDto>)value, source);
		}
		private static object _513(object value, ProtoReader source)
		{
			return Read(value == null ? default(KeyValuePair<string, TorneVik.Common.Progression.ProgressionDto>) : (KeyValuePair<string, TorneVik.Common.Progression.ProgressionDto>)value, source);
		}
		private static object _514(object value, ProtoReader source)
		{
			// A null argument gives a default(DateTime) value unless field 2 is read.
			return Read(value == null ? default(KeyValuePair<string, System.DateTime>) : (KeyValuePair<string, System.DateTime>)value, source);
		}
		private static object _515(object value, ProtoReader source)
		{
			return Read(value == null ? default(KeyValuePair<int, TorneVik.Common.Modules.Clubs.ClubLevelDto>) : (KeyValuePair<int, TorneVik.Common.Modules.Clubs.ClubLevelDto>)value, source);
		}
		private static object _516(object value, ProtoReader source)
		{
			return Read(value == null ? default(KeyValuePair<string, TorneVik.Common.Modules.Buffs.BuffDto>) : (KeyValuePair<string, TorneVik.Common.Modules.Buffs.BuffDto>)value, source);
		}
		private static object _517(object value, ProtoReader source)
		{
			// A boxed seed whose cache entry is set keeps that entry when no field 2 arrives.
			return Read(value == null ? default(KeyValuePair<string, DiskLRUCacheEntry>) : (KeyValuePair<string, DiskLRUCacheEntry>)value, source);
		}
		private static object _518(object value, ProtoReader source)
		{
			return Read(value == null ? default(KeyValuePair<string, Pantheon.Common.Modules.Puzzles.LocationMetaDto>) : (KeyValuePair<string, Pantheon.Common.Modules.Puzzles.LocationMetaDto>)value, source);
		}
		private static object _519(object value, ProtoReader source)
		{
			return Read(value == null ? default(KeyValuePair<string, Pantheon.Common.Modules.Puzzles.LocationDto>) : (KeyValuePair<string, Pantheon.Common.Modules.Puzzles.LocationDto>)value, source);
		}
		private static object _520(object value, ProtoReader source)
		{
			return Read(value == null ? default(KeyValuePair<string, Pantheon.Common.Modules.Economy.PantheonCommodityDto>) : (KeyValuePair<string, Pantheon.Common.Modules.Economy.PantheonCommodityDto>)value, source);
		}
		private static object _521(object value, ProtoReader source)
		{
			// With no fields read, this helper returns the key (AchievementType)0 and a null list.
			return Read(value == null ? default(KeyValuePair<AchievementType, List<AchievementWithProgress>>) : (KeyValuePair<AchievementType, List<AchievementWithProgress>>)value, source);
		}
	}
}
