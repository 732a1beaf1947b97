/*
 * Tournament outcome: the finishing place and its prize dictionaries.
 */
using System.Collections.Generic;

public class TournamentResult
{
	public int Place { get; set; }
	public TournamentReward Prize { get; set; }

	public class TournamentReward
	{
		public Dictionary<string, int> Reward { get; set; }
		public Dictionary<string, int> OtherReward { get; set; }
	}
}
