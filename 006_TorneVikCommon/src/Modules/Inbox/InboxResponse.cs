/*
 * Groups the three inbox message kinds into one protobuf contract for Response<>: reward, mail and
 * deeplink messages, each kept in its own list.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace TorneVik.Common.Modules.Inbox
{
    [ProtoContract, ProtobufGenericType(typeof(Response<>))]
    public class InboxResponse 
    {
        [ProtoMember(1)]
        public List<RewardMessageDto> Rewards { get; set; }
        [ProtoMember(2)]
        public List<MailMessageDto> Mail { get; set; }
        [ProtoMember(3)]
        public List<DeeplinkMessageDto> Deeplinks { get; set; }
    }
}
