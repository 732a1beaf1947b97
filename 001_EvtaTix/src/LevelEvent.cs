/*
 * A level lifecycle payload: a kind from EventType, plus level, difficulty, move, score, combo and
 * store bundle fields. Which of these fields matter depends on the kind.
 */
using EvtaTix.Match.Core;
using EvtaTix.Store;

public class LevelEvent : GameEvent
{
    #region Properties

    public enum EventType
    {
        Start,
        MovePurchased,
        AreaCompleted,
        LevelComplete,
        FollowCollectible,
        Shuffle,
        ComboPlayed,
        OutOfMoves,
        Success,
        Fail,
        Quit,
        GiveUp
    }

    public int LevelID { get; set; }

    public int DifficultyID { get; set; }

    public ComboMatchType ComboType { get; set; }

    public EventType Type { get; set; }

    public int MovesRemaining { get; set; }

    public int MovesMade { get; set; }

    public int Score { get; set; }

    public BundleInfo Bundle { get; set; }

    #endregion
}
