/*
 * Protobuf payload with a page of generic leaderboard rows and a separate total entry count.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace TorneVik.Common
{
    [ProtoContract]
    [ProtobufGenericType(typeof(Response<>))]
    public class LeaderboardResponse<T> where T : UserInfo, new()
    {
        [ProtoMember(1)]
        public List<LeaderboardEntry<T>> Leaderboard { get; set; }

        [ProtoMember(2)]
        public long TotalEntries { get; set; }
    }
}
