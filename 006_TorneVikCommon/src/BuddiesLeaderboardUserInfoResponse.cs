/*
 * Non-generic copy of BuddiesLeaderboardResponse<UserInfo>, built by its constructor so the
 * payload can be declared without a type argument.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace TorneVik.Common
{
    [ProtoContract]
    [ProtobufGenericType(typeof(Response<>))]
    public class BuddiesLeaderboardUserInfoResponse
    {
        /// <summary>
        /// Parameterless constructor for deserialization; without it the converting constructor
        /// would be the only one.
        /// </summary>
        public BuddiesLeaderboardUserInfoResponse() { }
        /// <summary>
        /// Throws NullReferenceException if r or r.Leaderboard is null; an empty leaderboard yields
        /// an empty list.
        /// </summary>
        public BuddiesLeaderboardUserInfoResponse(BuddiesLeaderboardResponse<UserInfo> r)
        {
            // Assigns the same list reference, so later changes to r.InviteList show up here;
            // Messages is never copied.
            InviteList = r.InviteList;
            // Sized up front to the source count; each entry keeps UserId, Rank, DisplayRank,
            // Score and Player but drops Data.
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
        public List<PlayerEntry> InviteList { get; set; }

        [ProtoMember(3)]
        [System.Obsolete("The server doesn't populate this and the client doesn't display it")]
        public List<string> Messages { get; set; }
    }
}
