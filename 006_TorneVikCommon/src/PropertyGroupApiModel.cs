/*
 * Protobuf contract for a property group with an id and its properties.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace TorneVik.Common
{
    [ProtoContract]
    public class PropertyGroupApiModel
    {
        [ProtoMember(1)]
        public int GroupId { get; set; }

        /// <summary>
        /// This property has no ProtoMember, so only GroupId and PropertiesJson go over the wire,
        /// and Properties stays null after deserializing.
        /// </summary>
        public Dictionary<string, object> Properties { get; set; }

        [ProtoMember(2)]
        public string PropertiesJson { get; set; }
    }
}
