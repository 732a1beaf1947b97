/*
 * The user's fields go out as protobuf members 1 to 6; Created is a nullable DateTime, so a user
 * without a creation time sends none.
 */
using System;
using ProtoBuf;

namespace TorneVik.Common
{
    /// <summary>
    /// The public part of a user.
    /// </summary>
    [ProtoContract]
    public class UserDto
    {
        [ProtoMember(1)]
        public int Id { get; set; }

        [ProtoMember(2)]
        public string Name { get; set; }

        [ProtoMember(3)]
        public string DisplayName { get; set; }

        [ProtoMember(4)]
        public UserPicture UserPicture { get; set; }

        [ProtoMember(5)]
        public PlayerType PlayerType { get; set; }

        [ProtoMember(6)]
        public DateTime? Created { get; set; }
    }
}
