/*
 * A protobuf contract whose eight fields are matched on the wire by their ProtoMember numbers, not
 * by name, so renaming a property keeps old data readable and renumbering one does not.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace TorneVik.Common
{
    /// <summary>
    /// One downloadable content item: where it is, its thumbnails, its timestamp and size.
    /// </summary>
    [ProtoContract]
    public class ContentItem
    {
        [ProtoMember(1)]
        public string Item { get; set; }

        [ProtoMember(2)]
        public string Url { get; set; }

        [ProtoMember(3)]
        public Dictionary<string, string> Metadata { get; set; }

        [ProtoMember(4)]
        public string ThumbnailSmallUrl { get; set; }

        [ProtoMember(5)]
        public string ThumbnailMediumUrl { get; set; }

        [ProtoMember(6)]
        public string ThumbnailLargeUrl { get; set; }

        /// <summary>
        /// TimeStamp is a 32-bit int, while ContentSizeBytes is a long so that sizes beyond 2 GB
        /// fit.
        /// </summary>
        [ProtoMember(7)]
        public int TimeStamp { get; set; }

        [ProtoMember(8)]
        public long ContentSizeBytes { get; set; }
    }
}
