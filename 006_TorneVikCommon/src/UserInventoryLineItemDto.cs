using System;
using ProtoBuf;

namespace TorneVik.Common
{
    /// <summary>
    /// How many of one commodity a user owns, and when that changed.
    /// </summary>
    [ProtoContract]
    public class UserInventoryLineItemDto
    {
        [ProtoMember(1)]
        public int Count { get; set; }

        [ProtoMember(2)]
        public DateTime Modified { get; set; }

        [ProtoMember(3)]
        public DateTime? RechargeDate { get; set; }

        [ProtoMember(4)]
        public DateTime? Created { get; set; }
    }
}
