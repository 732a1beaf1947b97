/*
 * How often a sit-and-go repeats; zero, the default when unset, is Unknown.
 */
using ProtoBuf;

namespace TorneVik.Common.Modules.SitAndGo
{
    [ProtoContract(EnumPassthru = true)]
    public enum RepeatInterval
    {
        [ProtoEnum] Unknown = 0,
        [ProtoEnum] Daily = 1,
        [ProtoEnum] Weekly = 2
    }
}
