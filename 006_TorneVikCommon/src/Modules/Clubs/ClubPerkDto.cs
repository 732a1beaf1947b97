/*
 * Describes one perk as a protobuf contract. Flags holds ClubPerkFlags values, and PerkKey and
 * Quantity pair a key string with an amount; ClubLevelDto lists these perks under each level.
 */
using TorneVik.Common.Enums;
using ProtoBuf;

namespace TorneVik.Common.Modules.Clubs
{
    [ProtoContract]
    public class ClubPerkDto
    {
        [ProtoMember(1)]
        public string Id { get; set; }
        [ProtoMember(2)]
        public string Name { get; set; }
        [ProtoMember(3)]
        public string Description { get; set; }
        [ProtoMember(4)]
        public ClubPerkFlags Flags { get; set; }
        [ProtoMember(5)]
        public string Icon { get; set; }
        [ProtoMember(6)]
        public string PerkKey { get; set; }
        [ProtoMember(7)]
        public int Quantity { get; set; }
    }
}
