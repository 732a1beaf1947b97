using System.Collections.Generic;
using ProtoBuf;

namespace TorneVik.Common
{
    /// <summary>
    /// One request of a batch: its route, method, body, headers and query parameters.
    /// </summary>
    [ProtoContract]
    public class BatchedRequest
    {
        [ProtoMember(1)]
        public string MethodName { get; set; }

        [ProtoMember(2)]
        public HttpMethod Method { get; set; }

        [ProtoMember(3)]
        public List<byte> Content { get; set; }

        [ProtoMember(4)]
        public Dictionary<string, string> Headers { get; set; }

        [ProtoMember(5)]
        public Dictionary<string, string> QueryParams { get; set; }
    }
}
