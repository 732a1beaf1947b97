/*
 * Protobuf reply listing unclaimed reward inbox entries together with a version string.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace TorneVik.Common
{
    [ProtoContract]
    [ProtobufGenericType(typeof(Response<>))]
    public class UnclaimedRewardsResponse
    {
        [ProtoMember(1)]
        public List<RewardInboxEntryModel> UnclaimedRewards { get; set; }
        [ProtoMember(2)]
        public string Version { get; set; }
    }
}
