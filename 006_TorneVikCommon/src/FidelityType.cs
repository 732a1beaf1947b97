using ProtoBuf;

namespace TorneVik.Common
{
    /// <summary>
    /// ExtraHigh is 2, after Low, so numeric order does not follow fidelity order.
    /// </summary>
    [ProtoContract]
    public enum FidelityType
    {
        [ProtoEnum]
        High = 0,
        [ProtoEnum]
        Low = 1,
        [ProtoEnum]
        ExtraHigh = 2,

        /// <summary>
        /// Members the protobuf model (002) writes. Each has the number the model writes for it,
        /// or the next free number where a member that the same writer maps otherwise holds it.
        /// </summary>
        [ProtoEnum]
        SDContent = 0,

        [ProtoEnum]
        HDContent = 1,

        [ProtoEnum]
        SDPlusContent = 2
    }
}
