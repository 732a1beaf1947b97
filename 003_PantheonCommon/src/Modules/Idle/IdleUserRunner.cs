/*
 * Per-user state of one runner: key, tokens collected, level, an int Boost and its BoostTime
 * timestamp. The parameterless constructor lets the serializer create instances.
 */
using System;
using ProtoBuf;

namespace Pantheon.Common.Modules.Idle
{
    [ProtoContract]
    public class IdleUserRunner
    {
        [ProtoMember(1)]
        public string RunnerKey { get; set; }

        [ProtoMember(2)]
        public int TokensCollected { get; set; }

        [ProtoMember(3)]
        public int Level { get; set; }

        [ProtoMember(4)]
        public int Boost { get; set; }

        [ProtoMember(5)]
        public DateTime BoostTime { get; set; }

        public IdleUserRunner() { }
    }
}
