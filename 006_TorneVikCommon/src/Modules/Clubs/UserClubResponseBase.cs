/*
 * Generic protobuf contract pairing a club with its configuration; TClub and TConfig must derive
 * from ClubDto and ClubConfigsDto and have parameterless constructors.
 */
using ProtoBuf;

namespace TorneVik.Common.Modules.Clubs
{
    [ProtoContract, ProtobufGenericType(typeof(Response<>))]
    public class UserClubResponseBase<TClub, TConfig> where TConfig: ClubConfigsDto, new() where TClub : ClubDto, new()
    {
        [ProtoMember(1)] 
        public TClub Club { get; set; }
        [ProtoMember(2)]
        public TConfig Configs { get; set; }
    }
}
