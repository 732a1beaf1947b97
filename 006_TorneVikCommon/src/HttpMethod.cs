using ProtoBuf;

namespace TorneVik.Common
{
    /// <summary>
    /// Explicit values 0 to 5 define this enum's own numbering, independent of any framework type
    /// of the same name.
    /// </summary>
    [ProtoContract]
    public enum HttpMethod
    {
        [ProtoEnum]
        Get = 0,
        [ProtoEnum]
        Head = 1,
        [ProtoEnum]
        Post = 2,
        [ProtoEnum]
        Put = 3,
        [ProtoEnum]
        Delete = 4,
        [ProtoEnum]
        Patch = 5,

        /// <summary>
        /// Members the protobuf model (002) writes. Each has the number the model writes for it,
        /// or the next free number where a member that the same writer maps otherwise holds it.
        /// </summary>
        [ProtoEnum]
        Options = 6
    }
}
