using EvtaTix.Match.Core;

/// <summary>
/// What follows a level once its result popup closes: the level's end goes to the puzzle server
/// (won or not, the stars earned, the recorded moves), whose answer is the player's new puzzle
/// progress, and then the map loads. A first win also brings up the reward screen.
/// </summary>
public static class RewardsModule
{
    public static void Init(bool firstTimeWin)
    {
        if (firstTimeWin)
        {
            Events.Instance.Raise(new RewardScreenActivatedEvent());
        }

        if (!SingletonGameObject<GameManager>.Exists || !SingletonGameObject<PlayerPersistenceManager>.Exists)
        {
            return;
        }

        // The level's end names its puzzle by the puzzle data (the locations and the player's progress): where
        // nothing has read it yet, it is read first.
        PuzzleProgressManager progress = SingletonGameObject<GameManager>.Instance.PuzzleProgressManager;
        if (progress.IsInit())
        {
            EndPuzzle();
        }
        else
        {
            SingletonGameObject<PlayerPersistenceManager>.Instance.UpdateAllPuzzleData(EndPuzzle);
        }
    }

    private static void EndPuzzle()
    {
        GameManager gameManager = SingletonGameObject<GameManager>.Instance;
        LevelInfo level = SingletonGameObject<PlayerPersistenceManager>.Instance.LastPlayedLevel;
        PuzzleProgressManager progress = gameManager.PuzzleProgressManager;
        string locationId = gameManager.LocationDataManager.GetLocationId(progress.GetCurrentLocationIndex())
            ?? SingletonGameObject<PlayerPersistenceManager>.Instance.CurrentRegion.DataId.ToString();
        int puzzleIndex = progress.GetCurrentPuzzleIndex();
        int starsEarned = level.Success ? level.Difficulty : 0;
        string moves = BoardManager.Exists && BoardManager.Instance.GameRecorder != null ? BoardManager.Instance.GameRecorder.CurrentRecordingString : string.Empty;

        gameManager.RequestManager.EndPuzzle(locationId, puzzleIndex, level.Success, starsEarned, moves, response =>
        {
            if (response != null && response.Puzzle != null)
            {
                progress.UpdatePuzzleProgress(response.Puzzle);
            }
            SingletonGameObject<GameSceneManager>.Instance.LoadCurrentMapScene(true);
        });
    }
}
