/*
 * A booster of type ROW_BREAKER that plays the POWER_ROW_BREAKER sound and runs by passing the
 * picked targets and onComplete to the base class's ExecuteOnTarget.
 */
using System;
using EvtaTix.Enumerations;
using EvtaTix.Match.Core;
using UnityEngine;

/// <summary>
/// Clears the row of the piece picked (BoosterObject of type ROW_BREAKER).
/// </summary>
public class RowBreakerBooster : Booster
{
    /// <summary>
    /// subtractsFromInventory goes to the base constructor together with the booster type.
    /// </summary>
    public RowBreakerBooster(bool subtractsFromInventory) : base(BoosterType.ROW_BREAKER, subtractsFromInventory)
    {
    }

    protected override void PlaySound(float delay)
    {
        SingletonGameObject<AudioManager>.Instance.PlaySound(AudioIdentifier.POWER_ROW_BREAKER, delay);
    }

    public override bool ExecuteBooster(BoardManager boardManager, BoardBaseObject[] targetBoardBaseObjects = null, Vector2 targetRowCol = new Vector2(), Action onComplete = null)
    {
        return ExecuteOnTarget(boardManager, targetBoardBaseObjects, onComplete);
    }
}
