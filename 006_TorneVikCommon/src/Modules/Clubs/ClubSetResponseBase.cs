/*
 * Generic protobuf contract holding a list of clubs and a Token string; T must be ClubDto or a
 * subclass with a parameterless constructor.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace TorneVik.Common.Modules.Clubs
{
    [ProtoContract, ProtobufGenericType(typeof(Response<>))]
    public class ClubSetResponseBase<T> where T : ClubDto, new()
    {
        [ProtoMember(1)] 
        public List<T> Clubs { get; set; }
        [ProtoMember(2)]
        public string Token { get; set; }
    }
}
