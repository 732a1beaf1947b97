using ProtoBuf;
using TorneVik.Common;

namespace TorneVik.Dice.Common
{
    /// <summary>
    /// Raised when an achievement is ready to be completed.
    /// </summary>
    [ProtoContract]
    [ServerEventData]
    public class AchievementReadyEvent : IDomainEvent
    {
        [ProtoMember(1)]
        public Achievement Achievement { get; set; }
    }
}
