/*
 * A booster of type COLUMN_BREAKER: it plays the column breaker sound when asked, and executing it
 * hands the picked pieces and completion callback to the base class's ExecuteOnTarget and returns
 * that method's result.
 */
using System;
using EvtaTix.Enumerations;
using EvtaTix.Match.Core;
using UnityEngine;

/// <summary>
/// Clears the column of the piece picked (BoosterObject of type COLUMN_BREAKER).
/// </summary>
public class ColumnBreakerBooster : Booster
{
    public ColumnBreakerBooster(bool subtractsFromInventory) : base(BoosterType.COLUMN_BREAKER, subtractsFromInventory)
    {
    }

    protected override void PlaySound(float delay)
    {
        // DoubleColumnBreakerBooster plays this same identifier, so changing it here does not
        // change that booster's sound.
        SingletonGameObject<AudioManager>.Instance.PlaySound(AudioIdentifier.POWER_COLUMN_BREAKER, delay);
    }

    public override bool ExecuteBooster(BoardManager boardManager, BoardBaseObject[] targetBoardBaseObjects = null, Vector2 targetRowCol = new Vector2(), Action onComplete = null)
    {
        return ExecuteOnTarget(boardManager, targetBoardBaseObjects, onComplete);
    }
}
