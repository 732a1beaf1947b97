/*
 * What ends a sit-and-go: the player cap or its duration; zero is Unknown.
 */
using ProtoBuf;

namespace TorneVik.Common.Modules.SitAndGo
{
    [ProtoContract(EnumPassthru = true)]
    public enum SitAndGoFinalizeStrategy
    {
        Unknown = 0,
        MaxPlayersReached = 1,
        DurationReached = 2
    }
}
