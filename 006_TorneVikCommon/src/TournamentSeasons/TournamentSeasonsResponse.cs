using ProtoBuf;
using System.Collections.Generic;

namespace TorneVik.Common.TournamentSeasons
{
	/// <summary>
	/// Current response contains no extra data, was homogenized with other modules anyway in case
	/// a new field turns up.
	/// </summary>
	[ProtoContract]
	[ProtobufGenericType(typeof(Response<>))]
	public class TournamentSeasonsResponse
	{
		/// <summary>
		/// Changed to complete object list due to bad remoting implementation in Unity
		/// </summary>
		[ProtoMember(1)]
		public List<TournamentSeasonDto> ActiveSeasons { get; set; }
	}
}
