using System;
using EvtaTix.Match.Core;
using UnityEngine;

/// <summary>
/// Turns a random gem into a match-four piece (row or column, even odds) and another into a MatchL. Used before a level starts; it needs no target.
/// </summary>
public class Match4LReplacementBooster : Booster
{
    public Match4LReplacementBooster(bool subtractsFromInventory) : base(BoosterType.MATCH4L_RANDOM_REPLACEMENT, subtractsFromInventory)
    {
    }

    protected override void PlaySound(float delay)
    {
        // Do nothing.
    }

    public override bool ExecuteBooster(BoardManager boardManager, BoardBaseObject[] targetBoardBaseObjects = null, Vector2 targetRowCol = new Vector2(), Action onComplete = null)
    {
        bool coin = SingletonGameObject<RandomNumberManager>.Instance.Range(0, 2, true) == 0;
        boardManager.ReplaceRandomPiece(coin ? BoardPieceType.HMatchFour : BoardPieceType.VMatchFour, false);
        boardManager.ReplaceRandomPiece(BoardPieceType.MatchL, false);
        RequestUseBooster();
        return true;
    }
}
