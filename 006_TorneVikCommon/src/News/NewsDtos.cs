/*
 * Protobuf shapes for the news feed. NewsResponse holds one featured UserNewsItemDto plus a list
 * of them. Each pairs a per-user status and popup trigger with a shared NewsItemDto. That DTO
 * nests a category, calls to action, optional detail content of blocks and its own calls to
 * action, and an optional countdown. All fields are plain data, and none of the types carries
 * logic or checks.
 */
using System;
using System.Collections.Generic;

using ProtoBuf;


namespace TorneVik.Common.News
{
    [ProtoContract]
    public class NewsItemCategoryDto
    {
        [ProtoMember(1)]
        public string Name { get; set; }

        /// <summary>
        /// Held as a string; no format is enforced here.
        /// </summary>
        [ProtoMember(2)]
        public string ColorHex { get; set; }
    }

    [ProtoContract]
    public class NewsItemContentBlockDto
    {
        [ProtoMember(1)]
        public string Heading { get; set; }

        [ProtoMember(2)]
        public string Body { get; set; }

        [ProtoMember(3)]
        public string ImageUrl { get; set; }
    }

    [ProtoContract]
    public class NewsItemContentDto
    {
        [ProtoMember(1)]
        public string OverlayUrl { get; set; }

        [ProtoMember(2)]
        public string BannerUrl { get; set; }

        [ProtoMember(3)]
        public string Deeplink { get; set; }

        /// <summary>
        /// Blocks are sent as a list, and nothing here reorders or sorts them.
        /// </summary>
        [ProtoMember(4)]
        public List<NewsItemContentBlockDto> Blocks { get; set; }

        /// <summary>
        /// Separate from NewsItemDto.Ctas, so the detail content can carry its own set of calls to
        /// action.
        /// </summary>
        [ProtoMember(5)]
        public List<NewsItemCtaDto> Ctas { get; set; }

        [ProtoMember(6)]
        public string BackgroundHex { get; set; }
    }

    [ProtoContract]
    public class NewsItemCountdownDto
    {
        /// <summary>
        /// Both countdown dates are nullable, unlike the non-nullable StartDate and EndDate of
        /// NewsItemDto.
        /// </summary>
        [ProtoMember(1)]
        public DateTime? StartDate { get; set; }

        [ProtoMember(2)]
        public DateTime? EndDate { get; set; }

        /// <summary>
        /// Nullable, so leaving it unset differs from sending 0.
        /// </summary>
        [ProtoMember(3)]
        public int? RedZone { get; set; }
    }

    [ProtoContract]
    public class NewsItemCtaDto
    {
        [ProtoMember(1)]
        public NewsItemCtaType Type { get; set; }

        [ProtoMember(2)]
        public string Text { get; set; }

        [ProtoMember(3)]
        public string Link { get; set; }
    }

    [ProtoContract]
    public class NewsItemDto
    {
        [ProtoMember(1)]
        public string Id { get; set; }

        [ProtoMember(2)]
        public NewsItemType Type { get; set; }

        [ProtoMember(3)]
        public string Title { get; set; }

        [ProtoMember(4)]
        public string SubTitle { get; set; }

        [ProtoMember(5)]
        public NewsItemCategoryDto Category { get; set; }

        [ProtoMember(6)]
        public string Description { get; set; }

        [ProtoMember(7)]
        public string ThumbnailUrl { get; set; }

        [ProtoMember(8)]
        public string BannerUrl { get; set; }

        [ProtoMember(9)]
        public List<NewsItemCtaDto> Ctas { get; set; }

        [ProtoMember(10)]
        public NewsItemContentDto Content { get; set; }

        /// <summary>
        /// This date and EndDate are value types, so an unset one serializes as default(DateTime),
        /// not as null.
        /// </summary>
        [ProtoMember(11)]
        public DateTime StartDate { get; set; }

        [ProtoMember(12)]
        public DateTime EndDate { get; set; }

        [ProtoMember(13)]
        public NewsItemCountdownDto Countdown { get; set; }

        /// <summary>
        /// A plain int sort key; ties and gaps are not resolved here.
        /// </summary>
        [ProtoMember(14)]
        public int Order { get; set; }
    }

    [ProtoContract]
    [ProtobufGenericType(typeof(Response<>))]
    public class NewsResponse
    {
        /// <summary>
        /// Held apart from Items; nothing here stops the same item from also appearing in the list.
        /// </summary>
        [ProtoMember(1)]
        public UserNewsItemDto Featured { get; set; }

        [ProtoMember(2)]
        public List<UserNewsItemDto> Items { get; set; }
    }

    [ProtoContract]
    public class UserNewsItemDto
    {
        [ProtoMember(1)]
        public NewsItemStatus Status { get; set; }

        /// <summary>
        /// Config is the item definition. Status and NthLoginPopupTrigger are the parts that belong
        /// to the user.
        /// </summary>
        [ProtoMember(2)]
        public NewsItemDto Config { get; set; }

        /// <summary>
        /// A nullable byte, so values range from 0 to 255 or are absent.
        /// </summary>
        [ProtoMember(3)]
        public byte? NthLoginPopupTrigger { get; set; }
    }
}
