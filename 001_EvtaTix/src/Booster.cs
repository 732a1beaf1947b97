/*
 * Base type for board boosters. The static Create factory maps a BoosterType to its concrete
 * subclass, and each subclass supplies ExecuteBooster and PlaySound. The shared path
 * ExecuteOnTarget validates the first target, spawns a booster piece on that target's cell, plays
 * the sound and calls ProcessBoosterExecution. That raises PowerupTargetSelectedEvent, then either
 * swaps two targets (FREE_SWAP) or queues the booster piece into the board manager's current
 * matches. It then raises BOOSTER_EXECUTED, requests the inventory spend, and decreases the
 * session's lives. _isBooster separates boosters from character abilities in both events.
 */
using System;
using UnityEngine;
using EvtaTix.Match.Core;
using EvtaTix.Constants;
using EvtaTix.Entities;
using EvtaTix.Enumerations;
using EvtaTix.Match.ExportCodecs.v1;
using EvtaTix.Utilities;


public abstract class Booster
{
    protected BoosterType _type;
		
	/// <summary>
	/// Sent as-is in PowerupTargetSelectedEvent and negated as IsCharacterAbility in the
	/// BOOSTER_EXECUTED event.
	/// </summary>
	protected bool _isBooster;

    /// <summary>
    /// Defaults to true; Create overwrites it with its subtractsFromInventory argument after
    /// construction.
    /// </summary>
    protected bool _subtractsInventory = true;

    protected Booster(BoosterType type, bool isBooster)
    {
        _type = type;
		_isBooster = isBooster;
    }

    public bool SubtractsInventory
    {
        get { return _subtractsInventory; }
        set { _subtractsInventory = value; }
    }
	
    public BoosterType Type
    {
        get { return _type; }
    }

    /// <summary>
    /// The new info copies the target's layer but gets type Booster and the given color. Its row
    /// and column are then replaced by targetRowCol, with x as the row and y as the column, so (3,
    /// 5) places it at row 3, column 5. The spawned object is snapped to that slot's world
    /// position.
    /// </summary>
    protected BoardBaseObject CreateBoosterPiece(BoardManager boardManager, BoardPieceInfo targetPiece, BoardPieceColor color, Vector2 targetRowCol)
    {
        // get target piece info
        BoardPieceInfo boosterPieceInfo = new BoardPieceInfo(targetPiece.Row, targetPiece.Column, targetPiece.Layer, BoardPieceType.Booster, color, true, false);

        // get current target row and column where to spawn buster piece
        boosterPieceInfo.Row = (int)targetRowCol.x;
        boosterPieceInfo.Column = (int)targetRowCol.y;

        // spawn the pieces
        BoardBaseObject boardObject = boardManager.CreateBoosterPiece(_type, boosterPieceInfo);
        boardObject.transform.position = boardManager.CurrentBoard.GetSlot(boosterPieceInfo.Row, boosterPieceInfo.Column).transform.position;

        return boardObject;
    }


    protected bool ProcessBoosterExecution(BoardManager boardManager, BoardBaseObject boosterPiece, BoardBaseObject [] targetBoardBaseObjects, Action onComplete)
    {
		// The selection event is raised before any board change, so listeners hear it ahead of the
		// swap or match.
		PowerupTargetSelectedEvent e = new PowerupTargetSelectedEvent(_isBooster);
		Events.Instance.Raise(e);
		
        ProcessBoosterExecutionInternal(boardManager, boosterPiece, targetBoardBaseObjects, onComplete);
        // Returns true unconditionally; only ExecuteOnTarget's early checks can make the shared
        // path report false.
        return true;
    }

    private void ProcessBoosterExecutionInternal(BoardManager boardManager, BoardBaseObject boosterPiece, 
        BoardBaseObject[] targets, Action onComplete)
    {
        // FREE_SWAP reads targets[0] and targets[1], so it needs at least two targets. onComplete
        // is handed only to the swap; the match path does not call it here.
        if (_type == BoosterType.FREE_SWAP)
        {
            // swap two selected piece
            BoardManager.Instance.SwapTwoObjects(targets[0], targets[1], onComplete, true);
        }

        else
        {
            AddToBoardManagerCurrentMatches(boardManager, boosterPiece);
        }

        // These steps run straight after the swap call or the match queueing: the executed event,
        // then the inventory request, then the lives decrease.
        FinalizeBoosterExecution();		
		boardManager.CurrentSession.DecreaseLives();
    }

    private void FinalizeBoosterExecution()
    {
        SendExecutedBoosterEvent();
        RequestUseBooster();
    }

    protected void RequestUseBooster()
    {
        // Inventory is never spent while level editing is on or when SubtractsInventory is false.
        if (!BoardManager.Instance.CurrentSession.LevelEditingEnabled && _subtractsInventory)
        {
            PlayerPersistenceManager.Instance.RequestUseBooster(Type);
        }
    }
	
    protected void AddToBoardManagerCurrentMatches(BoardManager boardManager, BoardBaseObject boosterObj)
    {
        MatchInfo br = new MatchInfo(boosterObj, true);
        // CurrentMatches is created on first use, so the first booster on an empty match set still
        // gets recorded.
        if (boardManager.CurrentMatches == null)
        {
            boardManager.CurrentMatches = new MatchesInfo();
        }
        boardManager.CurrentMatches.AddMatchInfo(br);
    }

    private void SendExecutedBoosterEvent()
    {
        Events.Instance.Raise(new BoosterEvent() { Event = BoosterEvent.EventType.BOOSTER_EXECUTED, BoosterEventType = _type , IsCharacterAbility = !_isBooster});
    }
		

    /// <summary>
    /// Checks if the given piece will be affected by the boosters, certain boosters will override this method to provide
    /// more detailed filtering like color breaker for example
    /// Default behavior is that everything except another booster is affected by boosters
    /// </summary>
    protected virtual bool AffectedByBooster(BoardBaseObject obj)
    {
        // By default, every piece except another booster piece is affected.
        if (obj.Info.Type == BoardPieceType.Booster)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// The common run of a booster that acts on the piece picked: its booster piece is made on
    /// that piece's cell (in the target's colour) and goes off with the current matches. False,
    /// and nothing done, when no piece was picked or the piece is not affected.
    /// </summary>
    protected bool ExecuteOnTarget(BoardManager boardManager, BoardBaseObject[] targets, Action onComplete)
    {
        // The null and length checks short-circuit first, so AffectedByBooster is only called with
        // a real piece.
        if (targets == null || targets.Length == 0 || targets[0] == null || !AffectedByBooster(targets[0]))
        {
            return false;
        }

        BoardBaseObject target = targets[0];
        // The target's row and column travel as a Vector2 (row in x, column in y), matching how
        // CreateBoosterPiece reads it.
        BoardBaseObject boosterPiece = CreateBoosterPiece(boardManager, target.Info, target.Info.Color, new Vector2(target.Info.Row, target.Info.Column));
        PlaySound(0f);
        return ProcessBoosterExecution(boardManager, boosterPiece, targets, onComplete);
    }

    protected abstract void PlaySound(float delay);

    public abstract bool ExecuteBooster(BoardManager boardManager, BoardBaseObject[] targetBoardBaseObjects = null, Vector2 targetRowCol = new Vector2(), Action onComplete = null);



    #region Builder Function

    /// <summary>
    /// Create a booster instance from booster type
    /// </summary>
    /// <param name="type">type of the booster</param>
    /// <returns>booster instance</returns>
    public static Booster Create(BoosterType type, bool subtractsFromInventory = true)
    {
        Booster booster = null;
        // Each known type maps to exactly one subclass, and the inventory flag is passed to its
        // constructor.
        switch (type)
        {
            case BoosterType.SINGLE_BREAKER:
                booster = new SingleBreakerBooster(subtractsFromInventory);
                break;

            case BoosterType.ROW_BREAKER:
                booster = new RowBreakerBooster(subtractsFromInventory);
                break;

            case BoosterType.COLUMN_BREAKER:
                booster = new ColumnBreakerBooster(subtractsFromInventory);
                break;

            case BoosterType.PLUS_BREAKER:
                booster = new PlusBreakerBooster(subtractsFromInventory);
                break;

            case BoosterType.FREE_SWAP:
                booster = new FreeSwapBooster(subtractsFromInventory);
                break;

            case BoosterType.COLOR_BREAKER:
                booster = new ColorBreakerBooster(subtractsFromInventory);
                break;

            case BoosterType.STAR_BREAKER:
                booster = new StarBreakerBooster(subtractsFromInventory);
                break;

            case BoosterType.X_BREAKER:
                booster = new XBreakerBooster(subtractsFromInventory);
                break;

            case BoosterType.EXPLOSION_BREAKER:
                booster = new ExplosionBreakerBooster(subtractsFromInventory);
                break;

            case BoosterType.MATCH5_RANDOM_REPLACEMENT:
                booster = new Match5ReplacementBooster(subtractsFromInventory);
                break;

            case BoosterType.MATCH6_RANDOM_REPLACEMENT:
                booster = new Match6ReplacementBooster(subtractsFromInventory);
                break;

            case BoosterType.MATCH4L_RANDOM_REPLACEMENT:
                booster = new Match4LReplacementBooster(subtractsFromInventory);
                break;

            case BoosterType.CHARACTER_BOOST:
                booster = new CharacterPowerBooster(subtractsFromInventory);
                break;
            case BoosterType.EXTRA_MOVE:
                booster = new ExtraMoveBooster(subtractsFromInventory);
                break;
            case BoosterType.DOUBLE_ROW_BREAKER:
                booster = new DoubleRowBreakerBooster(subtractsFromInventory);
                break;
            case BoosterType.DOUBLE_COLUMN_BREAKER:
                booster = new DoubleColumnBreakerBooster(subtractsFromInventory);
                break;
            default:
                // An unknown type logs an error and leaves booster null, so callers get null back
                // and must check for it.
                DebugLog.LogError("Unknown booster type: " + type.ToString());
                break;
        };

        // The flag is set again on the instance, so it holds even if a subclass constructor
        // changed it.
        if (booster != null)
        {
            booster.SubtractsInventory = subtractsFromInventory;
        }
        return booster;
    }
    #endregion
}
