/*
 * Protobuf contract for one reward inbox entry: reward id, title, raw metadata string, a
 * RewardInboxItemType, its rewards and a creation DateTime. Unlike the reply types, its
 * ProtobufGenericType names the closed Response<RewardInboxEntryModel> rather than the open
 * Response<>.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace TorneVik.Common
{
    [ProtoContract]
    [ProtobufGenericType(typeof(Response<RewardInboxEntryModel>))]
    public class RewardInboxEntryModel
    {
        [ProtoMember(1)]
        public string RewardId { get; set; }
        [ProtoMember(2)]
        public string Title { get; set; }
        [ProtoMember(3)]
        public string Metadata { get; set; }
        [ProtoMember(4)]
        public RewardInboxItemType ItemType { get; set; }
        [ProtoMember(5)]
        public List<RewardModel> Rewards { get; set; }
        [ProtoMember(6)]
        public DateTime Created { get; set; }
    }
    
}
