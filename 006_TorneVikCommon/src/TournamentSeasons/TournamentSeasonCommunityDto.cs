/*
 * Community-wide season statistic: a single total count of matches played.
 */
using ProtoBuf;

namespace TorneVik.Common.TournamentSeasons
{
	[ProtoContract]
	public class TournamentSeasonCommunityDto
	{
		[ProtoMember(1)]
		public int TotalMatchesPlayed { get; set; }
	}
}
