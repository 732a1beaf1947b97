/*
 * Protobuf shape of one prize box content line: a commodity key, a quantity and its tags, in both
 * the single and the list form.
 */
using System.Collections.Generic;

using ProtoBuf;

namespace TorneVik.Common.PrizeBoxes
{
    [ProtoContract]
    public class PrizeBoxContentDto
    {
        [ProtoMember(1)]
        public string CommodityKey { get; set; }

        [ProtoMember(2)]
        public int Quantity { get; set; }

        /// <summary>
        /// Still serialized under tag 3 next to Tags under tag 4. Readers of older data get this
        /// field, and newer readers should take Tags.
        /// </summary>
        [ProtoMember(3)]
        [System.Obsolete("Being removed soon, use Tags")]
        public string Tag { get; set; }

        [ProtoMember(4)]
        public List<string> Tags { get; set; }
    }
}
