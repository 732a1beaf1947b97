/*
 * Non-generic leaderboard row with the same protobuf numbers 1 to 5 as LeaderboardEntry<T>, Player
 * fixed to UserInfo and no Data field.
 */
using ProtoBuf;

namespace TorneVik.Common
{
    [ProtoContract]
    public class LeaderboardUserInfoEntry
    {
        [ProtoMember(1)]
        public int UserId { get; set; }

        [ProtoMember(2)]
        public long Rank { get; set; }

        [ProtoMember(3)]
        public long? DisplayRank { get; set; }

        [ProtoMember(4)]
        public long Score { get; set; }

        [ProtoMember(5)]
        public UserInfo Player { get; set; }
    }
}
