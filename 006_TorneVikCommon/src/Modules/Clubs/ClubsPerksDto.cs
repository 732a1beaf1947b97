/*
 * Maps int keys to ClubLevelDto entries as a protobuf contract, marked for use inside Response<>.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace TorneVik.Common.Modules.Clubs
{
    [ProtoContract, ProtobufGenericType(typeof(Response<>))]
    public class ClubsPerksDto
    {
        [ProtoMember(1)]
        public Dictionary<int, ClubLevelDto> Levels { get; set; }
    }
}
