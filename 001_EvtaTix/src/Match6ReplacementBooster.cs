using System;
using EvtaTix.Match.Core;
using UnityEngine;

/// <summary>
/// Turns a random gem into a MatchSix. Used before a level starts; it needs no target.
/// </summary>
public class Match6ReplacementBooster : Booster
{
    public Match6ReplacementBooster(bool subtractsFromInventory) : base(BoosterType.MATCH6_RANDOM_REPLACEMENT, subtractsFromInventory)
    {
    }

    protected override void PlaySound(float delay)
    {
        // Do nothing.
    }

    public override bool ExecuteBooster(BoardManager boardManager, BoardBaseObject[] targetBoardBaseObjects = null, Vector2 targetRowCol = new Vector2(), Action onComplete = null)
    {
        boardManager.ReplaceRandomPiece(BoardPieceType.MatchSix, true);
        RequestUseBooster();
        return true;
    }
}
