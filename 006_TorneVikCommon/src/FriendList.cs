/*
 * Defines the friend-list request, which is sent with a Facebook access token, and its response,
 * which carries FriendDto entries. The ProtobufGenericType attribute ties the response to the
 * generic Response<> wrapper.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace TorneVik.Common
{
    [ProtoContract]
    public class FriendListRequest
    {
        [ProtoMember(1)]
        public String FacebookAccessToken { get; set; }

        /// <summary>
        /// DEPRECATED: Facebook no longer supports this
        /// </summary>
        [ProtoMember(2), Obsolete("The invitable_friends API was deprecated by Facebook")]
        public bool IncludeInvitableFriends { get; set; }
    }

    [ProtoContract]
    [ProtobufGenericType(typeof(Response<>))]
    public class FriendListResponse
    {
        public FriendListResponse()
        {
            // An empty repeated field writes nothing on the wire. Starting with an empty list
            // therefore lets a deserialized response with no friends read as empty rather than
            // null. InvitableFriends has no such initializer.
            Friends = new List<FriendDto>();
        }

        [ProtoMember(1)]
        public List<FriendDto> Friends { get; set; }

        /// <summary>
        /// DEPRECATED: Facebook no longer supports this
        /// </summary>
        [ProtoMember(2), Obsolete("The invitable_friends API was deprecated by Facebook")]
        public List<InvitableFriendDto> InvitableFriends { get; set; }
    }
}
