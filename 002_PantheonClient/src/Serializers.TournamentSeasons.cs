/*
 * Maps tournament-season DTOs, a tree-climb timed reward and a tree-climb reward response envelope
 * to and from protobuf wire format through protobuf-net's ProtoReader and ProtoWriter. Each Write
 * method first checks that the object is exactly the declared type, then emits its fields in
 * ascending field-number order. Each Read method loops over field headers, creates its target the
 * first time it needs one, dispatches on the field number and skips numbers it does not know.
 * Nested messages are framed with StartSubItem and EndSubItem around a call to the Read or Write
 * overload for the nested type, so TournamentSeasonDto drives the Info, Player and Community
 * overloads. Reads merge into the instance passed in rather than replacing it.
 */
using System;
using Pantheon.Client;
using ProtoBuf;
using ProtoBuf.Meta;
using System.Collections.Generic;
using TorneVik.Common.TournamentSeasons;

namespace Pantheon.Client
{
	public sealed partial class Serializers : ProtoBuf.Meta.TypeModel
	{
		/// <summary>
		/// Reads the response envelope: field 1 is Error, 2 is IsSuccess, 3 is Trace and 101 is
		/// Data. Passing an existing response merges the stream into it, and passing null makes the
		/// method build one.
		/// </summary>
		private static TorneVik.Common.Response<TorneVik.Common.TreeClimb.TreeClimbRewardResponse> Read(TorneVik.Common.Response<TorneVik.Common.TreeClimb.TreeClimbRewardResponse> response, ProtoBuf.ProtoReader reader)
		{
			int num;
			// ReadFieldHeader returns 0 at the end of the current message or sub-item, which ends
			// the loop; any positive value is the field number.
			while ((num = reader.ReadFieldHeader()) > 0)
			{
				if (num != 1)
				{
					if (num != 2)
					{
						if (num == 3)
						{
							if (response == null)
							{
								// The target is created only once a field arrives, and NoteObject
								// registers the new instance with the reader right away, before
								// any of its fields are filled in.
								ProtoBuf.ProtoReader.NoteObject(response = new TorneVik.Common.Response<TorneVik.Common.TreeClimb.TreeClimbRewardResponse>(), reader);
							}
							string text = reader.ReadString();
							// Trace is only overwritten when the read yields a non-null string;
							// otherwise any value already on a reused response stays.
							if (text != null)
							{
								response.Trace = text;
							}
							continue;
						}
						if (num == 101)
						{
							if (response == null)
							{
								ProtoBuf.ProtoReader.NoteObject(response = new TorneVik.Common.Response<TorneVik.Common.TreeClimb.TreeClimbRewardResponse>(), reader);
							}
							// The current Data, which may be null, is handed to the nested reader,
							// so a second field-101 entry merges into the first instead of
							// replacing it.
							TorneVik.Common.TreeClimb.TreeClimbRewardResponse treeClimbRewardResponse = response.Data;
							// StartSubItem bounds the reader to the nested message's length, so
							// the nested Read stops at its end; EndSubItem must follow to restore
							// the outer position.
							SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
							TorneVik.Common.TreeClimb.TreeClimbRewardResponse treeClimbRewardResponse2 = Read(treeClimbRewardResponse, reader);
							ProtoBuf.ProtoReader.EndSubItem(token, reader);
							TorneVik.Common.TreeClimb.TreeClimbRewardResponse treeClimbRewardResponse3 = treeClimbRewardResponse2;
							if (treeClimbRewardResponse3 != null)
							{
								response.Data = treeClimbRewardResponse3;
							}
							continue;
						}
						// Any unknown field number, for example 4 or 100, still makes the object
						// exist and then has its payload skipped, so newer senders do not break
						// this reader.
						if (response == null)
						{
							ProtoBuf.ProtoReader.NoteObject(response = new TorneVik.Common.Response<TorneVik.Common.TreeClimb.TreeClimbRewardResponse>(), reader);
						}
						reader.SkipField();
					}
					else
					{
						if (response == null)
						{
							ProtoBuf.ProtoReader.NoteObject(response = new TorneVik.Common.Response<TorneVik.Common.TreeClimb.TreeClimbRewardResponse>(), reader);
						}
						bool flag = reader.ReadBoolean();
						// Unlike the string and sub-message fields, IsSuccess is assigned without
						// a null check because a bool cannot be null.
						response.IsSuccess = flag;
					}
				}
				else
				{
					if (response == null)
					{
						ProtoBuf.ProtoReader.NoteObject(response = new TorneVik.Common.Response<TorneVik.Common.TreeClimb.TreeClimbRewardResponse>(), reader);
					}
					// Error is merged the same way as Data: the existing instance goes into the
					// nested Read and the result replaces it only if non-null.
					TorneVik.Common.Error error = response.Error;
					SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
					TorneVik.Common.Error error2 = Read(error, reader);
					ProtoBuf.ProtoReader.EndSubItem(token, reader);
					TorneVik.Common.Error error3 = error2;
					if (error3 != null)
					{
						response.Error = error3;
					}
				}
			}
			// An empty message contains no fields, yet it still produces a new default response,
			// so callers never get null back from this method.
			if (response == null)
			{
				ProtoBuf.ProtoReader.NoteObject(response = new TorneVik.Common.Response<TorneVik.Common.TreeClimb.TreeClimbRewardResponse>(), reader);
			}
			return response;
		}

		/// <summary>
		/// Writes a timed reward as fields 1 to 7 in order. The caller must pass a non-null object,
		/// because the first step calls GetType on it.
		/// </summary>
		private static void Write(TorneVik.Common.TreeClimb.TreeClimbTimedRewardDto timedReward, ProtoBuf.ProtoWriter writer)
		{
			// A subclass instance is rejected through ThrowUnexpectedSubtype, since this writer
			// only knows the fields of the exact type.
			if (timedReward.GetType() != typeof(TorneVik.Common.TreeClimb.TreeClimbTimedRewardDto))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(TorneVik.Common.TreeClimb.TreeClimbTimedRewardDto), timedReward.GetType());
			}
			string key = timedReward.Key;
			// A null Key is left out entirely, so a reader keeps whatever Key its target already
			// had.
			if (key != null)
			{
				ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
				ProtoWriter.WriteString(key, writer);
			}
			int score = timedReward.Score;
			// Score is always written, even when it is 0, as a varint under field 2.
			ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
			ProtoWriter.WriteInt32(score, writer);
			List<TorneVik.Common.LineItemAdjustmentDto> rewards = timedReward.Rewards;
			if (rewards != null)
			{
				// Each list element becomes its own length-delimited field-3 entry, so a list of
				// three rewards writes three headers; an empty or null list writes nothing.
				global::System.Collections.Generic.List<TorneVik.Common.LineItemAdjustmentDto>.Enumerator enumerator = rewards.GetEnumerator();
				try
				{
					while (enumerator.MoveNext())
					{
						TorneVik.Common.LineItemAdjustmentDto rewards2;
						ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
						SubItemToken token2 = ProtoWriter.StartSubItem(rewards2 = enumerator.Current, writer);
						Write(rewards2, writer);
						ProtoWriter.EndSubItem(token2, writer);
					}
				}
				finally
				{
					// The finally block disposes the enumerator even when a nested Write throws,
					// the same cleanup a foreach loop performs.
					global::System.IDisposable disposable = enumerator as global::System.IDisposable;
					if (disposable != null)
					{
						disposable.Dispose();
					}
				}
			}
			bool claimed = timedReward.Claimed;
			// Claimed is written unconditionally, so false is sent explicitly under field 4.
			ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
			ProtoWriter.WriteBoolean(claimed, writer);
			DateTime? expiration = timedReward.Expiration;
			// The three nullable timestamps are optional: each is written under fields 5, 6 and 7
			// only when it has a value, and the local expiration is reused for all three.
			if (expiration.HasValue)
			{
				DateTime date;
				ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, writer);
				BclHelpers.WriteDateTime(date = expiration.GetValueOrDefault(), writer);
			}
			expiration = timedReward.ClaimedAt;
			if (expiration.HasValue)
			{
				DateTime date2;
				ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.String, writer);
				BclHelpers.WriteDateTime(date2 = expiration.GetValueOrDefault(), writer);
			}
			expiration = timedReward.ActivationTime;
			if (expiration.HasValue)
			{
				DateTime date3;
				ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.String, writer);
				BclHelpers.WriteDateTime(date3 = expiration.GetValueOrDefault(), writer);
			}
		}

		/// <summary>
		/// Reads a timed reward, merging into the instance passed in; field numbers match the Write
		/// above.
		/// </summary>
		private static TorneVik.Common.TreeClimb.TreeClimbTimedRewardDto Read(TorneVik.Common.TreeClimb.TreeClimbTimedRewardDto timedReward, ProtoBuf.ProtoReader reader)
		{
			int num;
			while ((num = reader.ReadFieldHeader()) > 0)
			{
				if (num != 1)
				{
					if (num != 2)
					{
						if (num == 3)
						{
							if (timedReward == null)
							{
								ProtoBuf.ProtoReader.NoteObject(timedReward = new TorneVik.Common.TreeClimb.TreeClimbTimedRewardDto(), reader);
							}
							// If Rewards already holds a list, new elements are appended to it.
							// Example: an existing list of 2 plus three field-3 entries gives the
							// same list object with 5 items.
							List<TorneVik.Common.LineItemAdjustmentDto> rewards = timedReward.Rewards;
							List<TorneVik.Common.LineItemAdjustmentDto> rewards2;
							List<TorneVik.Common.LineItemAdjustmentDto> list = rewards2 = rewards;
							if (rewards == null)
							{
								list = new List<TorneVik.Common.LineItemAdjustmentDto>();
							}
							// num2 holds 3. TryReadFieldHeader consumes the next header only when
							// it is field 3 again, so a run of adjacent entries is read in one
							// pass; any other header ends the run and the outer loop handles it
							// next.
							int num2 = reader.FieldNumber;
							do
							{
								SubItemToken token2 = ProtoBuf.ProtoReader.StartSubItem(reader);
								// Each element is read with a null target, so every entry becomes
								// a new LineItemAdjustmentDto rather than merging into an earlier
								// one.
								TorneVik.Common.LineItemAdjustmentDto lhs = Read((TorneVik.Common.LineItemAdjustmentDto)null, reader);
								ProtoBuf.ProtoReader.EndSubItem(token2, reader);
								list.Add(lhs);
							}
							while (reader.TryReadFieldHeader(num2));
							// The property is assigned only when a new list was created, because
							// an existing list has already been filled in place.
							List<TorneVik.Common.LineItemAdjustmentDto> list2 = (list != rewards2) ? list : null;
							if (list2 != null)
							{
								timedReward.Rewards = list2;
							}
							continue;
						}
						if (num == 4)
						{
							if (timedReward == null)
							{
								ProtoBuf.ProtoReader.NoteObject(timedReward = new TorneVik.Common.TreeClimb.TreeClimbTimedRewardDto(), reader);
							}
							bool claimed = reader.ReadBoolean();
							timedReward.Claimed = claimed;
							continue;
						}
						if (num == 5)
						{
							if (timedReward == null)
							{
								ProtoBuf.ProtoReader.NoteObject(timedReward = new TorneVik.Common.TreeClimb.TreeClimbTimedRewardDto(), reader);
							}
							// A present timestamp is wrapped as a non-null DateTime?; when field 5
							// is absent, Expiration keeps the value it had before the read.
							DateTime? dateTime = new DateTime?(BclHelpers.ReadDateTime(reader));
							timedReward.Expiration = dateTime;
							continue;
						}
						if (num == 6)
						{
							if (timedReward == null)
							{
								ProtoBuf.ProtoReader.NoteObject(timedReward = new TorneVik.Common.TreeClimb.TreeClimbTimedRewardDto(), reader);
							}
							DateTime? dateTime = new DateTime?(BclHelpers.ReadDateTime(reader));
							timedReward.ClaimedAt = dateTime;
							continue;
						}
						if (num == 7)
						{
							if (timedReward == null)
							{
								ProtoBuf.ProtoReader.NoteObject(timedReward = new TorneVik.Common.TreeClimb.TreeClimbTimedRewardDto(), reader);
							}
							DateTime? dateTime = new DateTime?(BclHelpers.ReadDateTime(reader));
							timedReward.ActivationTime = dateTime;
							continue;
						}
						if (timedReward == null)
						{
							ProtoBuf.ProtoReader.NoteObject(timedReward = new TorneVik.Common.TreeClimb.TreeClimbTimedRewardDto(), reader);
						}
						reader.SkipField();
						continue;
					}
					if (timedReward == null)
					{
						ProtoBuf.ProtoReader.NoteObject(timedReward = new TorneVik.Common.TreeClimb.TreeClimbTimedRewardDto(), reader);
					}
					// Field 2 arrives as a varint and sets Score; the loop then reads the next
					// header.
					int score = reader.ReadInt32();
					timedReward.Score = score;
				}
				else
				{
					if (timedReward == null)
					{
						ProtoBuf.ProtoReader.NoteObject(timedReward = new TorneVik.Common.TreeClimb.TreeClimbTimedRewardDto(), reader);
					}
					string key = reader.ReadString();
					if (key != null)
					{
						timedReward.Key = key;
					}
				}
			}
			// As with the other readers, a message with no fields still returns a fresh object
			// rather than null.
			if (timedReward == null)
			{
				ProtoBuf.ProtoReader.NoteObject(timedReward = new TorneVik.Common.TreeClimb.TreeClimbTimedRewardDto(), reader);
			}
			return timedReward;
		}

		/// <summary>
		/// Writes the community summary, whose only field, TotalMatchesPlayed, is always sent as a
		/// varint under field 1, even when 0.
		/// </summary>
		private static void Write(TorneVik.Common.TournamentSeasons.TournamentSeasonCommunityDto communityDto, ProtoBuf.ProtoWriter writer)
		{
			if (communityDto.GetType() != typeof(TorneVik.Common.TournamentSeasons.TournamentSeasonCommunityDto))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(TorneVik.Common.TournamentSeasons.TournamentSeasonCommunityDto), communityDto.GetType());
			}
			int totalMatchesPlayed = communityDto.TotalMatchesPlayed;
			ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
			ProtoWriter.WriteInt32(totalMatchesPlayed, writer);
		}

		/// <summary>
		/// Reads the community summary: field 1 sets TotalMatchesPlayed and every other field
		/// number is skipped.
		/// </summary>
		private static TorneVik.Common.TournamentSeasons.TournamentSeasonCommunityDto Read(TorneVik.Common.TournamentSeasons.TournamentSeasonCommunityDto communityDto, ProtoBuf.ProtoReader reader)
		{
			int num;
			while ((num = reader.ReadFieldHeader()) > 0)
			{
				if (num != 1)
				{
					if (communityDto == null)
					{
						ProtoBuf.ProtoReader.NoteObject(communityDto = new TorneVik.Common.TournamentSeasons.TournamentSeasonCommunityDto(), reader);
					}
					reader.SkipField();
				}
				else
				{
					if (communityDto == null)
					{
						ProtoBuf.ProtoReader.NoteObject(communityDto = new TorneVik.Common.TournamentSeasons.TournamentSeasonCommunityDto(), reader);
					}
					int totalMatchesPlayed = reader.ReadInt32();
					communityDto.TotalMatchesPlayed = totalMatchesPlayed;
				}
			}
			if (communityDto == null)
			{
				ProtoBuf.ProtoReader.NoteObject(communityDto = new TorneVik.Common.TournamentSeasons.TournamentSeasonCommunityDto(), reader);
			}
			return communityDto;
		}

		/// <summary>
		/// Writes a season as up to three sub-messages: Season under 1, Player under 2 and
		/// Community under 3. Any that are null are omitted, so an all-null DTO writes no bytes.
		/// </summary>
		private static void Write(TorneVik.Common.TournamentSeasons.TournamentSeasonDto seasonDto, ProtoBuf.ProtoWriter writer)
		{
			if (seasonDto.GetType() != typeof(TorneVik.Common.TournamentSeasons.TournamentSeasonDto))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(TorneVik.Common.TournamentSeasons.TournamentSeasonDto), seasonDto.GetType());
			}
			TorneVik.Common.TournamentSeasons.TournamentSeasonInfoDto season = seasonDto.Season;
			if (season != null)
			{
				TorneVik.Common.TournamentSeasons.TournamentSeasonInfoDto obj;
				ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
				// StartSubItem opens a length-prefixed block that the nested Write fills, and
				// EndSubItem closes it, so the pair must always match.
				SubItemToken token = ProtoWriter.StartSubItem(obj = season, writer);
				Write(obj, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
			TorneVik.Common.TournamentSeasons.TournamentSeasonPlayerDto player = seasonDto.Player;
			if (player != null)
			{
				TorneVik.Common.TournamentSeasons.TournamentSeasonPlayerDto obj2;
				ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
				SubItemToken token2 = ProtoWriter.StartSubItem(obj2 = player, writer);
				Write(obj2, writer);
				ProtoWriter.EndSubItem(token2, writer);
			}
			TorneVik.Common.TournamentSeasons.TournamentSeasonCommunityDto community = seasonDto.Community;
			if (community != null)
			{
				TorneVik.Common.TournamentSeasons.TournamentSeasonCommunityDto obj3;
				ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
				SubItemToken token3 = ProtoWriter.StartSubItem(obj3 = community, writer);
				Write(obj3, writer);
				ProtoWriter.EndSubItem(token3, writer);
			}
		}

		/// <summary>
		/// Reads a season by delegating each sub-message to its own Read overload, merging into the
		/// Season, Player and Community objects the DTO already holds.
		/// </summary>
		private static TorneVik.Common.TournamentSeasons.TournamentSeasonDto Read(TorneVik.Common.TournamentSeasons.TournamentSeasonDto seasonDto, ProtoBuf.ProtoReader reader)
		{
			int num;
			while ((num = reader.ReadFieldHeader()) > 0)
			{
				if (num != 1)
				{
					if (num != 2)
					{
						if (num == 3)
						{
							if (seasonDto == null)
							{
								ProtoBuf.ProtoReader.NoteObject(seasonDto = new TorneVik.Common.TournamentSeasons.TournamentSeasonDto(), reader);
							}
							// The existing Community goes to the nested reader, so fields missing
							// from this entry keep their earlier values.
							TorneVik.Common.TournamentSeasons.TournamentSeasonCommunityDto community = seasonDto.Community;
							SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
							TorneVik.Common.TournamentSeasons.TournamentSeasonCommunityDto tournamentSeasonCommunityDto = Read(community, reader);
							ProtoBuf.ProtoReader.EndSubItem(token, reader);
							TorneVik.Common.TournamentSeasons.TournamentSeasonCommunityDto tournamentSeasonCommunityDto2 = tournamentSeasonCommunityDto;
							if (tournamentSeasonCommunityDto2 != null)
							{
								seasonDto.Community = tournamentSeasonCommunityDto2;
							}
							continue;
						}
						if (seasonDto == null)
						{
							ProtoBuf.ProtoReader.NoteObject(seasonDto = new TorneVik.Common.TournamentSeasons.TournamentSeasonDto(), reader);
						}
						reader.SkipField();
					}
					else
					{
						if (seasonDto == null)
						{
							ProtoBuf.ProtoReader.NoteObject(seasonDto = new TorneVik.Common.TournamentSeasons.TournamentSeasonDto(), reader);
						}
						TorneVik.Common.TournamentSeasons.TournamentSeasonPlayerDto player = seasonDto.Player;
						SubItemToken token2 = ProtoBuf.ProtoReader.StartSubItem(reader);
						// Player follows the same merge rule; the result is assigned back only
						// when non-null.
						TorneVik.Common.TournamentSeasons.TournamentSeasonPlayerDto tournamentSeasonPlayerDto = Read(player, reader);
						ProtoBuf.ProtoReader.EndSubItem(token2, reader);
						TorneVik.Common.TournamentSeasons.TournamentSeasonPlayerDto tournamentSeasonPlayerDto2 = tournamentSeasonPlayerDto;
						if (tournamentSeasonPlayerDto2 != null)
						{
							seasonDto.Player = tournamentSeasonPlayerDto2;
						}
					}
				}
				else
				{
					if (seasonDto == null)
					{
						ProtoBuf.ProtoReader.NoteObject(seasonDto = new TorneVik.Common.TournamentSeasons.TournamentSeasonDto(), reader);
					}
					TorneVik.Common.TournamentSeasons.TournamentSeasonInfoDto season = seasonDto.Season;
					SubItemToken token3 = ProtoBuf.ProtoReader.StartSubItem(reader);
					// Field 1 fills or merges the Season info through the TournamentSeasonInfoDto
					// reader.
					TorneVik.Common.TournamentSeasons.TournamentSeasonInfoDto tournamentSeasonInfoDto = Read(season, reader);
					ProtoBuf.ProtoReader.EndSubItem(token3, reader);
					TorneVik.Common.TournamentSeasons.TournamentSeasonInfoDto tournamentSeasonInfoDto2 = tournamentSeasonInfoDto;
					if (tournamentSeasonInfoDto2 != null)
					{
						seasonDto.Season = tournamentSeasonInfoDto2;
					}
				}
			}
			if (seasonDto == null)
			{
				ProtoBuf.ProtoReader.NoteObject(seasonDto = new TorneVik.Common.TournamentSeasons.TournamentSeasonDto(), reader);
			}
			return seasonDto;
		}

		/// <summary>
		/// Writes season info: three optional strings under fields 1 to 3, the two required dates
		/// under 4 and 5, an optional commodity key under 6 and a repeated field 7 for RankRewards.
		/// </summary>
		private static void Write(TorneVik.Common.TournamentSeasons.TournamentSeasonInfoDto seasonInfo, ProtoBuf.ProtoWriter writer)
		{
			if (seasonInfo.GetType() != typeof(TorneVik.Common.TournamentSeasons.TournamentSeasonInfoDto))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(TorneVik.Common.TournamentSeasons.TournamentSeasonInfoDto), seasonInfo.GetType());
			}
			string name = seasonInfo.Name;
			if (name != null)
			{
				ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
				ProtoWriter.WriteString(name, writer);
			}
			string subtitle = seasonInfo.Subtitle;
			if (subtitle != null)
			{
				ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
				ProtoWriter.WriteString(subtitle, writer);
			}
			string seasonKey = seasonInfo.SeasonKey;
			if (seasonKey != null)
			{
				ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
				ProtoWriter.WriteString(seasonKey, writer);
			}
			DateTime startDate = seasonInfo.StartDate;
			// StartDate and EndDate are plain DateTime values, so both are always written through
			// BclHelpers, even when they hold the default value.
			ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, writer);
			BclHelpers.WriteDateTime(startDate, writer);
			DateTime endDate = seasonInfo.EndDate;
			ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, writer);
			BclHelpers.WriteDateTime(endDate, writer);
			string trackedCommodityKey = seasonInfo.TrackedCommodityKey;
			if (trackedCommodityKey != null)
			{
				ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.String, writer);
				ProtoWriter.WriteString(trackedCommodityKey, writer);
			}
			List<TorneVik.Common.RankRewardModel> rankRewards = seasonInfo.RankRewards;
			if (rankRewards != null)
			{
				global::System.Collections.Generic.List<TorneVik.Common.RankRewardModel>.Enumerator enumerator = rankRewards.GetEnumerator();
				try
				{
					while (enumerator.MoveNext())
					{
						TorneVik.Common.RankRewardModel rankRewards2;
						// Each RankRewardModel gets its own field-7 header and length-delimited
						// block, in list order.
						ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.String, writer);
						SubItemToken token2 = ProtoWriter.StartSubItem(rankRewards2 = enumerator.Current, writer);
						Write(rankRewards2, writer);
						ProtoWriter.EndSubItem(token2, writer);
					}
				}
				finally
				{
					global::System.IDisposable disposable = enumerator as global::System.IDisposable;
					if (disposable != null)
					{
						disposable.Dispose();
					}
				}
			}
		}

		/// <summary>
		/// Reads season info, merging into the given instance; unknown field numbers are skipped
		/// after making sure the object exists.
		/// </summary>
		private static TorneVik.Common.TournamentSeasons.TournamentSeasonInfoDto Read(TorneVik.Common.TournamentSeasons.TournamentSeasonInfoDto seasonInfo, ProtoBuf.ProtoReader reader)
		{
			int num;
			while ((num = reader.ReadFieldHeader()) > 0)
			{
				if (num != 1)
				{
					if (num != 2)
					{
						if (num != 3)
						{
							if (num != 4)
							{
								if (num != 5)
								{
									if (num != 6)
									{
										if (num == 7)
										{
											if (seasonInfo == null)
											{
												ProtoBuf.ProtoReader.NoteObject(seasonInfo = new TorneVik.Common.TournamentSeasons.TournamentSeasonInfoDto(), reader);
											}
											// RankRewards uses the same append rule as the timed
											// reward's Rewards: an existing list grows in place,
											// and a null one is replaced by a new list.
											List<TorneVik.Common.RankRewardModel> rankRewards = seasonInfo.RankRewards;
											List<TorneVik.Common.RankRewardModel> rankRewards2;
											List<TorneVik.Common.RankRewardModel> list = rankRewards2 = rankRewards;
											if (rankRewards == null)
											{
												list = new List<TorneVik.Common.RankRewardModel>();
											}
											// num2 is 7 here; the do-while reads at least the
											// element whose header was just consumed, then keeps
											// going while the next header is also 7.
											int num2 = reader.FieldNumber;
											do
											{
												SubItemToken token2 = ProtoBuf.ProtoReader.StartSubItem(reader);
												TorneVik.Common.RankRewardModel lhs = Read((TorneVik.Common.RankRewardModel)null, reader);
												ProtoBuf.ProtoReader.EndSubItem(token2, reader);
												list.Add(lhs);
											}
											while (reader.TryReadFieldHeader(num2));
											// Only a newly created list is assigned back, which
											// keeps any list instance the caller supplied.
											List<TorneVik.Common.RankRewardModel> list2 = (list != rankRewards2) ? list : null;
											if (list2 != null)
											{
												seasonInfo.RankRewards = list2;
											}
										}
										else
										{
											if (seasonInfo == null)
											{
												ProtoBuf.ProtoReader.NoteObject(seasonInfo = new TorneVik.Common.TournamentSeasons.TournamentSeasonInfoDto(), reader);
											}
											reader.SkipField();
										}
									}
									else
									{
										if (seasonInfo == null)
										{
											ProtoBuf.ProtoReader.NoteObject(seasonInfo = new TorneVik.Common.TournamentSeasons.TournamentSeasonInfoDto(), reader);
										}
										string trackedCommodityKey = reader.ReadString();
										// TrackedCommodityKey, like the other string fields, is
										// set only for a non-null read, so a reused target keeps
										// its earlier value otherwise.
										if (trackedCommodityKey != null)
										{
											seasonInfo.TrackedCommodityKey = trackedCommodityKey;
										}
									}
								}
								else
								{
									if (seasonInfo == null)
									{
										ProtoBuf.ProtoReader.NoteObject(seasonInfo = new TorneVik.Common.TournamentSeasons.TournamentSeasonInfoDto(), reader);
									}
									// Dates are read back through BclHelpers, the counterpart of
									// WriteDateTime, into the non-nullable EndDate.
									DateTime endDate = BclHelpers.ReadDateTime(reader);
									seasonInfo.EndDate = endDate;
								}
							}
							else
							{
								if (seasonInfo == null)
								{
									ProtoBuf.ProtoReader.NoteObject(seasonInfo = new TorneVik.Common.TournamentSeasons.TournamentSeasonInfoDto(), reader);
								}
								DateTime startDate = BclHelpers.ReadDateTime(reader);
								seasonInfo.StartDate = startDate;
							}
						}
						else
						{
							if (seasonInfo == null)
							{
								ProtoBuf.ProtoReader.NoteObject(seasonInfo = new TorneVik.Common.TournamentSeasons.TournamentSeasonInfoDto(), reader);
							}
							string seasonKey = reader.ReadString();
							if (seasonKey != null)
							{
								seasonInfo.SeasonKey = seasonKey;
							}
						}
					}
					else
					{
						if (seasonInfo == null)
						{
							ProtoBuf.ProtoReader.NoteObject(seasonInfo = new TorneVik.Common.TournamentSeasons.TournamentSeasonInfoDto(), reader);
						}
						string subtitle = reader.ReadString();
						if (subtitle != null)
						{
							seasonInfo.Subtitle = subtitle;
						}
					}
				}
				else
				{
					if (seasonInfo == null)
					{
						ProtoBuf.ProtoReader.NoteObject(seasonInfo = new TorneVik.Common.TournamentSeasons.TournamentSeasonInfoDto(), reader);
					}
					string name = reader.ReadString();
					if (name != null)
					{
						seasonInfo.Name = name;
					}
				}
			}
			if (seasonInfo == null)
			{
				ProtoBuf.ProtoReader.NoteObject(seasonInfo = new TorneVik.Common.TournamentSeasons.TournamentSeasonInfoDto(), reader);
			}
			return seasonInfo;
		}

		/// <summary>
		/// Writes player statistics as four fields that are always present: TotalEntries and
		/// TotalRewards as int32 varints, AverageScore as a fixed 64-bit double and Rank as an
		/// int64 varint.
		/// </summary>
		private static void Write(TorneVik.Common.TournamentSeasons.TournamentSeasonPlayerDto playerDto, ProtoBuf.ProtoWriter writer)
		{
			if (playerDto.GetType() != typeof(TorneVik.Common.TournamentSeasons.TournamentSeasonPlayerDto))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(TorneVik.Common.TournamentSeasons.TournamentSeasonPlayerDto), playerDto.GetType());
			}
			int totalEntries = playerDto.TotalEntries;
			ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
			ProtoWriter.WriteInt32(totalEntries, writer);
			int totalRewards = playerDto.TotalRewards;
			ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
			ProtoWriter.WriteInt32(totalRewards, writer);
			double averageScore = playerDto.AverageScore;
			// Fixed64 stores the double as 8 raw bytes, whereas the integer fields use
			// variable-length varint encoding.
			ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Fixed64, writer);
			ProtoWriter.WriteDouble(averageScore, writer);
			long rank = playerDto.Rank;
			ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
			ProtoWriter.WriteInt64(rank, writer);
		}

		/// <summary>
		/// Reads player statistics; each field's read call has to match the wire type its writer
		/// used, for example ReadDouble for field 3 and ReadInt64 for field 4.
		/// </summary>
		private static TorneVik.Common.TournamentSeasons.TournamentSeasonPlayerDto Read(TorneVik.Common.TournamentSeasons.TournamentSeasonPlayerDto playerDto, ProtoBuf.ProtoReader reader)
		{
			int num;
			while ((num = reader.ReadFieldHeader()) > 0)
			{
				if (num != 1)
				{
					if (num != 2)
					{
						if (num != 3)
						{
							if (num == 4)
							{
								if (playerDto == null)
								{
									ProtoBuf.ProtoReader.NoteObject(playerDto = new TorneVik.Common.TournamentSeasons.TournamentSeasonPlayerDto(), reader);
								}
								long rank = reader.ReadInt64();
								playerDto.Rank = rank;
								continue;
							}
							if (playerDto == null)
							{
								ProtoBuf.ProtoReader.NoteObject(playerDto = new TorneVik.Common.TournamentSeasons.TournamentSeasonPlayerDto(), reader);
							}
							// Unrecognised field numbers are skipped, and continue returns to the
							// header loop.
							reader.SkipField();
							continue;
						}
						if (playerDto == null)
						{
							ProtoBuf.ProtoReader.NoteObject(playerDto = new TorneVik.Common.TournamentSeasons.TournamentSeasonPlayerDto(), reader);
						}
						double averageScore = reader.ReadDouble();
						playerDto.AverageScore = averageScore;
					}
					else
					{
						if (playerDto == null)
						{
							ProtoBuf.ProtoReader.NoteObject(playerDto = new TorneVik.Common.TournamentSeasons.TournamentSeasonPlayerDto(), reader);
						}
						int totalRewards = reader.ReadInt32();
						playerDto.TotalRewards = totalRewards;
					}
				}
				else
				{
					if (playerDto == null)
					{
						ProtoBuf.ProtoReader.NoteObject(playerDto = new TorneVik.Common.TournamentSeasons.TournamentSeasonPlayerDto(), reader);
					}
					int totalEntries = reader.ReadInt32();
					playerDto.TotalEntries = totalEntries;
				}
			}
			// An empty player message still produces a default object, so Rank and the totals read
			// as zero.
			if (playerDto == null)
			{
				ProtoBuf.ProtoReader.NoteObject(playerDto = new TorneVik.Common.TournamentSeasons.TournamentSeasonPlayerDto(), reader);
			}
			return playerDto;
		}
	}
}
