/*
 * Protobuf shape of a user's subscriptions, plus a flag for whether they have ever subscribed.
 */
using System.Collections.Generic;


using ProtoBuf;

namespace TorneVik.Common.Subscriptions
{
    [ProtoContract]
    [ProtobufGenericType(typeof(Response<>))]
    public class UserSubscriptionsDto
    {
        [ProtoMember(1)]
        public List<UserSubscriptionDto> Subscriptions { get; set; }
        /// <summary>
        /// Sent separately, because an empty Subscriptions list alone cannot tell never-subscribed
        /// apart from lapsed.
        /// </summary>
        [ProtoMember(2)]
        public bool HasUserEverSubscribed { get; set; }
    }
}
