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
        DMC=5,

        /// <summary>
        /// Members the protobuf model (002) writes. Each has the number the model writes for it,
        /// or the next free number where a member that the same writer maps otherwise holds it.
        /// </summary>
        [ProtoEnum]
        Bonus = 0,

        [ProtoEnum]
        None = 0,

        [ProtoEnum]
        Pantheon = 0,

        [ProtoEnum]
        BuddyEvent = 1,

        [ProtoEnum]
        Hoard = 1,

        [ProtoEnum]
        LimitedTimeContent = 1,

        [ProtoEnum]
        Challenge = 2,

        [ProtoEnum]
        Nitro = 2,

        [ProtoEnum]
        SpecialOffers = 2,

        [ProtoEnum]
        Completionist = 3,

        [ProtoEnum]
        Marketing = 3,

        [ProtoEnum]
        PromotionalEvents = 3,

        [ProtoEnum]
        DailySpin = 4,

        [ProtoEnum]
        FriendInvite = 4,

        [ProtoEnum]
        Pantheon30day = 4,

        [ProtoEnum]
        ExternalPromotions = 5,

        [ProtoEnum]
        GlobalChase = 5,

        [ProtoEnum]
        x30dayhoard = 5
    }
}
