/*
 * Protobuf shape of one received gift: its id, the date it arrived and the list of reward
 * adjustments it holds.
 */
using System;
using System.Collections.Generic;


using ProtoBuf;

namespace TorneVik.Common.Gifting
{
    [ProtoContract]
    public class ReceivedGiftDto
    {
        [ProtoMember(1)]
        public List<LineItemAdjustmentDto> Rewards { get; set; }

        [ProtoMember(2)]
        public DateTime Date { get; set; }

        [ProtoMember(3)]
        public string Id { get; set; }
    }
}
