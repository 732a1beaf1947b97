/*
 * Collects the results of one game into a PlayerSingleGameStats record per user id. One Add call
 * (winner, loser, resigned or tie) must register a player before SetUserCompletedGame, Accumulate,
 * Count or GetStatsForPlayer can use that id. These methods throw InvalidOperationException for an
 * unregistered id. A second Add for the same id also throws.
 */
using System;
using System.Collections.Generic;

namespace TorneVik.Common
{
	public class GameStats
	{
		/// <summary>
		/// Keyed by user id, with at most one record per player. Derived classes can reach it
		/// directly, which skips the Add/Must guards.
		/// </summary>
		protected Dictionary<int, PlayerSingleGameStats> PlayerGameStats;

		public GameStats()
		{
			PlayerGameStats = new Dictionary<int, PlayerSingleGameStats>();
		}

		public void AddWinner(int userId, Int64 score)
		{
			MustNotContain(userId);

			// A winner's score is Int64, while loser and tie scores arrive as int and are widened.
			// A resigned player keeps the Score of 0 set by the record's constructor.
			PlayerGameStats.Add(userId, new PlayerSingleGameStats(userId)
								{
									Winner = true,
									Score = score,
								});
		}

		public void AddLooser(int userId, int score)
		{
			MustNotContain(userId);

			PlayerGameStats.Add(userId, new PlayerSingleGameStats(userId)
								{
									Looser = true,
									Score = score,
								});
		}

		public void AddResigned(int userId)
		{
			MustNotContain(userId);

			PlayerGameStats.Add(userId, new PlayerSingleGameStats(userId)
								{
									Resigned = true
								});
		}

		public void AddTie(int userId, int score)
		{
			MustNotContain(userId);

			PlayerGameStats.Add(userId, new PlayerSingleGameStats(userId)
								{
									Tie = true,
									Score = (Int64)score
								});
		}

		public void SetUserCompletedGame(int userId)
		{
			MustContain(userId);
			// Nothing but this call sets GameCompleted, and only completed records feed the
			// win/loss and score totals in Stats.AddSingleGameStats.
			PlayerGameStats[userId].GameCompleted = true;
		}

		public void Accumulate(int userId, string statisticsName, List<int> scores)
		{
			MustContain(userId);
			// Assigning by key replaces any earlier list under the same statistic name, so
			// repeated calls keep only the last list.
			PlayerGameStats[userId].AccumulationStats[statisticsName] = scores;
		}

		protected void MustContain(int userId)
		{
			if (!PlayerGameStats.ContainsKey(userId))
			{
				throw new InvalidOperationException("You must Add a player first");
			}
		}

		protected void MustNotContain(int userId)
		{
			if (PlayerGameStats.ContainsKey(userId))
			{
				throw new InvalidOperationException("A player with that id has been already added");
			}
		}

		public void Count(int userId, string name, int count)
		{
			MustContain(userId);
			// This overwrites an earlier count under the same name instead of adding to it.
			// Summing happens later, when Stats increments by this value.
			PlayerGameStats[userId].CountStats[name] = count;
		}
		public PlayerSingleGameStats GetStatsForPlayer(int userId)
		{
			MustContain(userId);
			// Returns the live record, not a copy, so changes made by the caller show up in later
			// reads.
			return PlayerGameStats[userId];
		}
	}
}
