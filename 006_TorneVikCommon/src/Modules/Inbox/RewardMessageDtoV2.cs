/*
 * Same fields and field numbers as RewardMessageDto, except that ItemType is a
 * RewardInboxItemTypeV2; InboxResponseV2 holds these in its Rewards list while InboxResponse keeps
 * the first version.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace TorneVik.Common.Modules.Inbox
{
    [ProtoContract]
    public class RewardMessageDtoV2 : IMessageResponse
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
        public RewardInboxItemTypeV2 ItemType { get; set; }
        [ProtoMember(8)]
        public Dictionary<string, string> DisplayDetails { get; set; }
    }
}
