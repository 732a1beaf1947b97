using System;
using EvtaTix.Match.Core;
using UnityEngine;

/// <summary>
/// Turns a random gem into a MatchFive. Used before a level starts; it needs no target.
/// </summary>
public class Match5ReplacementBooster : Booster
{
    public Match5ReplacementBooster(bool subtractsFromInventory) : base(BoosterType.MATCH5_RANDOM_REPLACEMENT, subtractsFromInventory)
    {
    }

    protected override void PlaySound(float delay)
    {
        // Do nothing.
    }

    public override bool ExecuteBooster(BoardManager boardManager, BoardBaseObject[] targetBoardBaseObjects = null, Vector2 targetRowCol = new Vector2(), Action onComplete = null)
    {
        boardManager.ReplaceRandomPiece(BoardPieceType.MatchFive, true);
        RequestUseBooster();
        return true;
    }
}
