using ProtoBuf;

namespace TorneVik.Common.Enums
{
    /// <summary>
    /// Zero is the default, so a club with no type set reads as Public.
    /// </summary>
    [ProtoContract]
    public enum ClubTypes
    {
        [ProtoEnum] Public = 0,
        [ProtoEnum] Private = 1,

        /// <summary>
        /// Members the protobuf model (002) writes. Each has the number the model writes for it,
        /// or the next free number where a member that the same writer maps otherwise holds it.
        /// </summary>
        [ProtoEnum] Local = 0,
        [ProtoEnum] Open = 0,
        [ProtoEnum] Closed = 1,
        [ProtoEnum] InviteOnly = 1,
        [ProtoEnum] Remote = 1,
        [ProtoEnum] Social = 2
    }

}
