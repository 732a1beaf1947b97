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
        Set,

        /// <summary>
        /// Members the protobuf model (002) writes. Each has the number the model writes for it,
        /// or the next free number where a member that the same writer maps otherwise holds it.
        /// </summary>
        [ProtoEnum]
        ABSOLUTE_VALUE = 0,

        [ProtoEnum]
        Default = 0,

        [ProtoEnum]
        Assign = 1,

        [ProtoEnum]
        INCREMENTAL = 1,

        [ProtoEnum]
        Max = 1
    }
}
