using UnityEngine;

public static class PurchaseUtils
{
    /// <summary>
    /// The price of the next extra moves purchase, read from the tournament or regular puzzle
    /// manager depending on the current level.
    /// </summary>
    public static int GetExtraMovesCost()
    {
        //We have to do some jank stuff here, since we're accessing two data sets depending on which game we're playing
        int extraMovesUsed = GameManager.Instance.LevelSessionData.IsToCLevel
            ? GameManager.Instance.TempleOfChampionsDataManager.GetExtraMovesUsed()
            : GameManager.Instance.PuzzleProgressManager.GetExtraMovesUsed();

        // Uses past the end of the table reuse its last price; for example, with costs {a,b,c} and
        // 5 used, c is returned. An empty table gives index -1 and fails.
        int cappedIndex = Mathf.Min(extraMovesUsed, GameManager.Instance.GameVariables.PuzzleExtraMovesCost.Length - 1);
        return GameManager.Instance.GameVariables.PuzzleExtraMovesCost[cappedIndex];
    }

    public static int GetPreviousExtraMovesCost()
    {
        //Same as the method above
        int extraMovesUsed = GameManager.Instance.LevelSessionData.IsToCLevel
            ? GameManager.Instance.TempleOfChampionsDataManager.GetExtraMovesUsed()
            : GameManager.Instance.PuzzleProgressManager.GetExtraMovesUsed();

        // Steps back one use to get the price that was just paid; with 0 used it stays at 0 and
        // returns the first price.
        if (extraMovesUsed > 0)
        {
            extraMovesUsed--;
        }
        int cappedIndex = Mathf.Min(extraMovesUsed, GameManager.Instance.GameVariables.PuzzleExtraMovesCost.Length - 1);
        return GameManager.Instance.GameVariables.PuzzleExtraMovesCost[cappedIndex];
    }
}
