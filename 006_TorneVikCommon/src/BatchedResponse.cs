using System.Collections.Generic;
using ProtoBuf;

namespace TorneVik.Common
{
    /// <summary>
    /// The reply to a batch: the serialized reply of each request, in the order of the requests.
    /// </summary>
    [ProtoContract]
    public class BatchedResponse : Response<List<byte[]>>
    {
    }
}
