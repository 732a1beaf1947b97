/*
 * Mail inbox message as a protobuf contract implementing IMessageResponse. Besides id, timestamp,
 * title, description, thumbnail and read flag, it carries a banner URL, a body, a CallToActionDto
 * at field 9 and an ExpirationDate at field 10.
 */
using System;
using ProtoBuf;

namespace TorneVik.Common.Modules.Inbox
{
    [ProtoContract]
    public class MailMessageDto : IMessageResponse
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
        public string BannerUrl { get; set; }
        [ProtoMember(8)]
        public string Body { get; set; }

        [ProtoMember(9)]
        public CallToActionDto Action { get; set; }

        [ProtoMember(10)]
        public DateTime ExpirationDate { get; set; }
    }
}
