/*
 * Protobuf contract pairing a Title with a Link string, used by both mail and deeplink inbox
 * messages.
 */
using ProtoBuf;

namespace TorneVik.Common.Modules.Inbox
{
    [ProtoContract]
    public class CallToActionDto
    {
        [ProtoMember(1)]
        public string Title { get; set; }

        [ProtoMember(2)]
        public string Link { get; set; }
    }
}
