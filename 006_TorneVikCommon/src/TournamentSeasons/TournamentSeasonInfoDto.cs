/*
 * Describes one tournament season: name and subtitle, season key, start and end dates, the tracked
 * commodity key and a list of RankRewardModel entries. TournamentSeasonDto pairs this with
 * per-player and community data.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;

namespace TorneVik.Common.TournamentSeasons
{
	[ProtoContract]
	public class TournamentSeasonInfoDto
	{
		[ProtoMember(1)]
		public string Name { get; set; }

		[ProtoMember(2)]
		public string Subtitle { get; set; }

		[ProtoMember(3)]
		public string SeasonKey { get; set; }

		[ProtoMember(4)]
		public DateTime StartDate { get; set; }

		[ProtoMember(5)]
		public DateTime EndDate { get; set; }

		[ProtoMember(6)]
		public string TrackedCommodityKey { get; set; }

		[ProtoMember(7)]
		public List<RankRewardModel> RankRewards { get; set; }
	}
}
