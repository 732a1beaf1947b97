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
        TopAndAroundMe = 2
    }
}
