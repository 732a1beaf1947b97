using ProtoBuf;

namespace TorneVik.Common
{
    /// <summary>
    /// Unlike most enums here this one lacks JsonNumeric, so JSON form may differ; numbers are
    /// explicit 0 to 5.
    /// </summary>
    [ProtoContract]
    public enum EventCategory
    {
        [ProtoEnum]
        EventLobby = 0,

        [ProtoEnum]
        Tournament = 1,

        [ProtoEnum]
        MainLobby = 2,

        [ProtoEnum]
        ArenaPromotions = 3,

        [ProtoEnum]
        MainLobbyLockedEventLobby = 4,

        [ProtoEnum]
        DMC=5
    }
}
