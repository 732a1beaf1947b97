using System.Collections.Generic;
using EvtaTix.TransactionServer;
using EvtaTix.Utilities;
using Newtonsoft.Json;

/// <summary>
/// The friends' leaderboard of each level, fetched from the transaction server. Without a Facebook
/// login there are no friends, and a level's leaderboard is empty.
/// </summary>
public class LeaderboardManager
{
    public class LeaderboardElement
    {
        public string PlayerName;
        public string FacebookId;
        public int Score;
        public int Rank;
    }

    public Dictionary<int, List<LeaderboardElement>> Leaderboard { get; private set; }

    public LeaderboardManager()
    {
        Leaderboard = new Dictionary<int, List<LeaderboardElement>>();
    }

    /// <summary>
    /// Raises LeaderboardUpdatedEvent for the level once Leaderboard holds its entries.
    /// </summary>
    public void FetchLeaderboard(int levelId)
    {
        if (!SingletonGameObject<GameManager>.Instance.AuthManager.IsFacebookLoggedIn)
        {
            Leaderboard[levelId] = new List<LeaderboardElement>();
            Events.Instance.Raise(new LeaderboardUpdatedEvent(levelId));
            return;
        }

        PlayerTransactionManager.Instance.FetchSocialLeaderboard(levelId, delegate (TransactionResult result)
        {
            if (!result.Successful)
            {
                DebugLog.LogError("Error fetching leaderboard for level " + levelId + ": " + result.Data);
                return;
            }

            Leaderboard[levelId] = JsonConvert.DeserializeObject<List<LeaderboardElement>>(result.Data) ?? new List<LeaderboardElement>();
            Events.Instance.Raise(new LeaderboardUpdatedEvent(levelId));
        });
    }
}
