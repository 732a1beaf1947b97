using System.Collections.Generic;
using ProtoBuf;

namespace TorneVik.Common
{
    [ProtoContract]
    public class HelpShiftUserMetadata
    {
        /// <summary>
        /// Both collections start empty, so they are never null when the message omits them.
        /// Decoded entries are added to these same instances.
        /// </summary>
        public HelpShiftUserMetadata()
        {
            Tags = new HashSet<string>();
            // Received entries are added to this dictionary, so repeated keys depend on how the
            // serializer fills it.
            Metadata = new Dictionary<string, string>();
        }
        /// <summary>
        /// Tags that are added to every help shift request
        /// </summary>
        [ProtoMember(1)]
        public HashSet<string> Tags { get; set; }

        /// <summary>
        /// Metdata that is added to every help shift request
        /// </summary>
        [ProtoMember(2)]
        public Dictionary<string, string> Metadata { get; set; }
    }
}
