using ProtoBuf;

namespace TorneVik.Common.Enums
{
    /// <summary>
    /// Zero is the default, so an unset status reads as PendingApproval.
    /// </summary>
    [ProtoContract]
    public enum ClubRequestStatuses
    {
        [ProtoEnum] PendingApproval = 0,
        [ProtoEnum] Approved = 1,
        [ProtoEnum] Denied = 2
    }
}
