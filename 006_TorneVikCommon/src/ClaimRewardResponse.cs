/*
 * Reply to a reward claim, carrying the claimed reward's id and the list of granted rewards as
 * protobuf fields.
 */
using System.Collections.Generic;
using ProtoBuf;


namespace TorneVik.Common
{
    [ProtoContract]
    [ProtobufGenericType(typeof(Response<>))]
    public class ClaimRewardResponse
    {
        [ProtoMember(1)]
        public string RewardId { get; set; }
        [ProtoMember(2)]
        public List<GrantedRewardDto> RewardsReceived { get; set; }
    }
}
