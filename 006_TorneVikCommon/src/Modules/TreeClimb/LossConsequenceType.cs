/*
 * What losing in a tree climb leads to; zero is Unknown.
 */
using ProtoBuf;

namespace TorneVik.Common.Modules.TreeClimb
{
    [ProtoContract(EnumPassthru = true)]
    public enum LossConsequenceType
    {
        Unknown = 0,
        ResetProgress = 1,
        Cooldown = 2
    }
}
