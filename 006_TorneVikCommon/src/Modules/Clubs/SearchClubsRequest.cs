/*
 * Protobuf contract derived from Request with search fields; Type is nullable so a search can
 * leave it unset, and Token is a plain string.
 */
using TorneVik.Common.Enums;
using ProtoBuf;

namespace TorneVik.Common.Modules.Clubs
{
    [ProtoContract]
    public class SearchClubsRequest : Request
    {
        [ProtoMember(1)]
        public string Name { get; set; }
        [ProtoMember(2)]
        public ClubTypes? Type { get; set; }
        [ProtoMember(3)]
        public string Token { get; set; }
    }
}
