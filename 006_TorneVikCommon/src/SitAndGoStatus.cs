using ProtoBuf;

namespace TorneVik.Common
{
    [ProtoContract]
    public enum SitAndGoStatus
    {
        /// <summary>
        /// Playing is 0, so an unset status reads as Playing.
        /// </summary>
        [ProtoEnum]
        Playing = 0,
        [ProtoEnum]
        WaitingForPlayers = 1,
        [ProtoEnum]
        Completed = 2,
        [ProtoEnum]
        Hidden = 3,

        /// <summary>
        /// Members the protobuf model (002) writes. Each has the number the model writes for it,
        /// or the next free number where a member that the same writer maps otherwise holds it.
        /// </summary>
        [ProtoEnum]
        Alive = 0,

        [ProtoEnum]
        Uninitialized = 0,

        [ProtoEnum]
        Dead = 1,

        [ProtoEnum]
        Waiting = 1,

        [ProtoEnum]
        Drop = 2,

        [ProtoEnum]
        Running = 2,

        [ProtoEnum]
        Finished = 3,

        [ProtoEnum]
        OptionalDrop = 3
    }
}
