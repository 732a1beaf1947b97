/*
 * Tagged with ProtobufGenericType for Response<>, pairing it with the Response<T> envelope; its
 * three fields go out as protobuf members 1 to 3.
 */
using System;
using ProtoBuf;

namespace TorneVik.Common
{
    /// <summary>
    /// The server's time, machine and version.
    /// </summary>
    [ProtoContract]
    [ProtobufGenericType(typeof(Response<>))]
    public class HeartbeatResponse
    {
        [ProtoMember(1)]
        public DateTime Time { get; set; }

        [ProtoMember(2)]
        public string MachineName { get; set; }

        [ProtoMember(3)]
        public string Version { get; set; }
    }
}
