/*
 * Protobuf request and response for claiming several inbox rewards in one call, by id. The
 * response returns a list of ids and the rewards granted.
 */
using System.Collections.Generic;


using ProtoBuf;

namespace TorneVik.Common.RewardInbox
{
    [ProtoContract]
    public class BatchClaimRewardsRequest
    {
        [ProtoMember(1)]
        public List<string> RewardIds { get; set; }
    }

    [ProtoContract]
    [ProtobufGenericType(typeof(Response<>))]
    public class BatchClaimRewardsResponse
    {
        [ProtoMember(1)]
        public List<string> RewardIds { get; set; }

        /// <summary>
        /// A separate list from RewardIds; nothing here pairs its entries with the ids by position.
        /// </summary>
        [ProtoMember(2)]
        public List<GrantedRewardDto> RewardsReceived { get; set; }
    }
}
