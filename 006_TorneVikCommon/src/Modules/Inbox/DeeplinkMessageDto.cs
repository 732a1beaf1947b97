/*
 * Inbox message as a protobuf contract implementing IMessageResponse. Fields 1 to 6 match those of
 * MailMessageDto in name, type and number; it adds a CallToActionDto at field 7 and an
 * ExpirationDate at field 8.
 */
using System;
using ProtoBuf;

namespace TorneVik.Common.Modules.Inbox
{
    [ProtoContract]
    public class DeeplinkMessageDto : IMessageResponse
    {
        [ProtoMember(1)]
        public string Id { get; set; }
        [ProtoMember(2)]
        public DateTime Timestamp { get; set; }
        [ProtoMember(3)]
        public string Title { get; set; }
        [ProtoMember(4)]
        public string Description { get; set; }
        [ProtoMember(5)]
        public string ThumbnailUrl { get; set; }
        [ProtoMember(6)]
        public bool IsRead { get; set; }
        [ProtoMember(7)]
        public CallToActionDto Deeplink { get; set; }
        [ProtoMember(8)]
        public DateTime ExpirationDate { get; set; }
    }
}
