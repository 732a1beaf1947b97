/*
 * Leaderboard data with the user's own entry and the full entry list. After deserialization the
 * list is sorted by each entry's Index.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

public class TournamentLeaderboard
{
	public TournamentLeaderboardEntry UserEntry { get; set; }
	public List<TournamentLeaderboardEntry> Entries { get; set; }

	[OnDeserialized]
	private void SortLeaderboardEntries(StreamingContext context)
	{
		// Throws if the payload has no entries list.
		Entries.Sort();
	}

	public class TournamentLeaderboardEntry : IComparable<TournamentLeaderboardEntry>
	{
		public string UserId { get; set; }
		public string PlayerName { get; set; }
		public int Score { get; set; }
		public int Index { get; set; }
		public int Rank { get; set; }

		/// <summary>
		/// Orders entries by Index only, not by Score or Rank; a null other throws.
		/// </summary>
		public int CompareTo(TournamentLeaderboardEntry other)
		{
			return Index.CompareTo(other.Index);
		}
	}
}
