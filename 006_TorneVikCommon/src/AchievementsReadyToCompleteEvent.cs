/*
 * Server event listing the ids of achievements that are ready to be completed, under tag 1.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace TorneVik.Common
{
    [ProtoContract]
    [ServerEventData]
    public class AchievementsReadyToCompleteEvent : IDomainEvent
    {
        [ProtoMember(1)]
        public List<int> AchievementIds { get; set; }
    }
}
