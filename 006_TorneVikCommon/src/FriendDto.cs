/*
 * Carries one friend entry as a protobuf-net contract, pairing a Facebook uid and name with
 * game-side fields. UserId and Level are nullable, so either one can be absent.
 */
using System;
using ProtoBuf;
using TorneVik.Common.Presence;

namespace TorneVik.Common
{
    [ProtoContract]
    public class FriendDto
    {
        [ProtoMember(1)]
        public long FacebookUid { get; set; }

        [ProtoMember(2)]
        public string FacebookName { get; set; }

        [ProtoMember(3)]
        public int? UserId { get; set; }

        [ProtoMember(4)]
        public string Name { get; set; }

        [ProtoMember(5)]
        public DateTime AddedDate { get; set; }

        [ProtoMember(6)]
        public DateTime LastActiveDate { get; set; }

        [ProtoMember(7)]
        public bool HasDevice { get; set; }

        [ProtoMember(8)]
        public string PictureUrlLarge { get; set; }

        [ProtoMember(9)]
        public int? Level { get; set; }

        [ProtoMember(10)]
        public EquippedVanityItems EquippedVanityItems { get; set; }
        
        [ProtoMember(12)]
        public PresenceDto Presence { get; set; }
        
        /// <summary>
        /// Members are identified on the wire by tag, not by where they are declared. DisplayName
        /// uses tag 11 and Presence uses tag 12, so renumbering either one breaks compatibility
        /// with data that has already been serialized.
        /// </summary>
        [ProtoMember(11)]
        public string DisplayName { get; set; }
    }
}
