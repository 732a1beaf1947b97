/*
 * Generic protobuf contract for a request tied to a club, where T is ClubDto or a subclass. Sender
 * is a plain int while Receiver is nullable, so a request can have no receiver set.
 */
using System;
using TorneVik.Common.Enums;
using ProtoBuf;

namespace TorneVik.Common.Modules.Clubs
{
    [ProtoContract, ProtobufGenericType(typeof(Response<>))]
    public class ClubRequestDtoBase<T> where T : ClubDto
    {
        [ProtoMember(1)] 
        public T Club { get; set; }
        [ProtoMember(2)]
        public int Sender { get; set; }
        [ProtoMember(3)]
        public ClubRequestStatuses Status { get; set; }
        [ProtoMember(4)]
        public DateTime Date { get; set; }
        [ProtoMember(5)]
        public int? Receiver { get; set; }
    }
}
