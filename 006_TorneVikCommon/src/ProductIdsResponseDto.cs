using System.Collections.Generic;
using ProtoBuf;

namespace TorneVik.Common
{
    /// <summary>
    /// The store product ids the app sells, and their version.
    /// </summary>
    [ProtoContract]
    [ProtobufGenericType(typeof(Response<>))]
    public class ProductIdsResponseDto
    {
        [ProtoMember(1)]
        public List<string> ProductIds { get; set; }

        [ProtoMember(2)]
        public string Version { get; set; }
    }
}
