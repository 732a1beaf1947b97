/*
 * Records one play attempt's statistics by listening to match, collect and level-status events
 * between StartTracking and StopTracking. During play, match and collect events add to running
 * counts. A Win or Lose event then copies the final score, moves and remaining objectives from the
 * current board session. Reset clears the record for the next attempt, and Clone takes a frozen
 * copy that is not subscribed to any events.
 */
using System.Collections.Generic;
using EvtaTix.Match.Core;
using UnityEngine;

public class PlayStatistics
{
    /// <summary>
    /// Both values come from Time.time. The finish time stays 0 until a Win or Lose, so
    /// TotalPlayTime is meaningful only after one of those events.
    /// </summary>
    private float _playStartTime;
    private float _playFinishTime;

    public PlayStatistics()
    {
        // Reset also sets the start time, so a new instance counts time from its creation until a
        // Start event replaces it.
        Reset();
    }

    public int TotalObjectivesCollected { get; private set; }
    public bool Won { get; private set; }
    public int NumBonusCreated { get; private set; }
    public int Score { get; private set; }
    public float TotalPlayTime { get { return _playFinishTime - _playStartTime; } }
    public int MovesMade { get; private set; }
    public int PiecesBroken { get; private set; }
    public int RemainingMoves { get; private set; }
    public Dictionary<string, int> RemainingObjectives { get; private set; }

    public void Reset()
    {
        RemainingObjectives = new Dictionary<string, int>();
        RemainingMoves = 0;
        PiecesBroken = 0;
        MovesMade = 0;
        TotalObjectivesCollected = 0;
        _playStartTime = Time.time;
        _playFinishTime = 0;
        Score = 0;
        NumBonusCreated = 0;
        Won = false;
    }

    public void StartTracking()
    {
        // Each AddListener here is paired with a RemoveListener in StopTracking.
        Events.Instance.AddListener<MatchEvent>(OnMatchResultEvent);
        Events.Instance.AddListener<LevelStatEvent>(OnLevelStatEvent);
        Events.Instance.AddListener<CollectEvent>(OnCollect);
    }

    public void StopTracking()
    {
        Events.Instance.RemoveListener<MatchEvent>(OnMatchResultEvent);
        Events.Instance.RemoveListener<LevelStatEvent>(OnLevelStatEvent);
        Events.Instance.RemoveListener<CollectEvent>(OnCollect);
    }

    private void OnCollect(CollectEvent msg)
    {
        BoardSessionManager session = SingletonGameObject<BoardManager>.Instance.CurrentSession;

        // A collection counts only while the session still has a positive target for that name.
        if (session.TotalTargets.ContainsKey(msg.Name) && session.TotalTargets[msg.Name] > 0)
        {
            TotalObjectivesCollected++;
        }
    }

    private void OnMatchResultEvent(MatchEvent ev)
    {
        // Piece counts per event: single-piece events add 1, Match3 adds 3, Match4 adds 4, L, T
        // and Match5 add 5, and Match6 adds 6. Every match of four or more also counts one bonus.
        switch (ev.EventType)
        {
            case MatchEvent.Type.Destroy:
            case MatchEvent.Type.LayerRemoval:
            case MatchEvent.Type.RegularBlocker:
                PiecesBroken++;
                break;

            case MatchEvent.Type.Match3:
                PiecesBroken += 3;
                break;

            case MatchEvent.Type.Match4:
                PiecesBroken += 4;
                NumBonusCreated++;
                break;

            case MatchEvent.Type.MatchL:
            case MatchEvent.Type.MatchT:
            case MatchEvent.Type.Match5:
                PiecesBroken += 5;
                NumBonusCreated++;
                break;

            case MatchEvent.Type.Match6:
                PiecesBroken += 6;
                NumBonusCreated++;
                break;
        }
    }

    private void OnLevelStatEvent(LevelStatEvent ev)
    {
        BoardSessionManager session = SingletonGameObject<BoardManager>.Instance.CurrentSession;

        switch (ev.Type)
        {
            case LevelStatEvent.EventType.Start:
                // A Start event overwrites the start time set by Reset, so play time runs from the
                // actual level start.
                _playStartTime = Time.time;
                break;

            case LevelStatEvent.EventType.Win:
            case LevelStatEvent.EventType.Lose:
                _playFinishTime = Time.time;
                // These session values are read at the moment of the result event, and Won is true
                // only for Win.
                Score = session.Score;
                RemainingMoves = session.Moves;
                MovesMade = session.MovesMade;
                Won = ev.Type == LevelStatEvent.EventType.Win;
                RemainingObjectives = GetObjectivesRemaining();
                break;
        }
    }

    static private Dictionary<string, int> GetObjectivesRemaining()
    {
        var currentObjectives = new Dictionary<string, int>();

        BoardSessionManager session = SingletonGameObject<BoardManager>.Instance.CurrentSession;

        // Copies the session's targets so that later board changes do not alter the recorded
        // values.
        foreach (KeyValuePair<string, int> o in session.TotalTargets)
        {
            currentObjectives[o.Key] = o.Value;
        }

        return currentObjectives;
    }

    public PlayStatistics Clone()
    {
        // The constructor calls Reset, after which every field here is overwritten. The clone
        // never calls StartTracking, so later events do not change it.
        PlayStatistics clone = new PlayStatistics();
        clone._playStartTime = _playStartTime;
        clone._playFinishTime = _playFinishTime;
        clone.TotalObjectivesCollected = TotalObjectivesCollected;
        clone.Won = Won;
        clone.NumBonusCreated = NumBonusCreated;
        clone.Score = Score;
        clone.MovesMade = MovesMade;
        clone.PiecesBroken = PiecesBroken;
        clone.RemainingMoves = RemainingMoves;
        // A new dictionary keeps the clone's objectives separate from this instance's.
        clone.RemainingObjectives = new Dictionary<string, int>();
        foreach (KeyValuePair<string, int> o in RemainingObjectives)
        {
            clone.RemainingObjectives[o.Key] = o.Value;
        }
        return clone;
    }
}
