/// <summary>
/// The best result of a level: its score and the highest difficulty won. EventId is empty for the
/// main map and names the guild or ladder event otherwise.
/// </summary>
public class LevelScore
{
    public LevelScore(int levelId, int score, int maxDifficulty, string eventId)
    {
        LevelId = levelId;
        Score = score;
        MaxDifficulty = maxDifficulty;
        EventId = eventId;
    }

    public int LevelId { get; private set; }
    public int Score { get; private set; }
    public int MaxDifficulty { get; private set; }
    public string EventId { get; private set; }
}
