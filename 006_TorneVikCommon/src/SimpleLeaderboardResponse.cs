using System.Collections.Generic;
using ProtoBuf;

namespace TorneVik.Common
{
    /// <summary>
    /// Generic leaderboard page; T needs a public parameterless constructor so protobuf-net can
    /// create entries.
    /// </summary>
    [ProtoContract]
    [ProtobufGenericType(typeof(Response<>))]
    public class SimpleLeaderboardResponse<T> where T : UserInfo, new()
    {
        /// <summary>
        /// Gets or sets the leaderboard.
        /// </summary>
        /// <value>The leaderboard.</value>
        [ProtoBuf.ProtoMember(1)]
        public List<LeaderboardEntry<T>> Leaderboard { get; set; }

        /// <summary>
        /// Gets or sets the total count.
        /// </summary>
        /// <value>The total count.</value>
        [ProtoBuf.ProtoMember(2)]
        public long TotalCount { get; set; }
    }
}
