/*
 * Protobuf shape of one presence record: a status and an optional last activity time.
 */
using System;

using ProtoBuf;

namespace TorneVik.Common.Presence
{
    [ProtoContract]
    public class PresenceDto
    {
        [ProtoMember(1)]
        public DateTime? LastActivity { get; set; }

        [ProtoMember(2)]
        public PresenceStatus Status { get; set; }
    }
}
