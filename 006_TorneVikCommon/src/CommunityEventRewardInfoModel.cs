/*
 * Protobuf contract pairing a community event key with a commodity key, a category key and a
 * decimal quantity.
 */
using ProtoBuf;

namespace TorneVik.Common
{
    [ProtoContract]
    public class CommunityEventRewardInfoModel
    {
        [ProtoMember(1)]
        public string CommunityEventKey { get; set; }

        [ProtoMember(2)]
        public string CommodityKey { get; set; }

        [ProtoMember(3)]
        public string CategoryKey { get; set; }

        /// <summary>
        /// Protobuf has no decimal type, so protobuf-net writes this in its own nested-message
        /// layout, which readers in other languages must match.
        /// </summary>
        [ProtoMember(4)]
        public decimal Quantity { get; set; }
    }
}
