/*
 * Protobuf message for one idle chest entry, with string keys, an int Order and a double
 * CostMultiplier. The field tags 1 to 6 fix the wire layout.
 */
using ProtoBuf;

namespace Pantheon.Common.Modules.Idle
{
    [ProtoContract]
    public class IdleChestConfigDto
    {
        [ProtoMember(1)]
        public string Key { get; set; }

        [ProtoMember(2)]
        public int Order { get; set; }

        [ProtoMember(3)]
        public double CostMultiplier { get; set; }

        [ProtoMember(4)]
        public string Location { get; set; }

        [ProtoMember(5)]
        public string PrizeBox { get; set; }

        [ProtoMember(6)]
        public string Visuals { get; set; }
    }
}
