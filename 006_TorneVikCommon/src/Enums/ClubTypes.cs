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
        [ProtoEnum] Private = 1
    }

}
