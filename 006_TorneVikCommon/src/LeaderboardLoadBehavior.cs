using ProtoBuf;

namespace TorneVik.Common
{
    [ProtoContract]
    public enum LeaderboardLoadBehavior
    {
        /// <summary>
        /// Explicit 0 to 2; None leaves the leaderboard unloaded.
        /// </summary>
        [ProtoEnum]
        None = 0,
        [ProtoEnum]
        Top = 1,
        [ProtoEnum]
        TopAndAroundMe = 2,

        /// <summary>
        /// Members the protobuf model (002) writes. Each has the number the model writes for it,
        /// or the next free number where a member that the same writer maps otherwise holds it.
        /// </summary>
        [ProtoEnum]
        DefaultLoad = 0,

        [ProtoEnum]
        FriendsAndBetterLoad = 1,

        [ProtoEnum]
        SurroundingPlayers = 2
    }
}
