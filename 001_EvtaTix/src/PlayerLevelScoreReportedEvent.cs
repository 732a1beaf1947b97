/// <summary>
/// Carries a reported level score with its level id and difficulty, all set in the constructor.
/// </summary>
public class PlayerLevelScoreReportedEvent : GameEvent
{
    public PlayerLevelScoreReportedEvent(int levelId, int difficulty, int score)
    {
        LevelId = levelId;
        Difficulty = difficulty;
        Score = score;
    }

    public int LevelId;

    public int Difficulty;

    public int Score;
}
