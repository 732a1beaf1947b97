/*
 * Converts player state, custom statistics, score ranges, user info and several enums to and from
 * the protobuf wire format through protobuf-net's low-level ProtoWriter and ProtoReader. Each
 * Write emits its fields in ascending field-number order. Nested messages are written by calling
 * another Write overload of this partial class between StartSubItem and EndSubItem. Each message
 * Read loops over field headers, creates its object when the first field arrives if none was
 * passed in, and skips unknown fields. Enums are mapped to fixed wire numbers, and unknown values
 * are passed to ThrowEnumException.
 */
using Pantheon.Common;
using ProtoBuf;
using ProtoBuf.Meta;
using System;
using System.Collections.Generic;
using TorneVik.Common;

namespace Pantheon.Client
{
	public sealed partial class Serializers :
		TypeModel
	{
		/// <summary>
		/// Any instance whose runtime type is a subclass goes to ThrowUnexpectedSubtype instead of
		/// being written with only its base fields. UserId, Score, HasHiddenGame and PlayerType are
		/// written even when they hold default values, so they always appear on the wire.
		/// </summary>
		static void Write(PlayerStateBase state,ProtoWriter writer)
		{
			if(state.GetType() != typeof(PlayerStateBase))
				ThrowUnexpectedSubtype(typeof(PlayerStateBase),state.GetType());
			int userId = state.UserId;
			ProtoWriter.WriteFieldHeader(1,WireType.Variant,writer);
			ProtoWriter.WriteInt32(userId,writer);
			int score = state.Score;
			ProtoWriter.WriteFieldHeader(2,WireType.Variant,writer);
			ProtoWriter.WriteInt32(score,writer);
			// Field 3 is emitted only when ScoreForAward has a value. A null therefore travels as
			// an absent field, and Read leaves the property as it found it.
			int? scoreForAward = state.ScoreForAward;
			if(scoreForAward != null)
			{
				int awardScore = scoreForAward.GetValueOrDefault();
				ProtoWriter.WriteFieldHeader(3,WireType.Variant,writer);
				ProtoWriter.WriteInt32(awardScore,writer);
			}
			bool hasHiddenGame = state.HasHiddenGame;
			ProtoWriter.WriteFieldHeader(4,WireType.Variant,writer);
			ProtoWriter.WriteBoolean(hasHiddenGame,writer);
			// BclHelpers writes the DateTime as a length-delimited nested value, which is why the
			// header uses WireType.String rather than Variant.
			DateTime? lastNudgeDate = state.LastNudgeDate;
			if(lastNudgeDate != null)
			{
				DateTime nudgeDate = lastNudgeDate.GetValueOrDefault();
				ProtoWriter.WriteFieldHeader(5,WireType.String,writer);
				BclHelpers.WriteDateTime(nudgeDate,writer);
			}
			// Scores go out unpacked, with one field-6 header per element. A null list and an
			// empty list both write nothing, so the reader cannot tell them apart.
			List<int> scores = state.Scores;
			if(scores != null)
			{
				foreach(int item in scores)
				{
					ProtoWriter.WriteFieldHeader(6,WireType.Variant,writer);
					ProtoWriter.WriteInt32(item,writer);
				}
			}
			// Each statistic becomes its own length-prefixed field-7 message. Every StartSubItem
			// token must be closed by the matching EndSubItem before the next field is written.
			List<CustomStatistic> statistics = state.CustomStatistics;
			if(statistics != null)
			{
				foreach(CustomStatistic statistic in statistics)
				{
					ProtoWriter.WriteFieldHeader(7,WireType.String,writer);
					SubItemToken token = ProtoWriter.StartSubItem(statistic,writer);
					Write(statistic,writer);
					ProtoWriter.EndSubItem(token,writer);
				}
			}
			List<CommodityCredit> awards = state.Awards;
			if(awards != null)
			{
				foreach(CommodityCredit award in awards)
				{
					ProtoWriter.WriteFieldHeader(8,WireType.String,writer);
					SubItemToken token = ProtoWriter.StartSubItem(award,writer);
					Write(award,writer);
					ProtoWriter.EndSubItem(token,writer);
				}
			}
			// PlayerType is widened to int here, but Read narrows it back through a checked sbyte,
			// so only values from -128 to 127 survive a round trip.
			PlayerType playerType = state.PlayerType;
			ProtoWriter.WriteFieldHeader(9,WireType.Variant,writer);
			ProtoWriter.WriteInt32((int)playerType,writer);
		}

		/// <summary>
		/// When state is passed in, incoming fields are merged into that instance. When it is null,
		/// an instance is created on the first field and registered with the reader via NoteObject
		/// before any value is stored on it.
		/// </summary>
		static PlayerStateBase Read(PlayerStateBase state,ProtoReader reader)
		{
			int field;
			// ReadFieldHeader returns 0 at the end of the current message or sub-item, which ends
			// the loop.
			while((field = reader.ReadFieldHeader()) > 0)
			{
				int value;
				switch(field)
				{
				case 1:
				{
					if(state == null)
					{
						var created = new PlayerStateBase();
						ProtoReader.NoteObject(created,reader);
						state = created;
					}
					value = reader.ReadInt32();
					state.UserId = value;
					continue;
				}
				case 2:
				{
					if(state == null)
					{
						var created = new PlayerStateBase();
						ProtoReader.NoteObject(created,reader);
						state = created;
					}
					value = reader.ReadInt32();
					state.Score = value;
					continue;
				}
				case 3:
				{
					if(state == null)
					{
						var created = new PlayerStateBase();
						ProtoReader.NoteObject(created,reader);
						state = created;
					}
					state.ScoreForAward = new int?(reader.ReadInt32());
					continue;
				}
				case 4:
				{
					if(state == null)
					{
						var created = new PlayerStateBase();
						ProtoReader.NoteObject(created,reader);
						state = created;
					}
					bool hasHiddenGame = reader.ReadBoolean();
					state.HasHiddenGame = hasHiddenGame;
					continue;
				}
				case 5:
				{
					if(state == null)
					{
						var created = new PlayerStateBase();
						ProtoReader.NoteObject(created,reader);
						state = created;
					}
					state.LastNudgeDate = new DateTime?(BclHelpers.ReadDateTime(reader));
					continue;
				}
				case 6:
				{
					if(state == null)
					{
						var created = new PlayerStateBase();
						ProtoReader.NoteObject(created,reader);
						state = created;
					}
					// An existing list is appended to in place, while a missing list is replaced
					// by a new one. For example, if Scores already holds [5] and the wire carries
					// 7 and 9, the result is [5, 7, 9].
					List<int> scores = state.Scores;
					List<int> original = scores;
					if(scores == null)
					{
						scores = new List<int>();
					}
					// Both encodings are accepted. A non-String wire type means unpacked values,
					// and TryReadFieldHeader keeps consuming consecutive field-6 entries. A String
					// wire type means a packed block of varints read until the sub-item ends.
					if(reader.WireType != WireType.String)
					{
						value = reader.FieldNumber;
						do
						{
							scores.Add(reader.ReadInt32());
						}
						while(reader.TryReadFieldHeader(value));
					}
					else
					{
						SubItemToken token = ProtoReader.StartSubItem(reader);
						while(ProtoReader.HasSubValue(WireType.Variant,reader))
						{
							scores.Add(reader.ReadInt32());
						}
						ProtoReader.EndSubItem(token,reader);
					}
					// The setter is called only when a new list was created. When the list already
					// existed, it was filled in place and needs no reassignment.
					List<int> assigned = original == scores ? null : scores;
					if(assigned != null)
					{
						state.Scores = assigned;
					}
					continue;
				}
				case 7:
				{
					if(state == null)
					{
						var created = new PlayerStateBase();
						ProtoReader.NoteObject(created,reader);
						state = created;
					}
					List<CustomStatistic> statistics = state.CustomStatistics;
					List<CustomStatistic> original = statistics;
					if(statistics == null)
					{
						statistics = new List<CustomStatistic>();
					}
					// Statistics are always length-delimited, so there is no packed branch. Each
					// element is read into a fresh instance because null is passed to the nested
					// Read.
					value = reader.FieldNumber;
					do
					{
						SubItemToken token = ProtoReader.StartSubItem(reader);
						CustomStatistic statistic = Read((CustomStatistic)null,reader);
						ProtoReader.EndSubItem(token,reader);
						statistics.Add(statistic);
					}
					while(reader.TryReadFieldHeader(value));
					List<CustomStatistic> assigned = original == statistics ? null : statistics;
					if(assigned != null)
					{
						state.CustomStatistics = assigned;
					}
					continue;
				}
				case 8:
				{
					if(state == null)
					{
						var created = new PlayerStateBase();
						ProtoReader.NoteObject(created,reader);
						state = created;
					}
					List<CommodityCredit> awards = state.Awards;
					List<CommodityCredit> original = awards;
					if(awards == null)
					{
						awards = new List<CommodityCredit>();
					}
					value = reader.FieldNumber;
					do
					{
						SubItemToken token = ProtoReader.StartSubItem(reader);
						CommodityCredit award = Read((CommodityCredit)null,reader);
						ProtoReader.EndSubItem(token,reader);
						awards.Add(award);
					}
					while(reader.TryReadFieldHeader(value));
					List<CommodityCredit> assigned = original == awards ? null : awards;
					if(assigned != null)
					{
						state.Awards = assigned;
					}
					continue;
				}
				case 9:
				{
					if(state == null)
					{
						var created = new PlayerStateBase();
						ProtoReader.NoteObject(created,reader);
						state = created;
					}
					// The checked narrowing throws OverflowException for wire values outside the
					// sbyte range. For example, 200 fails here even though Write would emit it
					// without complaint.
					PlayerType playerType = (PlayerType)checked((sbyte)reader.ReadInt32());
					state.PlayerType = playerType;
					continue;
				}
				}
				// This point is reached only for field numbers not handled above. The object is
				// still created so that a message made only of unknown fields yields an instance,
				// and SkipField then discards the payload.
				if(state == null)
				{
					var created = new PlayerStateBase();
					ProtoReader.NoteObject(created,reader);
					state = created;
				}
				reader.SkipField();
			}
			// An empty message produces a default instance, so this method does not return null.
			if(state == null)
			{
				var created = new PlayerStateBase();
				ProtoReader.NoteObject(created,reader);
				state = created;
			}
			return state;
		}

		/// <summary>
		/// Name is omitted when null. Value, AggregationMethod and Condition are always written.
		/// The two enums are translated to explicit wire numbers 0–3 rather than cast, so the wire
		/// format does not depend on the enums' underlying values.
		/// </summary>
		static void Write(CustomStatistic statistic,ProtoWriter writer)
		{
			if(statistic.GetType() != typeof(CustomStatistic))
				ThrowUnexpectedSubtype(typeof(CustomStatistic),statistic.GetType());
			string name = statistic.Name;
			if(name != null)
			{
				ProtoWriter.WriteFieldHeader(1,WireType.String,writer);
				ProtoWriter.WriteString(name,writer);
			}
			int value = statistic.Value;
			ProtoWriter.WriteFieldHeader(2,WireType.Variant,writer);
			ProtoWriter.WriteInt32(value,writer);
			AggregationMethod aggregation = statistic.AggregationMethod;
			ProtoWriter.WriteFieldHeader(3,WireType.Variant,writer);
			switch(aggregation)
			{
			case AggregationMethod.SUM:
				ProtoWriter.WriteInt32(0,writer);
				break;
			case AggregationMethod.MAX:
				ProtoWriter.WriteInt32(1,writer);
				break;
			case AggregationMethod.MIN:
				ProtoWriter.WriteInt32(2,writer);
				break;
			case AggregationMethod.AVG:
				ProtoWriter.WriteInt32(3,writer);
				break;
			default:
				ProtoWriter.ThrowEnumException(writer,aggregation);
				break;
			}
			Condition condition = statistic.Condition;
			ProtoWriter.WriteFieldHeader(4,WireType.Variant,writer);
			switch(condition)
			{
			case Condition.ALL_ROUNDS:
				ProtoWriter.WriteInt32(0,writer);
				break;
			case Condition.BLACK_AND_WHITE:
				ProtoWriter.WriteInt32(1,writer);
				break;
			case Condition.COLOR:
				ProtoWriter.WriteInt32(2,writer);
				break;
			case Condition.YOU_WIN:
				ProtoWriter.WriteInt32(3,writer);
				break;
			default:
				ProtoWriter.ThrowEnumException(writer,condition);
				break;
			}
		}

		static CustomStatistic Read(CustomStatistic statistic,ProtoReader reader)
		{
			// These locals receive the decoded enum values in the switches below before being
			// copied onto the statistic.
			AggregationMethod aggregation = default(AggregationMethod);
			Condition condition = default(Condition);
			int field;
			while((field = reader.ReadFieldHeader()) > 0)
			{
				string name;
				int value;
				switch(field)
				{
				case 1:
				{
					if(statistic == null)
					{
						var created = new CustomStatistic();
						ProtoReader.NoteObject(created,reader);
						statistic = created;
					}
					// If ReadString yields null, the existing Name is kept rather than
					// overwritten.
					name = reader.ReadString();
					if(name != null)
					{
						statistic.Name = name;
					}
					continue;
				}
				case 2:
				{
					if(statistic == null)
					{
						var created = new CustomStatistic();
						ProtoReader.NoteObject(created,reader);
						statistic = created;
					}
					value = reader.ReadInt32();
					statistic.Value = value;
					continue;
				}
				case 3:
				{
					if(statistic == null)
					{
						var created = new CustomStatistic();
						ProtoReader.NoteObject(created,reader);
						statistic = created;
					}
					value = reader.ReadInt32();
					// Wire numbers map back in the same order Write uses. For example, 2 becomes
					// MIN, and any value outside 0–3 is passed to ThrowEnumException.
					switch(value)
					{
					case 0:
						aggregation = AggregationMethod.SUM;
						break;
					case 1:
						aggregation = AggregationMethod.MAX;
						break;
					case 2:
						aggregation = AggregationMethod.MIN;
						break;
					case 3:
						aggregation = AggregationMethod.AVG;
						break;
					default:
						reader.ThrowEnumException(typeof(AggregationMethod),value);
						break;
					}
					AggregationMethod method = aggregation;
					statistic.AggregationMethod = method;
					continue;
				}
				case 4:
				{
					if(statistic == null)
					{
						var created = new CustomStatistic();
						ProtoReader.NoteObject(created,reader);
						statistic = created;
					}
					// The same 0–3 mapping as Write's field 4 applies here. For example, 3 becomes
					// YOU_WIN.
					value = reader.ReadInt32();
					switch(value)
					{
					case 0:
						condition = Condition.ALL_ROUNDS;
						break;
					case 1:
						condition = Condition.BLACK_AND_WHITE;
						break;
					case 2:
						condition = Condition.COLOR;
						break;
					case 3:
						condition = Condition.YOU_WIN;
						break;
					default:
						reader.ThrowEnumException(typeof(Condition),value);
						break;
					}
					Condition chosen = condition;
					statistic.Condition = chosen;
					continue;
				}
				}
				if(statistic == null)
				{
					var created = new CustomStatistic();
					ProtoReader.NoteObject(created,reader);
					statistic = created;
				}
				reader.SkipField();
			}
			if(statistic == null)
			{
				var created = new CustomStatistic();
				ProtoReader.NoteObject(created,reader);
				statistic = created;
			}
			return statistic;
		}

		/// <summary>
		/// The condition is written as field 1 of its own message, using the same 0–3 numbering as
		/// field 4 of CustomStatistic.
		/// </summary>
		static void Write(Condition condition,ProtoWriter writer)
		{
			ProtoWriter.WriteFieldHeader(1,WireType.Variant,writer);
			switch(condition)
			{
			case Condition.ALL_ROUNDS:
				ProtoWriter.WriteInt32(0,writer);
				break;
			case Condition.BLACK_AND_WHITE:
				ProtoWriter.WriteInt32(1,writer);
				break;
			case Condition.COLOR:
				ProtoWriter.WriteInt32(2,writer);
				break;
			case Condition.YOU_WIN:
				ProtoWriter.WriteInt32(3,writer);
				break;
			default:
				ProtoWriter.ThrowEnumException(writer,condition);
				break;
			}
		}

		/// <summary>
		/// The value is read directly without a field header, and the condition argument is not
		/// consulted. The result comes only from the wire value, and out-of-range numbers go to
		/// ThrowEnumException.
		/// </summary>
		static Condition Read(Condition condition,ProtoReader reader)
		{
			Condition result = default(Condition);
			int value = reader.ReadInt32();
			switch(value)
			{
			case 0:
				result = Condition.ALL_ROUNDS;
				break;
			case 1:
				result = Condition.BLACK_AND_WHITE;
				break;
			case 2:
				result = Condition.COLOR;
				break;
			case 3:
				result = Condition.YOU_WIN;
				break;
			default:
				reader.ThrowEnumException(typeof(Condition),value);
				break;
			}
			return result;
		}

		/// <summary>
		/// The aggregation method is written as field 1 of its own message, using the 0–3 numbering
		/// shared with CustomStatistic field 3.
		/// </summary>
		static void Write(AggregationMethod method,ProtoWriter writer)
		{
			ProtoWriter.WriteFieldHeader(1,WireType.Variant,writer);
			switch(method)
			{
			case AggregationMethod.SUM:
				ProtoWriter.WriteInt32(0,writer);
				break;
			case AggregationMethod.MAX:
				ProtoWriter.WriteInt32(1,writer);
				break;
			case AggregationMethod.MIN:
				ProtoWriter.WriteInt32(2,writer);
				break;
			case AggregationMethod.AVG:
				ProtoWriter.WriteInt32(3,writer);
				break;
			default:
				ProtoWriter.ThrowEnumException(writer,method);
				break;
			}
		}

		/// <summary>
		/// This mirrors the Condition reader. The method argument is ignored, and wire value 1, for
		/// example, yields MAX.
		/// </summary>
		static AggregationMethod Read(AggregationMethod method,ProtoReader reader)
		{
			AggregationMethod result = default(AggregationMethod);
			int value = reader.ReadInt32();
			switch(value)
			{
			case 0:
				result = AggregationMethod.SUM;
				break;
			case 1:
				result = AggregationMethod.MAX;
				break;
			case 2:
				result = AggregationMethod.MIN;
				break;
			case 3:
				result = AggregationMethod.AVG;
				break;
			default:
				reader.ThrowEnumException(typeof(AggregationMethod),value);
				break;
			}
			return result;
		}

		/// <summary>
		/// Min and Max are both always written, and nothing here checks that Min does not exceed
		/// Max.
		/// </summary>
		static void Write(ScoreRange range,ProtoWriter writer)
		{
			if(range.GetType() != typeof(ScoreRange))
				ThrowUnexpectedSubtype(typeof(ScoreRange),range.GetType());
			int min = range.Min;
			ProtoWriter.WriteFieldHeader(1,WireType.Variant,writer);
			ProtoWriter.WriteInt32(min,writer);
			int max = range.Max;
			ProtoWriter.WriteFieldHeader(2,WireType.Variant,writer);
			ProtoWriter.WriteInt32(max,writer);
		}

		/// <summary>
		/// This follows the same pattern as the other message readers. A missing field keeps the
		/// value already on the passed-in range, or the constructor's value on a new one.
		/// </summary>
		static ScoreRange Read(ScoreRange range,ProtoReader reader)
		{
			int field;
			while((field = reader.ReadFieldHeader()) > 0)
			{
				int value;
				switch(field)
				{
				case 1:
				{
					if(range == null)
					{
						var created = new ScoreRange();
						ProtoReader.NoteObject(created,reader);
						range = created;
					}
					value = reader.ReadInt32();
					range.Min = value;
					continue;
				}
				case 2:
				{
					if(range == null)
					{
						var created = new ScoreRange();
						ProtoReader.NoteObject(created,reader);
						range = created;
					}
					value = reader.ReadInt32();
					range.Max = value;
					continue;
				}
				}
				if(range == null)
				{
					var created = new ScoreRange();
					ProtoReader.NoteObject(created,reader);
					range = created;
				}
				reader.SkipField();
			}
			if(range == null)
			{
				var created = new ScoreRange();
				ProtoReader.NoteObject(created,reader);
				range = created;
			}
			return range;
		}

		/// <summary>
		/// Unlike the other enums in this file, StartContext is written as a plain integer cast
		/// with no list of allowed values.
		/// </summary>
		static void Write(StartContext context,ProtoWriter writer)
		{
			ProtoWriter.WriteFieldHeader(1,WireType.Variant,writer);
			ProtoWriter.WriteInt32((int)context,writer);
		}

		/// <summary>
		/// Any integer is cast straight back to StartContext, so undefined values pass through
		/// without an exception.
		/// </summary>
		static StartContext Read(StartContext context,ProtoReader reader)
		{
			return (StartContext)reader.ReadInt32();
		}

		/// <summary>
		/// TutorialType is written using wire numbers 0–4 in the order listed. Values outside those
		/// five cases go to ThrowEnumException.
		/// </summary>
		static void Write(TutorialType tutorial,ProtoWriter writer)
		{
			ProtoWriter.WriteFieldHeader(1,WireType.Variant,writer);
			switch(tutorial)
			{
			case TutorialType.Multiplayer:
				ProtoWriter.WriteInt32(0,writer);
				break;
			case TutorialType.FTE:
				ProtoWriter.WriteInt32(1,writer);
				break;
			case TutorialType.FreePlay:
				ProtoWriter.WriteInt32(2,writer);
				break;
			case TutorialType.SinglePlayer:
				ProtoWriter.WriteInt32(3,writer);
				break;
			case TutorialType.Invites:
				ProtoWriter.WriteInt32(4,writer);
				break;
			default:
				ProtoWriter.ThrowEnumException(writer,tutorial);
				break;
			}
		}

		/// <summary>
		/// This reverses the writer's mapping. For example, 4 becomes Invites.
		/// </summary>
		static TutorialType Read(TutorialType tutorial,ProtoReader reader)
		{
			TutorialType result = default(TutorialType);
			int value = reader.ReadInt32();
			switch(value)
			{
			case 0:
				result = TutorialType.Multiplayer;
				break;
			case 1:
				result = TutorialType.FTE;
				break;
			case 2:
				result = TutorialType.FreePlay;
				break;
			case 3:
				result = TutorialType.SinglePlayer;
				break;
			case 4:
				result = TutorialType.Invites;
				break;
			default:
				reader.ThrowEnumException(typeof(TutorialType),value);
				break;
			}
			return result;
		}

		/// <summary>
		/// Fields are written 1 through 12 in order. Name and DisplayName are omitted when null,
		/// and the picture, vanity items, each behavior and presence are written as nested
		/// sub-messages. The one token variable is reused, which works only because each sub-item
		/// is closed before the next one opens.
		/// </summary>
		static void Write(UserInfo user,ProtoWriter writer)
		{
			if(user.GetType() != typeof(UserInfo))
				ThrowUnexpectedSubtype(typeof(UserInfo),user.GetType());
			int userId = user.UserId;
			ProtoWriter.WriteFieldHeader(1,WireType.Variant,writer);
			ProtoWriter.WriteInt32(userId,writer);
			string name = user.Name;
			if(name != null)
			{
				ProtoWriter.WriteFieldHeader(2,WireType.String,writer);
				ProtoWriter.WriteString(name,writer);
			}
			string displayName = user.DisplayName;
			if(displayName != null)
			{
				ProtoWriter.WriteFieldHeader(3,WireType.String,writer);
				ProtoWriter.WriteString(displayName,writer);
			}
			UserPicture picture = user.UserPicture;
			SubItemToken token;
			if(picture != null)
			{
				ProtoWriter.WriteFieldHeader(4,WireType.String,writer);
				token = ProtoWriter.StartSubItem(picture,writer);
				Write(picture,writer);
				ProtoWriter.EndSubItem(token,writer);
			}
			int totalStarsEarned = user.TotalStarsEarned;
			ProtoWriter.WriteFieldHeader(5,WireType.Variant,writer);
			ProtoWriter.WriteInt32(totalStarsEarned,writer);
			int level = user.Level;
			ProtoWriter.WriteFieldHeader(6,WireType.Variant,writer);
			ProtoWriter.WriteInt32(level,writer);
			PlayerType playerType = user.PlayerType;
			ProtoWriter.WriteFieldHeader(7,WireType.Variant,writer);
			ProtoWriter.WriteInt32((int)playerType,writer);
			int starLevel = user.StarLevel;
			ProtoWriter.WriteFieldHeader(8,WireType.Variant,writer);
			ProtoWriter.WriteInt32(starLevel,writer);
			EquippedVanityItems vanityItems = user.EquippedVanityItems;
			if(vanityItems != null)
			{
				ProtoWriter.WriteFieldHeader(9,WireType.String,writer);
				token = ProtoWriter.StartSubItem(vanityItems,writer);
				Write(vanityItems,writer);
				ProtoWriter.EndSubItem(token,writer);
			}
			// Behaviors are written as a repeated field 10, with one sub-message per element. A
			// null list writes nothing.
			List<UserBehaviorDto> behaviors = user.Behaviors;
			if(behaviors != null)
			{
				foreach(UserBehaviorDto behavior in behaviors)
				{
					ProtoWriter.WriteFieldHeader(10,WireType.String,writer);
					token = ProtoWriter.StartSubItem(behavior,writer);
					Write(behavior,writer);
					ProtoWriter.EndSubItem(token,writer);
				}
			}
			TorneVik.Common.Presence.PresenceDto presence = user.Presence;
			if(presence != null)
			{
				ProtoWriter.WriteFieldHeader(11,WireType.String,writer);
				token = ProtoWriter.StartSubItem(presence,writer);
				Write(presence,writer);
				ProtoWriter.EndSubItem(token,writer);
			}
			{
				// Created is optional and is written as field 12, length-delimited by BclHelpers,
				// only when it has a value.
				DateTime? created = user.Created;
				if(created != null)
				{
					DateTime createdAt = created.GetValueOrDefault();
					ProtoWriter.WriteFieldHeader(12,WireType.String,writer);
					BclHelpers.WriteDateTime(createdAt,writer);
				}
			}
		}
	}
}
