/*
 * Protobuf chat message whose equality and hash use only TimeStamp and PlayerId, so two different
 * texts from one player at the same instant count as equal. The typed Equals, object Equals,
 * GetHashCode and both operators all reduce to that pair.
 */
using System;
using ProtoBuf;

namespace TorneVik.Common.Modules.ClubChat
{
    [ProtoContract]
    [ProtobufGenericType(typeof(Response<>))]
    public class ClubChatDto : IEquatable<ClubChatDto>
    {
        [ProtoMember(1)]
        public DateTime TimeStamp { get; set; }

        [ProtoMember(2)]
        public int PlayerId { get; set; }

        [ProtoMember(3)]
        public string Message { get; set; }

        public bool Equals(ClubChatDto other)
        {
            // With two arguments this resolves to the static Object.Equals, so the null check does
            // not recurse into the == operator.
            if (Equals(other, null))
            {
                return false;
            }
            if (TimeStamp.Equals(other.TimeStamp) &&
                PlayerId == other.PlayerId)
            {
                return true;
            }

            return false;
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            var chat = obj as ClubChatDto;
            if (Equals(chat, null))
            {
                return false;
            }

            return Equals(chat);
        }

        public override int GetHashCode()
        {
            // Hashes an anonymous object of the same two fields, so equal instances hash alike.
            return new { TimeStamp, PlayerId }.GetHashCode();
        }

        public static bool operator ==(ClubChatDto clubChatDto1, ClubChatDto clubChatDto2)
        {
            // The object casts make these reference null checks; if either side is null,
            // Object.Equals is true only when both are.
            if (((object)clubChatDto1 == null) || ((object)clubChatDto2 == null))
            {
                return Object.Equals(clubChatDto1, clubChatDto2);
            }

            return (clubChatDto1.Equals(clubChatDto2));
        }

        public static bool operator !=(ClubChatDto clubChatDto1, ClubChatDto clubChatDto2)
        {
            if (((object)clubChatDto1 == null) || ((object)clubChatDto2 == null))
            {
                return !Object.Equals(clubChatDto1, clubChatDto2);
            }

            return !(clubChatDto1.Equals(clubChatDto2));
        }
    }
}
