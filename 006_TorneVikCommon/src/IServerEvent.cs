/*
 * A domain event with settable Type and Base64Data, plus read-only channel and event names.
 */
using System;

namespace TorneVik.Common
{
    public interface IServerEvent : IDomainEvent
    {
        String Type { get; set; }
        String Base64Data { get; set; }
        String ChannelName { get; }
        String EventName { get; }
    }
}
