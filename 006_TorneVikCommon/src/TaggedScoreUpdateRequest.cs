/*
 * Protobuf request extending Request with tags, a long score and an optional user id.
 */
using System.Collections.Generic;

namespace TorneVik.Common
{
    [ProtoBuf.ProtoContract()]
    public class TaggedScoreUpdateRequest : Request
    {
        [ProtoBuf.ProtoMember(1)]
        public List<string> Tags { get; set; }

        [ProtoBuf.ProtoMember(2)]
        public long Score { get; set; }

        /// <summary>
        /// Nullable, so leaving it null leaves the field out of the message.
        /// </summary>
        [ProtoBuf.ProtoMember(3)]
        public int? SessionTokenUserId { get; set; }
    }
}
