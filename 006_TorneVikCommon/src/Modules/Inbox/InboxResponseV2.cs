/*
 * Same layout and field numbers as InboxResponse, except that Rewards holds RewardMessageDtoV2
 * items; Mail and Deeplinks keep the MailMessageDto and DeeplinkMessageDto types.
 */
using ProtoBuf;

namespace TorneVik.Common.Modules.Inbox
{
    [ProtoContract, ProtobufGenericType(typeof(Response<>))]
    public class InboxResponseV2
    {
        [ProtoMember(1)]
        public System.Collections.Generic.List<RewardMessageDtoV2> Rewards { get; set; }
        [ProtoMember(2)]
        public System.Collections.Generic.List<MailMessageDto> Mail { get; set; }

        [ProtoMember(3)]
        public System.Collections.Generic.List<DeeplinkMessageDto> Deeplinks { get; set; }
    }
}
