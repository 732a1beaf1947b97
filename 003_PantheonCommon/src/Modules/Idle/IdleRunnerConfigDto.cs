/*
 * Protobuf message for one runner's configuration. It holds identity and visual strings, a
 * Commodity string, an XpLevelRequirement threshold, and per-level settings as
 * IdleRunnerLevelConfig entries in Levels. TokenVisuals takes tag 7, after Levels.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Pantheon.Common.Modules.Idle
{
    [ProtoContract]
    public class IdleRunnerConfigDto
    {
        [ProtoMember(1)]
        public string Key { get; set; }

        [ProtoMember(2)]
        public string Name { get; set; }

        [ProtoMember(3)]
        public string Visuals { get; set; }

        [ProtoMember(4)]
        public string Commodity { get; set; }

        [ProtoMember(5)]
        public int XpLevelRequirement { get; set; }

        [ProtoMember(6)]
        public IEnumerable<IdleRunnerLevelConfig> Levels { get; set; }

        [ProtoMember(7)]
        public string TokenVisuals { get; set; }
    }
}
