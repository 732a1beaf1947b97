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
        ExtraHigh = 2
    }
}
