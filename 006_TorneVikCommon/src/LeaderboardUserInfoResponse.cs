/*
 * Non-generic copy of LeaderboardResponse<UserInfo>, filled by its converting constructor so it
 * can be declared without a type argument.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace TorneVik.Common
{
    [ProtoContract]
    [ProtobufGenericType(typeof(Response<>))]
    public class LeaderboardUserInfoResponse
    {
        /// <summary>
        /// Parameterless constructor for deserialization, since the converting constructor would
        /// otherwise be the only one.
        /// </summary>
        public LeaderboardUserInfoResponse() { }
        public LeaderboardUserInfoResponse(LeaderboardResponse<UserInfo> r)
        {
            TotalEntries = r.TotalEntries;
            // Throws NullReferenceException if r or r.Leaderboard is null; each row copies five
            // fields and leaves Data behind, and TotalEntries is copied as is, not recounted.
            Leaderboard = new List<LeaderboardUserInfoEntry>(r.Leaderboard.Count);
            foreach (var leaderboardEntry in r.Leaderboard)
            {
                Leaderboard.Add(new LeaderboardUserInfoEntry
                {
                    UserId = leaderboardEntry.UserId,
                    Rank = leaderboardEntry.Rank,
                    DisplayRank = leaderboardEntry.DisplayRank,
                    Score = leaderboardEntry.Score,
                    Player = leaderboardEntry.Player
                });
            }
        }

        [ProtoMember(1)]
        public List<LeaderboardUserInfoEntry> Leaderboard { get; set; }

        [ProtoMember(2)]
        public long TotalEntries { get; set; }
    }
}
