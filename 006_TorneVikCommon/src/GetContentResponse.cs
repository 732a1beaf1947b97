using System.Collections.Generic;
using ProtoBuf;

namespace TorneVik.Common
{
    /// <summary>
    /// The downloadable content list, its version and the game version it is for.
    /// </summary>
    [ProtoContract]
    [ProtobufGenericType(typeof(Response<>))]
    public class GetContentResponse
    {
        [ProtoMember(1)]
        public List<ContentItem> Content { get; set; }

        [ProtoMember(2)]
        public string Version { get; set; }

        [ProtoMember(3)]
        public string GameVersion { get; set; }
    }
}
