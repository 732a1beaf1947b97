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
        Hidden = 3
    }
}
