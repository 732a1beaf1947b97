using ProtoBuf;

namespace TorneVik.Common.Presence
{
    /// <summary>
    /// Unknown (0) is what an unset field reads as, while None (1) is an explicit status. Keep the
    /// two apart.
    /// </summary>
    [ProtoContract]
    [JsonNumeric]
    public enum PresenceStatus
    {
        [ProtoEnum]
        Unknown = 0,

        [ProtoEnum]
        None = 1,

        [ProtoEnum]
        Yellow = 2,

        [ProtoEnum]
        Green = 3
    }
}
