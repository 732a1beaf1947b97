/*
 * Defines the vanity-item contracts. EquippedVanityItems holds a string-to-string item map for a
 * user along with a count of vanity dice copies owned. EquipVanityItemRequest names an item and a
 * commodity key.
 */
using System.Collections.Generic;
using TorneVik.Common.Enums;
using ProtoBuf;

namespace TorneVik.Common
{
    [ProtoContract]
    [ProtobufGenericType(typeof(Response<>))]
    public class EquippedVanityItems
    {
        [ProtoMember(1)]
        public Dictionary<string, string> Items { get; set; }

        [ProtoMember(2)]
        public int UserId { get; set; }

        [ProtoMember(3)]
        public int VanityDiceCopiesOwned { get; set; }

        public EquippedVanityItems()
        {
            // Starting with an empty map keeps Items non-null when no entries arrive on the wire.
            Items = new Dictionary<string, string>();
        }
    }

    [ProtoContract]
    [ProtobufGenericType(typeof(Response<>))]
    public class EquipVanityItemRequest : Request
    {
        [ProtoMember(1)]
        public string VanityItem { get; set; }

        [ProtoMember(2)]
        public string CommodityKey { get; set; }
    }
}
