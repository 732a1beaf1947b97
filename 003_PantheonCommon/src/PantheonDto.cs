using ProtoBuf;

namespace Pantheon.Common
{
    /// <summary>
    /// Base Dto serialized to Pantheon
    /// </summary>
    [ProtoContract]
    public class PantheonDto
    {
        /// <summary>
        /// Field number 1 is part of the wire format, so renumbering it breaks payloads already
        /// serialized by the other side.
        /// </summary>
        [ProtoMember(1)]
        public int Id { get; set; }
    }
}
