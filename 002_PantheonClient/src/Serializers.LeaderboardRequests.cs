/*
 * Converts leaderboard requests, score updates, unclaimed-reward responses, event categories and
 * FTUE lessons to and from protocol buffers wire format with protobuf-net's ProtoWriter and
 * ProtoReader. Each Write overload emits the type's fields in field-number order. Each Read
 * overload loops over field headers until the message ends, creating the target instance on the
 * first field or merging into one passed in. Nested messages are bracketed by StartSubItem and
 * EndSubItem and handed to the Write or Read overload chosen by the static type of the value.
 * Field numbers and wire types in a Write must match the cases in the paired Read, or data written
 * by one cannot be read by the other.
 */
namespace Pantheon.Client
{
	public sealed partial class Serializers : global::ProtoBuf.Meta.TypeModel
	{
		/// <summary>
		/// Writes SimpleLeaderboardRequest. The three nullable numbers go on the wire only when
		/// they hold a value. Both booleans are always written, so a reader sees an explicit false
		/// rather than an absent field.
		/// </summary>
		private static void Write(global::TorneVik.Common.SimpleLeaderboardRequest obj, global::ProtoBuf.ProtoWriter writer)
		{
			// Exact-type check: a subclass instance is rejected through ThrowUnexpectedSubtype,
			// since only the fields listed here would be written and any extra state the subclass
			// holds would be dropped.
			if (((global::TorneVik.Common.SimpleLeaderboardRequest)obj).GetType() != typeof(global::TorneVik.Common.SimpleLeaderboardRequest)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.SimpleLeaderboardRequest), ((global::TorneVik.Common.SimpleLeaderboardRequest)obj).GetType());
			{
				global::System.Nullable<int> tmp = ((global::TorneVik.Common.SimpleLeaderboardRequest)obj).AroundUser;
				// A null AroundUser writes no bytes. This is how Read tells unset from zero: a
				// written 0 comes back as a Nullable holding 0, while an absent field leaves the
				// property as it was.
				if (tmp != null)
				{
					global::System.Int32 val = tmp.GetValueOrDefault();
					// Field 1 uses the varint wire type. The number and wire type must stay in
					// step with case 1 in Read, or bytes already written would decode into the
					// wrong property or fail.
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
					global::ProtoBuf.ProtoWriter.WriteInt32(val, writer);
				}
			}
			{
				// Start is 64-bit and is written with WriteInt64, so a value beyond int range,
				// such as 5000000000, survives the round trip because Read uses ReadInt64 for
				// field 2.
				global::System.Nullable<long> tmp = ((global::TorneVik.Common.SimpleLeaderboardRequest)obj).Start;
				if (tmp != null)
				{
					global::System.Int64 val = tmp.GetValueOrDefault();
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
					global::ProtoBuf.ProtoWriter.WriteInt64(val, writer);
				}
			}
			{
				// PageSize follows the same rule as AroundUser: it is written only when it has a
				// value, and it is read back with ReadInt32 in case 3.
				global::System.Nullable<int> tmp = ((global::TorneVik.Common.SimpleLeaderboardRequest)obj).PageSize;
				if (tmp != null)
				{
					global::System.Int32 val = tmp.GetValueOrDefault();
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
					global::ProtoBuf.ProtoWriter.WriteInt32(val, writer);
				}
			}
			{
				System.Boolean val = ((global::TorneVik.Common.SimpleLeaderboardRequest)obj).IncludePlayers;
				// Written even when false. A false value costs two bytes: the header (4 << 3 | 0 =
				// 32) and a zero varint.
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
				global::ProtoBuf.ProtoWriter.WriteBoolean(val, writer);
			}
			{
				System.Boolean val = ((global::TorneVik.Common.SimpleLeaderboardRequest)obj).IncludeData;
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
				global::ProtoBuf.ProtoWriter.WriteBoolean(val, writer);
			}
		}
		/// <summary>
		/// Reads SimpleLeaderboardRequest. When obj is passed in, the stream is merged into it;
		/// otherwise a new instance is built. Fields missing from the stream keep whatever value
		/// the object already had.
		/// </summary>
		private static global::TorneVik.Common.SimpleLeaderboardRequest Read(global::TorneVik.Common.SimpleLeaderboardRequest obj, global::ProtoBuf.ProtoReader reader)
		{
			int fieldNumber;
			// ReadFieldHeader returns 0 at the end of the message or sub-message, which ends the
			// loop. Fields may arrive in any order, and a field number that appears twice
			// overwrites the earlier value.
			while ((fieldNumber = reader.ReadFieldHeader()) > 0)
				switch (fieldNumber)
				{
					case 1:
						// The instance is created lazily, and NoteObject registers it with the
						// reader before any property is set. Every case repeats this guard because
						// any field may be the first one read.
						if (obj == null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.SimpleLeaderboardRequest(), reader); }
						{
							// Wrapping the value in a Nullable marks the property as present, even
							// when the wire value is 0.
							global::System.Nullable<int> pr = new global::System.Nullable<int>(reader.ReadInt32());
							((global::TorneVik.Common.SimpleLeaderboardRequest)obj).AroundUser = pr;
						}
						break;
					case 2:
						if (obj == null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.SimpleLeaderboardRequest(), reader); }
						{
							global::System.Nullable<long> pr = new global::System.Nullable<long>(reader.ReadInt64());
							((global::TorneVik.Common.SimpleLeaderboardRequest)obj).Start = pr;
						}
						break;
					case 3:
						if (obj == null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.SimpleLeaderboardRequest(), reader); }
						{
							global::System.Nullable<int> pr = new global::System.Nullable<int>(reader.ReadInt32());
							((global::TorneVik.Common.SimpleLeaderboardRequest)obj).PageSize = pr;
						}
						break;
					case 4:
						if (obj == null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.SimpleLeaderboardRequest(), reader); }
						{
							// ReadBoolean pairs with the WriteBoolean for field 4. Because Write
							// always sends this field, a round trip restores false explicitly
							// instead of relying on the default.
							System.Boolean val = reader.ReadBoolean();
							((global::TorneVik.Common.SimpleLeaderboardRequest)obj).IncludePlayers = val;
						}
						break;
					case 5:
						if (obj == null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.SimpleLeaderboardRequest(), reader); }
						{
							System.Boolean val = reader.ReadBoolean();
							((global::TorneVik.Common.SimpleLeaderboardRequest)obj).IncludeData = val;
						}
						break;
					// Unknown field numbers are skipped rather than rejected, so data carrying
					// extra fields still reads. Those fields are discarded and are not written
					// back by Write.
					default:
						if (obj == null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.SimpleLeaderboardRequest(), reader); }
						reader.SkipField();
						break;
				}
			// A message with no fields at all still yields a default-constructed instance instead
			// of null.
			if (obj == null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.SimpleLeaderboardRequest(), reader); }
			return ((global::TorneVik.Common.SimpleLeaderboardRequest)(object)(obj));
		}

		/// <summary>
		/// Writes TaggedScoreUpdateRequest: tags as repeated field 1, Score always in field 2, and
		/// SessionTokenUserId in field 3 only when it has a value.
		/// </summary>
		private static void Write(global::TorneVik.Common.TaggedScoreUpdateRequest obj, global::ProtoBuf.ProtoWriter writer)
		{
			if (((global::TorneVik.Common.TaggedScoreUpdateRequest)obj).GetType() != typeof(global::TorneVik.Common.TaggedScoreUpdateRequest)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.TaggedScoreUpdateRequest), ((global::TorneVik.Common.TaggedScoreUpdateRequest)obj).GetType());
			{
				global::System.Collections.Generic.List<string> tmps = ((global::TorneVik.Common.TaggedScoreUpdateRequest)obj).Tags;
				// A null Tags list writes nothing, and so does an empty one. Read cannot tell the
				// two apart and leaves Tags at the object's initial value in both cases.
				if (tmps != null)
				{
					global::System.Collections.Generic.List<string> vals = (global::System.Collections.Generic.List<string>)(tmps);
					// Each tag gets its own field-1 header followed by a length-prefixed string.
					// For example, ["a","b"] produces two consecutive entries, in list order.
					foreach (global::System.String val in vals)
					{
						global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
						global::ProtoBuf.ProtoWriter.WriteString(val, writer);
					}
				}
			}
			{
				// Score is written unconditionally, so a score of 0 is still sent as field 2 with
				// value 0.
				System.Int64 val = ((global::TorneVik.Common.TaggedScoreUpdateRequest)obj).Score;
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
				global::ProtoBuf.ProtoWriter.WriteInt64(val, writer);
			}
			{
				// Nullable like the leaderboard fields: absent when null, and read back as a
				// Nullable holding the value when present.
				global::System.Nullable<int> tmp = ((global::TorneVik.Common.TaggedScoreUpdateRequest)obj).SessionTokenUserId;
				if (tmp != null)
				{
					global::System.Int32 val = tmp.GetValueOrDefault();
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
					global::ProtoBuf.ProtoWriter.WriteInt32(val, writer);
				}
			}
		}
		/// <summary>
		/// Reads TaggedScoreUpdateRequest into obj or a new instance. Tags are appended to any list
		/// the object already holds rather than replacing it.
		/// </summary>
		private static global::TorneVik.Common.TaggedScoreUpdateRequest Read(global::TorneVik.Common.TaggedScoreUpdateRequest obj, global::ProtoBuf.ProtoReader reader)
		{
			int fieldNumber;
			while ((fieldNumber = reader.ReadFieldHeader()) > 0)
				switch (fieldNumber)
				{
					case 1:
						{
							if (obj == null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.TaggedScoreUpdateRequest(), reader); }
							// The existing Tags list is reused. Reading a stream with ["a"] into
							// an object that already has ["x"] gives ["x","a"].
							global::System.Collections.Generic.List<string> tmps = ((global::TorneVik.Common.TaggedScoreUpdateRequest)obj).Tags;
							// oldTags keeps the original reference so the code can tell afterwards
							// whether it had to allocate a new list.
							global::System.Collections.Generic.List<string> oldTags = tmps;
							if (tmps == null) { tmps = new global::System.Collections.Generic.List<string>(); }
							// Saved before the loop because this is the field number that every
							// further consecutive tag must carry.
							int tmpFieldNumber = reader.FieldNumber;
							// The first tag's header was already consumed by the outer loop, hence
							// do-while. TryReadFieldHeader consumes the next header only if it has
							// the same field number, so one run of adjacent tags is read in one
							// pass and any other field is left for the outer loop.
							do
							{
								tmps.Add(reader.ReadString());
							}
							while (reader.TryReadFieldHeader(tmpFieldNumber));
							// The property is assigned only when a new list was created. If tags
							// are split by other fields, the second run re-enters case 1, finds
							// the list already assigned and appends to it.
							oldTags = object.ReferenceEquals(oldTags, tmps) ? null : tmps;
							if ((null != oldTags)) { ((global::TorneVik.Common.TaggedScoreUpdateRequest)obj).Tags = tmps; }
						}
						break;
					case 2:
						if (obj == null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.TaggedScoreUpdateRequest(), reader); }
						{
							// ReadInt64 matches the WriteInt64 used for Score. A Score field
							// appearing twice keeps the last value.
							System.Int64 val = reader.ReadInt64();
							((global::TorneVik.Common.TaggedScoreUpdateRequest)obj).Score = val;
						}
						break;
					case 3:
						if (obj == null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.TaggedScoreUpdateRequest(), reader); }
						{
							global::System.Nullable<int> pr = new global::System.Nullable<int>(reader.ReadInt32());
							((global::TorneVik.Common.TaggedScoreUpdateRequest)obj).SessionTokenUserId = pr;
						}
						break;
					default:
						if (obj == null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.TaggedScoreUpdateRequest(), reader); }
						// Skipping consumes the unknown field's payload according to its wire
						// type, so the next header is read from the right position.
						reader.SkipField();
						break;
				}
			if (obj == null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.TaggedScoreUpdateRequest(), reader); }
			return ((global::TorneVik.Common.TaggedScoreUpdateRequest)(object)(obj));
		}

		/// <summary>
		/// Writes UnclaimedRewardsResponse: each reward entry as a nested message in repeated field
		/// 1, then Version in field 2 when it is not null.
		/// </summary>
		private static void Write(global::TorneVik.Common.UnclaimedRewardsResponse obj, global::ProtoBuf.ProtoWriter writer)
		{
			if (((global::TorneVik.Common.UnclaimedRewardsResponse)obj).GetType() != typeof(global::TorneVik.Common.UnclaimedRewardsResponse)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.UnclaimedRewardsResponse), ((global::TorneVik.Common.UnclaimedRewardsResponse)obj).GetType());
			{
				global::System.Collections.Generic.List<global::TorneVik.Common.RewardInboxEntryModel> tmps = ((global::TorneVik.Common.UnclaimedRewardsResponse)obj).UnclaimedRewards;
				if (tmps != null)
				{
					global::System.Collections.Generic.List<global::TorneVik.Common.RewardInboxEntryModel> vals = (global::System.Collections.Generic.List<global::TorneVik.Common.RewardInboxEntryModel>)(tmps);
					foreach (global::TorneVik.Common.RewardInboxEntryModel val in vals)
					{
						// The String wire type means length-delimited, which protocol buffers uses
						// for nested messages as well as for text.
						global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
						// StartSubItem and EndSubItem bracket the nested write so the entry's
						// length prefix covers exactly the bytes the inner Write produces. Each
						// token must go back to its own EndSubItem, with nesting closed innermost
						// first.
						global::ProtoBuf.SubItemToken tok1 = global::ProtoBuf.ProtoWriter.StartSubItem(val, writer);
						// Overload resolution picks the RewardInboxEntryModel Write from the
						// static type of val.
						Write(val, writer);
						global::ProtoBuf.ProtoWriter.EndSubItem(tok1, writer);
					}
				}
			}
			{
				global::System.String val = ((global::TorneVik.Common.UnclaimedRewardsResponse)obj).Version;
				if (val != null)
				{
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
					global::ProtoBuf.ProtoWriter.WriteString(val, writer);
				}
			}
		}
		/// <summary>
		/// Reads UnclaimedRewardsResponse. Reward entries are appended to any existing list by the
		/// same rules as tags, and Version is replaced only by a non-null string.
		/// </summary>
		private static global::TorneVik.Common.UnclaimedRewardsResponse Read(global::TorneVik.Common.UnclaimedRewardsResponse obj, global::ProtoBuf.ProtoReader reader)
		{
			int fieldNumber;
			while ((fieldNumber = reader.ReadFieldHeader()) > 0)
				switch (fieldNumber)
				{
					case 1:
						{
							if (obj == null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.UnclaimedRewardsResponse(), reader); }
							global::System.Collections.Generic.List<global::TorneVik.Common.RewardInboxEntryModel> tmps = ((global::TorneVik.Common.UnclaimedRewardsResponse)obj).UnclaimedRewards;
							global::System.Collections.Generic.List<global::TorneVik.Common.RewardInboxEntryModel> oldUnclaimedRewards = tmps;
							// A list is allocated only when the object has none. The reference
							// check below uses this to decide whether the property needs
							// assigning.
							if (tmps == null) { tmps = new global::System.Collections.Generic.List<global::TorneVik.Common.RewardInboxEntryModel>(); }
							int tmpFieldNumber = reader.FieldNumber;
							do
							{
								global::System.Collections.Generic.List<global::TorneVik.Common.RewardInboxEntryModel> tmp1 = tmps;
								// StartSubItem limits the reader to the entry's length-prefixed
								// bytes. As a result, the inner Read's header loop stops at the
								// entry's end instead of consuming the parent's fields.
								global::ProtoBuf.SubItemToken tok1 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
								// Passing null makes every entry a fresh instance. Incoming
								// entries are never merged into items already in the list, only
								// added after them.
								TorneVik.Common.RewardInboxEntryModel val1 = Read((global::TorneVik.Common.RewardInboxEntryModel)null, reader);
								// EndSubItem restores the parent's limit. It has to run before
								// TryReadFieldHeader looks for the next entry.
								global::ProtoBuf.ProtoReader.EndSubItem(tok1, reader);
								tmp1.Add(val1);
							}
							while (reader.TryReadFieldHeader(tmpFieldNumber));
							// Same rule as for tags: an existing list was filled in place, so only
							// a newly created one is stored on the object.
							oldUnclaimedRewards = object.ReferenceEquals(oldUnclaimedRewards, tmps) ? null : tmps;
							if ((null != oldUnclaimedRewards)) { ((global::TorneVik.Common.UnclaimedRewardsResponse)obj).UnclaimedRewards = tmps; }
						}
						break;
					case 2:
						if (obj == null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.UnclaimedRewardsResponse(), reader); }
						{
							global::System.String val = reader.ReadString();
							// The non-null check means a read never replaces Version with null.
							if (val != null)
								((global::TorneVik.Common.UnclaimedRewardsResponse)obj).Version = val;
						}
						break;
					default:
						if (obj == null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.UnclaimedRewardsResponse(), reader); }
						reader.SkipField();
						break;
				}
			if (obj == null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.UnclaimedRewardsResponse(), reader); }
			return ((global::TorneVik.Common.UnclaimedRewardsResponse)(object)(obj));
		}

		/// <summary>
		/// Writes the Response wrapper. Error (1), IsSuccess (2) and Trace (3) are reached through
		/// the non-generic Response type, then the payload Data goes in field 101.
		/// </summary>
		private static void Write(global::TorneVik.Common.Response<global::TorneVik.Common.UnclaimedRewardsResponse> obj, global::ProtoBuf.ProtoWriter writer)
		{
			if (((global::TorneVik.Common.Response<global::TorneVik.Common.UnclaimedRewardsResponse>)obj).GetType() != typeof(global::TorneVik.Common.Response<global::TorneVik.Common.UnclaimedRewardsResponse>)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.Response<global::TorneVik.Common.UnclaimedRewardsResponse>), ((global::TorneVik.Common.Response<global::TorneVik.Common.UnclaimedRewardsResponse>)obj).GetType());
			{
				// The cast to the base Response reaches the Error property there. A null Error
				// writes nothing, so the reader keeps whatever Error it had.
				global::TorneVik.Common.Error tmp = ((global::TorneVik.Common.Response)((global::TorneVik.Common.Response<global::TorneVik.Common.UnclaimedRewardsResponse>)obj)).Error;
				if (tmp != null)
				{
					{
						global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
						// The Error is written as its own length-prefixed sub-message through the
						// Error overload.
						global::ProtoBuf.SubItemToken tok = global::ProtoBuf.ProtoWriter.StartSubItem(tmp, writer);
						Write(tmp, writer);
						global::ProtoBuf.ProtoWriter.EndSubItem(tok, writer);
					}
				}
			}
			{
				// IsSuccess is always written, so a failed response carries an explicit false.
				System.Boolean val = ((global::TorneVik.Common.Response)((global::TorneVik.Common.Response<global::TorneVik.Common.UnclaimedRewardsResponse>)obj)).IsSuccess;
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
				global::ProtoBuf.ProtoWriter.WriteBoolean(val, writer);
			}
			{
				global::System.String val = ((global::TorneVik.Common.Response)((global::TorneVik.Common.Response<global::TorneVik.Common.UnclaimedRewardsResponse>)obj)).Trace;
				if (val != null)
				{
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
					global::ProtoBuf.ProtoWriter.WriteString(val, writer);
				}
			}
			{
				global::TorneVik.Common.UnclaimedRewardsResponse tmp = ((global::TorneVik.Common.Response<global::TorneVik.Common.UnclaimedRewardsResponse>)obj).Data;
				if (tmp != null)
				{
					{
						// Data uses field 101, a number distinct from the base fields 1–3. Read
						// matches case 101 to route the bytes back into Data.
						global::ProtoBuf.ProtoWriter.WriteFieldHeader(101, global::ProtoBuf.WireType.String, writer);
						global::ProtoBuf.SubItemToken tok1 = global::ProtoBuf.ProtoWriter.StartSubItem(tmp, writer);
						Write(tmp, writer);
						global::ProtoBuf.ProtoWriter.EndSubItem(tok1, writer);
					}
				}
			}
		}
		/// <summary>
		/// Reads the Response wrapper. The nested Error and Data are merged into any instances
		/// already on the object rather than replacing them.
		/// </summary>
		private static global::TorneVik.Common.Response<global::TorneVik.Common.UnclaimedRewardsResponse> Read(global::TorneVik.Common.Response<global::TorneVik.Common.UnclaimedRewardsResponse> obj, global::ProtoBuf.ProtoReader reader)
		{
			int fieldNumber;
			while ((fieldNumber = reader.ReadFieldHeader()) > 0)
				switch (fieldNumber)
				{
					case 1:
						if (obj == null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.Response<global::TorneVik.Common.UnclaimedRewardsResponse>(), reader); }
						{
							global::TorneVik.Common.Error tmp = ((global::TorneVik.Common.Response)((global::TorneVik.Common.Response<global::TorneVik.Common.UnclaimedRewardsResponse>)obj)).Error;
							global::ProtoBuf.SubItemToken tok1 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
							// The current Error, possibly null, is passed in, so an existing Error
							// is updated in place and a null one is left to the Error Read to
							// create.
							global::TorneVik.Common.Error pr = Read((global::TorneVik.Common.Error)tmp, reader);
							global::ProtoBuf.ProtoReader.EndSubItem(tok1, reader);
							// Assignment happens only for a non-null result, so this path never
							// clears an Error that is already set.
							if (pr != null) { ((global::TorneVik.Common.Response)((global::TorneVik.Common.Response<global::TorneVik.Common.UnclaimedRewardsResponse>)obj)).Error = pr; }
						}
						break;
					case 2:
						if (obj == null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.Response<global::TorneVik.Common.UnclaimedRewardsResponse>(), reader); }
						{
							System.Boolean val = reader.ReadBoolean();
							((global::TorneVik.Common.Response)((global::TorneVik.Common.Response<global::TorneVik.Common.UnclaimedRewardsResponse>)obj)).IsSuccess = (bool)val;
						}
						break;
					case 3:
						if (obj == null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.Response<global::TorneVik.Common.UnclaimedRewardsResponse>(), reader); }
						{
							global::System.String val = reader.ReadString();
							if (val != null)
								((global::TorneVik.Common.Response)((global::TorneVik.Common.Response<global::TorneVik.Common.UnclaimedRewardsResponse>)obj)).Trace = val;
						}
						break;
					case 101:
						if (obj == null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.Response<global::TorneVik.Common.UnclaimedRewardsResponse>(), reader); }
						{
							global::TorneVik.Common.UnclaimedRewardsResponse tmp = ((global::TorneVik.Common.Response<global::TorneVik.Common.UnclaimedRewardsResponse>)obj).Data;
							global::ProtoBuf.SubItemToken tok = global::ProtoBuf.ProtoReader.StartSubItem(reader);
							// Same merge pattern as Error: an existing Data is updated in place;
							// otherwise the UnclaimedRewardsResponse Read creates one.
							global::TorneVik.Common.UnclaimedRewardsResponse pr = Read((global::TorneVik.Common.UnclaimedRewardsResponse)tmp, reader);
							global::ProtoBuf.ProtoReader.EndSubItem(tok, reader);
							if (pr != null) { ((global::TorneVik.Common.Response<global::TorneVik.Common.UnclaimedRewardsResponse>)obj).Data = pr; }
						}
						break;
					default:
						if (obj == null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.Response<global::TorneVik.Common.UnclaimedRewardsResponse>(), reader); }
						reader.SkipField();
						break;
				}
			if (obj == null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.Response<global::TorneVik.Common.UnclaimedRewardsResponse>(), reader); }
			return ((global::TorneVik.Common.Response<global::TorneVik.Common.UnclaimedRewardsResponse>)(object)(obj));
		}

		/// <summary>
		/// TorneVikEventCategory travels as a single string in field 1. A null InternalValue writes
		/// nothing and reads back as the constructor's value.
		/// </summary>
		private static void Write(global::TorneVik.Common.TorneVikEventCategory obj, global::ProtoBuf.ProtoWriter writer)
		{
			// Same exact-type guard as the other Write overloads: a subclass of the category is
			// rejected instead of being written as its base.
			if (((global::TorneVik.Common.TorneVikEventCategory)obj).GetType() != typeof(global::TorneVik.Common.TorneVikEventCategory)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.TorneVikEventCategory), ((global::TorneVik.Common.TorneVikEventCategory)obj).GetType());
			{
				global::System.String val = ((global::TorneVik.Common.TorneVikEventCategory)obj).InternalValue;
				if (val != null)
				{
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
					global::ProtoBuf.ProtoWriter.WriteString(val, writer);
				}
			}
		}
		/// <summary>
		/// Reads the category: a non-null string in field 1 replaces InternalValue, and any other
		/// field number is skipped.
		/// </summary>
		private static global::TorneVik.Common.TorneVikEventCategory Read(global::TorneVik.Common.TorneVikEventCategory obj, global::ProtoBuf.ProtoReader reader)
		{
			int fieldNumber;
			while ((fieldNumber = reader.ReadFieldHeader()) > 0)
				switch (fieldNumber)
				{
					case 1:
						if (obj == null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.TorneVikEventCategory(), reader); }
						{
							global::System.String val = reader.ReadString();
							if (val != null)
								((global::TorneVik.Common.TorneVikEventCategory)obj).InternalValue = val;
						}
						break;
					default:
						if (obj == null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.TorneVikEventCategory(), reader); }
						reader.SkipField();
						break;
				}
			if (obj == null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.TorneVikEventCategory(), reader); }
			return ((global::TorneVik.Common.TorneVikEventCategory)(object)(obj));
		}

		/// <summary>
		/// Writes FtueLessonModel. Strings go out only when non-null, ScreenTrigger uses an
		/// explicit member-to-number mapping in field 3, three ints are always written, and each
		/// slide is a nested message in repeated field 9.
		/// </summary>
		private static void Write(global::TorneVik.Common.FtueLessonModel obj, global::ProtoBuf.ProtoWriter writer)
		{
			if (((global::TorneVik.Common.FtueLessonModel)obj).GetType() != typeof(global::TorneVik.Common.FtueLessonModel)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.FtueLessonModel), ((global::TorneVik.Common.FtueLessonModel)obj).GetType());
			{
				global::System.String val = ((global::TorneVik.Common.FtueLessonModel)obj).Id;
				if (val != null)
				{
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
					global::ProtoBuf.ProtoWriter.WriteString(val, writer);
				}
			}
			{
				global::System.String val = ((global::TorneVik.Common.FtueLessonModel)obj).Name;
				if (val != null)
				{
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
					global::ProtoBuf.ProtoWriter.WriteString(val, writer);
				}
			}
			{
				global::TorneVik.Common.ScreenTrigger val = ((global::TorneVik.Common.FtueLessonModel)obj).ScreenTrigger;
				// The header is written before the switch, so on the exception path the field-3
				// header has already reached the writer.
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
				// Each member maps to a fixed number from 0 to 43; for example, IN_GAME_GAME is
				// written as 6. The wire number is tied to the member and not its underlying
				// value, so reordering the enum does not change it. A new member with no case here
				// makes the write throw.
				switch (val)
				{
					case global::TorneVik.Common.ScreenTrigger.None:
						global::ProtoBuf.ProtoWriter.WriteInt32((int)0, writer);
						break;
					case global::TorneVik.Common.ScreenTrigger.POST_MATCH_SUMMARY_WIN:
						global::ProtoBuf.ProtoWriter.WriteInt32((int)1, writer);
						break;
					case global::TorneVik.Common.ScreenTrigger.POST_MATCH_SUMMARY_TURN_EXPIRED:
						global::ProtoBuf.ProtoWriter.WriteInt32((int)2, writer);
						break;
					case global::TorneVik.Common.ScreenTrigger.POST_MATCH_SUMMARY_LOSS:
						global::ProtoBuf.ProtoWriter.WriteInt32((int)3, writer);
						break;
					case global::TorneVik.Common.ScreenTrigger.POST_MATCH_SUMMARY_DRAW:
						global::ProtoBuf.ProtoWriter.WriteInt32((int)4, writer);
						break;
					case global::TorneVik.Common.ScreenTrigger.SIDEMENU_APPEARED:
						global::ProtoBuf.ProtoWriter.WriteInt32((int)5, writer);
						break;
					case global::TorneVik.Common.ScreenTrigger.IN_GAME_GAME:
						global::ProtoBuf.ProtoWriter.WriteInt32((int)6, writer);
						break;
					case global::TorneVik.Common.ScreenTrigger.IN_GAME_BOARD:
						global::ProtoBuf.ProtoWriter.WriteInt32((int)7, writer);
						break;
					case global::TorneVik.Common.ScreenTrigger.IN_GAME_RACK:
						global::ProtoBuf.ProtoWriter.WriteInt32((int)8, writer);
						break;
					case global::TorneVik.Common.ScreenTrigger.IN_GAME_PLAY_BUTTON:
						global::ProtoBuf.ProtoWriter.WriteInt32((int)9, writer);
						break;
					case global::TorneVik.Common.ScreenTrigger.IN_GAME_SWAP:
						global::ProtoBuf.ProtoWriter.WriteInt32((int)10, writer);
						break;
					case global::TorneVik.Common.ScreenTrigger.IN_GAME_SKIP_TURN:
						global::ProtoBuf.ProtoWriter.WriteInt32((int)11, writer);
						break;
					case global::TorneVik.Common.ScreenTrigger.IN_GAME_TIMER:
						global::ProtoBuf.ProtoWriter.WriteInt32((int)12, writer);
						break;
					case global::TorneVik.Common.ScreenTrigger.IN_GAME_CHAT_BUTTON:
						global::ProtoBuf.ProtoWriter.WriteInt32((int)13, writer);
						break;
					case global::TorneVik.Common.ScreenTrigger.IN_GAME_CHAT_DOCK:
						global::ProtoBuf.ProtoWriter.WriteInt32((int)14, writer);
						break;
					case global::TorneVik.Common.ScreenTrigger.IN_GAME_SHUFFLE:
						global::ProtoBuf.ProtoWriter.WriteInt32((int)15, writer);
						break;
					case global::TorneVik.Common.ScreenTrigger.IN_GAME_WHICH_BETTER:
						global::ProtoBuf.ProtoWriter.WriteInt32((int)16, writer);
						break;
					case global::TorneVik.Common.ScreenTrigger.IN_GAME_POWERUP_PASS:
						global::ProtoBuf.ProtoWriter.WriteInt32((int)17, writer);
						break;
					case global::TorneVik.Common.ScreenTrigger.IN_GAME_POWERUP_ADD_TIME:
						global::ProtoBuf.ProtoWriter.WriteInt32((int)18, writer);
						break;
					case global::TorneVik.Common.ScreenTrigger.IN_GAME_POWERUP_VENGEANCE:
						global::ProtoBuf.ProtoWriter.WriteInt32((int)19, writer);
						break;
					case global::TorneVik.Common.ScreenTrigger.IN_GAME_POWERUP_EXTRA_TURN:
						global::ProtoBuf.ProtoWriter.WriteInt32((int)20, writer);
						break;
					case global::TorneVik.Common.ScreenTrigger.IN_GAME_POWERUP_RED_LETTER:
						global::ProtoBuf.ProtoWriter.WriteInt32((int)21, writer);
						break;
					case global::TorneVik.Common.ScreenTrigger.IN_GAME_POWERUP_REVERSE:
						global::ProtoBuf.ProtoWriter.WriteInt32((int)22, writer);
						break;
					case global::TorneVik.Common.ScreenTrigger.IN_GAME_POWERUP_WHAMMY:
						global::ProtoBuf.ProtoWriter.WriteInt32((int)23, writer);
						break;
					case global::TorneVik.Common.ScreenTrigger.IN_GAME_POWERUP_100:
						global::ProtoBuf.ProtoWriter.WriteInt32((int)24, writer);
						break;
					case global::TorneVik.Common.ScreenTrigger.IN_GAME_POWERUP_IGNORE_RIGHT:
						global::ProtoBuf.ProtoWriter.WriteInt32((int)25, writer);
						break;
					case global::TorneVik.Common.ScreenTrigger.IN_GAME_POWERUP_POINT_SWAP:
						global::ProtoBuf.ProtoWriter.WriteInt32((int)26, writer);
						break;
					case global::TorneVik.Common.ScreenTrigger.IN_GAME_POWERUP_TEMPT_FATE:
						global::ProtoBuf.ProtoWriter.WriteInt32((int)27, writer);
						break;
					case global::TorneVik.Common.ScreenTrigger.IN_GAME_POWERUP_DEVIL_DEAL:
						global::ProtoBuf.ProtoWriter.WriteInt32((int)28, writer);
						break;
					case global::TorneVik.Common.ScreenTrigger.IN_GAME_POWERUP_BETTER_FOURTH:
						global::ProtoBuf.ProtoWriter.WriteInt32((int)29, writer);
						break;
					case global::TorneVik.Common.ScreenTrigger.IN_GAME_POWERUP_TILE_DESSERT:
						global::ProtoBuf.ProtoWriter.WriteInt32((int)30, writer);
						break;
					case global::TorneVik.Common.ScreenTrigger.IN_GAME_POWERUP_CHALLENGE_ONE:
						global::ProtoBuf.ProtoWriter.WriteInt32((int)31, writer);
						break;
					case global::TorneVik.Common.ScreenTrigger.IN_GAME_POWERUP_CHALLENGE_ALL:
						global::ProtoBuf.ProtoWriter.WriteInt32((int)32, writer);
						break;
					case global::TorneVik.Common.ScreenTrigger.IN_GAME_POWERUP_DOUBLE_WORD_SCORE:
						global::ProtoBuf.ProtoWriter.WriteInt32((int)33, writer);
						break;
					case global::TorneVik.Common.ScreenTrigger.IN_GAME_POWERUP_DOUBLE_TILE_SCORE:
						global::ProtoBuf.ProtoWriter.WriteInt32((int)34, writer);
						break;
					case global::TorneVik.Common.ScreenTrigger.IN_GAME_POWERUP_ONLY_PLAY_QY:
						global::ProtoBuf.ProtoWriter.WriteInt32((int)35, writer);
						break;
					case global::TorneVik.Common.ScreenTrigger.IN_GAME_POWERUP_REMOVE_TILE:
						global::ProtoBuf.ProtoWriter.WriteInt32((int)36, writer);
						break;
					case global::TorneVik.Common.ScreenTrigger.IN_GAME_POWERUP_INFERIOR_TILE:
						global::ProtoBuf.ProtoWriter.WriteInt32((int)37, writer);
						break;
					case global::TorneVik.Common.ScreenTrigger.IN_GAME_POWERUP_SUPERIOR_TILE:
						global::ProtoBuf.ProtoWriter.WriteInt32((int)38, writer);
						break;
					case global::TorneVik.Common.ScreenTrigger.IN_GAME_POWERUP_INVISIBLE_TILE:
						global::ProtoBuf.ProtoWriter.WriteInt32((int)39, writer);
						break;
					case global::TorneVik.Common.ScreenTrigger.IN_GAME_POWERUP_CORROSIVE_TILE:
						global::ProtoBuf.ProtoWriter.WriteInt32((int)40, writer);
						break;
					case global::TorneVik.Common.ScreenTrigger.IN_GAME_POWERUP_GEM_STORM:
						global::ProtoBuf.ProtoWriter.WriteInt32((int)41, writer);
						break;
					case global::TorneVik.Common.ScreenTrigger.IN_GAME_POWERUP_SINGULARITY:
						global::ProtoBuf.ProtoWriter.WriteInt32((int)42, writer);
						break;
					case global::TorneVik.Common.ScreenTrigger.MATCHMAKING:
						global::ProtoBuf.ProtoWriter.WriteInt32((int)43, writer);
						break;
					default:
						// A value with no case, such as an integer cast to ScreenTrigger outside
						// the listed members, throws here instead of writing an unmapped number.
						global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, val);
						break;
				}
			}
			{
				// Priority, MinPlayerLevel and MaxDaysSinceInstall are written even when 0, each
				// as an Int32 varint in fields 4 to 6.
				System.Int32 val = ((global::TorneVik.Common.FtueLessonModel)obj).Priority;
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
				global::ProtoBuf.ProtoWriter.WriteInt32(val, writer);
			}
			{
				System.Int32 val = ((global::TorneVik.Common.FtueLessonModel)obj).MinPlayerLevel;
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
				global::ProtoBuf.ProtoWriter.WriteInt32(val, writer);
			}
			{
				System.Int32 val = ((global::TorneVik.Common.FtueLessonModel)obj).MaxDaysSinceInstall;
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, writer);
				global::ProtoBuf.ProtoWriter.WriteInt32(val, writer);
			}
			{
				// IntroImageUrl and MinClientVersion are omitted when null, so a reader keeps its
				// own value for them.
				global::System.String val = ((global::TorneVik.Common.FtueLessonModel)obj).IntroImageUrl;
				if (val != null)
				{
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.String, writer);
					global::ProtoBuf.ProtoWriter.WriteString(val, writer);
				}
			}
			{
				global::System.String val = ((global::TorneVik.Common.FtueLessonModel)obj).MinClientVersion;
				if (val != null)
				{
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.String, writer);
					global::ProtoBuf.ProtoWriter.WriteString(val, writer);
				}
			}
			{
				// Slides use the same repeated nested pattern as reward entries: a null or empty
				// list writes nothing, and otherwise each slide gets a field-9 header and a
				// length-prefixed body, in list order.
				global::System.Collections.Generic.List<global::TorneVik.Common.FtueLessonSlideModel> tmps = ((global::TorneVik.Common.FtueLessonModel)obj).Slides;
				if (tmps != null)
				{
					global::System.Collections.Generic.List<global::TorneVik.Common.FtueLessonSlideModel> vals = (global::System.Collections.Generic.List<global::TorneVik.Common.FtueLessonSlideModel>)(tmps);
					foreach (global::TorneVik.Common.FtueLessonSlideModel val in vals)
					{
						global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.String, writer);
						global::ProtoBuf.SubItemToken tok4 = global::ProtoBuf.ProtoWriter.StartSubItem(val, writer);
						// Dispatches to the FtueLessonSlideModel Write overload, whose output is
						// enclosed by the tok4 sub-item.
						Write(val, writer);
						global::ProtoBuf.ProtoWriter.EndSubItem(tok4, writer);
					}
				}
			}
		}
	}
}
