/*
 * Read-write shape shared by inbox message responses, so code can handle any message alike.
 */
using System;

namespace TorneVik.Common.Modules.Inbox
{
    public interface IMessageResponse
    {
        string Id { get; set; }

        DateTime Timestamp { get; set; }

        string Title { get; set; }

        string Description { get; set; }

        string ThumbnailUrl { get; set; }
    }
}
