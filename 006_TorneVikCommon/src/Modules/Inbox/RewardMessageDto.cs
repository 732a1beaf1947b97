/*
 * Reward inbox message as a protobuf contract implementing IMessageResponse. It lists
 * LineItemAdjustmentDto entries as rewards, tags the message with a RewardInboxItemType and holds
 * a DisplayDetails string map; unlike mail and deeplink messages it has no IsRead or
 * ExpirationDate.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace TorneVik.Common.Modules.Inbox
{
    [ProtoContract]
    public class RewardMessageDto : IMessageResponse
    {
        [ProtoMember(1)]
        public string Id { get; set; }
        [ProtoMember(2)]
        public DateTime Timestamp { get; set; }
        [ProtoMember(3)]
        public string Title { get; set; }
        [ProtoMember(4)]
        public string Description { get; set; }
        [ProtoMember(5)]
        public string ThumbnailUrl { get; set; }
        [ProtoMember(6)]
        public List<LineItemAdjustmentDto> Rewards { get; set; }
        [ProtoMember(7)]
        public RewardInboxItemType ItemType { get; set; }
        [ProtoMember(8)]
        public Dictionary<string,string> DisplayDetails { get; set; }
    }
}
