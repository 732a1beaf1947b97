using ProtoBuf;

namespace TorneVik.Common
{
    /// <summary>
    /// Increment is 0 and Set is 1; appending new modes keeps serialized values stable.
    /// </summary>
    [JsonNumeric]
    [ProtoContract]
    public enum AchievementIncrementMode
    {
        [ProtoEnum]
        Increment,

        [ProtoEnum]
        Set
    }
}
