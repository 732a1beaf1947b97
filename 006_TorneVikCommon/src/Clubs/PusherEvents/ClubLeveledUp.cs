/*
 * Protobuf event that carries one club level number.
 */
using ProtoBuf;

namespace TorneVik.Common.Clubs.PusherEvents
{
    [ProtoContract]
    [ServerEventData]
    public class ClubLeveledUp : IDomainEvent
    {
        /// <summary>
        /// Nothing here checks the range, so any int, including zero or a negative value, is
        /// serialized as given.
        /// </summary>
        [ProtoMember(1)]
        public int Level { get; set; }
    }
}
