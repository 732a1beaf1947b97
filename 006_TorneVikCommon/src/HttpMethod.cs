using ProtoBuf;

namespace TorneVik.Common
{
    /// <summary>
    /// The numbers are the ones the protobuf model (002) reads and writes: 0 Get, 1 Delete, 2 Head,
    /// 3 Options, 4 Post, 5 Put (the batched request's writer sends the value itself).
    /// </summary>
    [ProtoContract]
    public enum HttpMethod
    {
        [ProtoEnum]
        Get = 0,
        [ProtoEnum]
        Head = 2,
        [ProtoEnum]
        Post = 4,
        [ProtoEnum]
        Put = 5,
        [ProtoEnum]
        Delete = 1,
        [ProtoEnum]
        Patch = 6,
        [ProtoEnum]
        Options = 3
    }
}
