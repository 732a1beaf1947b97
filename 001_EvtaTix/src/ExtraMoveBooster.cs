using System;
using EvtaTix.Match.Core;
using UnityEngine;

/// <summary>
/// Adds moves to the level. Used before a level starts; it needs no target.
/// </summary>
public class ExtraMoveBooster : Booster
{
    private const int ExtraMoves = 3;

    public ExtraMoveBooster(bool subtractsFromInventory) : base(BoosterType.EXTRA_MOVE, subtractsFromInventory)
    {
    }

    protected override void PlaySound(float delay)
    {
        // Do nothing.
    }

    public override bool ExecuteBooster(BoardManager boardManager, BoardBaseObject[] targetBoardBaseObjects = null, Vector2 targetRowCol = new Vector2(), Action onComplete = null)
    {
        boardManager.CurrentSession.IncreaseMoves(ExtraMoves);
        RequestUseBooster();
        return true;
    }
}
