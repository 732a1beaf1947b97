/*
 * Describes one club level as a protobuf contract: its number, a description, a ClubPoints value
 * and the list of perks that belong to that level.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace TorneVik.Common.Modules.Clubs
{
    [ProtoContract]
    public class ClubLevelDto
    {
        [ProtoMember(1)]
        public int Level { get; set; }
        [ProtoMember(2)]
        public string Description { get; set; }
        [ProtoMember(3)]
        public int ClubPoints { get; set; }
        [ProtoMember(4)]
        public List<ClubPerkDto> Perks { get; set; }
    }
}
