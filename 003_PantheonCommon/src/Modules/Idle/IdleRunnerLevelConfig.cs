/*
 * Settings for one runner level: its Number, the TokensRequired count and a float CoinsPerMinute
 * rate.
 */
using ProtoBuf;

namespace Pantheon.Common.Modules.Idle
{
    [ProtoContract]
    public class IdleRunnerLevelConfig
    {
        [ProtoMember(1)]
        public int Number { get; set; }

        [ProtoMember(2)]
        public int TokensRequired { get; set; }

        [ProtoMember(3)]
        public float CoinsPerMinute { get; set; }
    }
}
