/*
 * Server event carrying new progress values as a map from achievement id to an integer progress
 * value.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace TorneVik.Common
{
    [ProtoContract]
    [ServerEventData]
    public class AchievementsProgressEvent : IDomainEvent
    {
        [ProtoMember(1)]
        public Dictionary<int, int> NewProgress { get; set; }
    }
}
