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
        Percentage = 1
    }
}
