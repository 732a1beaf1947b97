/*
 * Protobuf request and response shapes for friend gifting. One request claims by user id. One
 * response maps friend keys to cooldown times next to the server clock. One request maps friend
 * keys to gift keys.
 */
using System;
using System.Collections.Generic;


using ProtoBuf;

namespace TorneVik.Common.Gifting
{
    [ProtoContract]
    public class FacebookGiftingClaimRequest : Request
    {
        [ProtoMember(1)]
        public List<int> UserIds { get; set; }
    }

    [ProtoContract]
    [ProtobufGenericType(typeof(Response<>))]
    public class FacebookGiftingCooldownResponse : Response
    {
        [ProtoMember(1)]
        public Dictionary<string, DateTime> FriendsOnCooldown { get; set; }

        /// <summary>
        /// Sent with the cooldown map so the client can compare those DateTimes against the
        /// server's clock and not its own.
        /// </summary>
        [ProtoMember(2)]
        public DateTime ServerTime { get; set; }
    }

    [ProtoContract]
    public class FacebookGiftingSendRequest : Request
    {
        [ProtoMember(1)]
        public Dictionary<string, string> FriendsAndGifts { get; set; }
    }
}
