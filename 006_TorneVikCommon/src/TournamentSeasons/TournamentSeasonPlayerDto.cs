/*
 * Per-player season standing: entry and reward counts, an average score held as a double, and a
 * rank held as a long.
 */
using ProtoBuf;

namespace TorneVik.Common.TournamentSeasons
{
	[ProtoContract]
	public class TournamentSeasonPlayerDto
	{
		[ProtoMember(1)]
		public int TotalEntries { get; set; }

		[ProtoMember(2)]
		public int TotalRewards { get; set; }

		[ProtoMember(3)]
		public double AverageScore { get; set; }

		[ProtoMember(4)]
		public long Rank { get; set; }
	}
}
