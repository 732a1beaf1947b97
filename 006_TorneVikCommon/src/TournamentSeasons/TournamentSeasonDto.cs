using ProtoBuf;

namespace TorneVik.Common.TournamentSeasons
{
	/// <summary>
	/// Contains information about the season itself, as well as personalized data about the user's standing
	/// </summary>
	[ProtoContract]
	public class TournamentSeasonDto
	{
		[ProtoMember(1)]
		public TournamentSeasonInfoDto Season { get; set; }

		/// <summary>
		/// Player data may be null if called with no user id
		/// </summary>
		[ProtoMember(2)]
		public TournamentSeasonPlayerDto Player { get; set; }

		/// <summary>
		/// This is null when the server sends no community data.
		/// </summary>
		[ProtoMember(3)]
		public TournamentSeasonCommunityDto Community { get; set; }
	}
}
