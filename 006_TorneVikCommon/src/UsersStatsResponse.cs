/*
 * Protobuf response that maps each user id to that user's StatsResponse, tagged for Response<>
 * wrapping.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace TorneVik.Common
{
	[ProtoContract]
	[ProtobufGenericType(typeof(Response<>))]
	public class UsersStatsResponse
	{
		[ProtoMember(1)]
		public Dictionary<int, StatsResponse> StatsResponsesPerUser { get; set; }
	}
}
