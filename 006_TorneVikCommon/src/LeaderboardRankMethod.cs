using ProtoBuf;

namespace TorneVik.Common
{
    [JsonNumeric]
    [ProtoContract]
    public enum LeaderboardRankMethod
    {
        /// <summary>
        /// Fixed is 0, so an unset value means fixed ranking.
        /// </summary>
        [ProtoEnum]
        Fixed = 0,
        [ProtoEnum]
        Percentage = 1,

        /// <summary>
        /// Members the protobuf model (002) writes. Each has the number the model writes for it,
        /// or the next free number where a member that the same writer maps otherwise holds it.
        /// </summary>
        [ProtoEnum]
        DefaultRank = 0,

        [ProtoEnum]
        HighestRanked = 0,

        [ProtoEnum]
        RankNumber = 0,

        [ProtoEnum]
        Value = 0,

        [ProtoEnum]
        DenseRank = 1,

        [ProtoEnum]
        MostPoints = 1,

        [ProtoEnum]
        PercentileRank = 1,

        [ProtoEnum]
        Rank = 1
    }
}
