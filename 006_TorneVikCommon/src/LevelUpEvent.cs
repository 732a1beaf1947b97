/*
 * Server event reporting the user's current level.
 */
using ProtoBuf;

namespace TorneVik.Common
{
    [ProtoContract]
    [ServerEventData]
    public class LevelUpEvent : IDomainEvent
    {
        [ProtoMember(1)]
        public int CurrentLevel { get; set; }
    }
}
