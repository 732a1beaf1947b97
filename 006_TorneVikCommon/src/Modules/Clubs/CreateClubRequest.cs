/*
 * Carries the fields for creating a club as a protobuf contract derived from Request: a name, a
 * ClubTypes value, an image string and an IsPremiumImage flag.
 */
using TorneVik.Common.Enums;
using ProtoBuf;

namespace TorneVik.Common.Modules.Clubs
{
    [ProtoContract]
    public class CreateClubRequest : Request
    {
        [ProtoMember(1)]
        public string Name { get; set; }
        [ProtoMember(2)]
        public ClubTypes Type { get; set; }
        [ProtoMember(3)]
        public string Image { get; set; }
        [ProtoMember(4)]
        public bool IsPremiumImage { get; set; }
    }
}
