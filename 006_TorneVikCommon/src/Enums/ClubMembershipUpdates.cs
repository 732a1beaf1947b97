using ProtoBuf;

namespace TorneVik.Common.Enums
{
    /// <summary>
    /// Values are implicit 0 to 5, so inserting a member in the middle renumbers every later one on
    /// the wire.
    /// </summary>
    [ProtoContract]
    public enum ClubMembershipUpdates
    {
        [ProtoEnum] None,
        [ProtoEnum] Promote,
        [ProtoEnum] Demote,
        [ProtoEnum] Remove,
        [ProtoEnum] Join,
        [ProtoEnum] Leave
    }
}
