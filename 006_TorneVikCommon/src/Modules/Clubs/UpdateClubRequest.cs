/*
 * Protobuf contract derived from Request with the same four fields and field numbers as
 * CreateClubRequest: name, type, image and IsPremiumImage.
 */
using TorneVik.Common.Enums;
using ProtoBuf;

namespace TorneVik.Common.Modules.Clubs
{
    [ProtoContract] 
    public class UpdateClubRequest : Request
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
