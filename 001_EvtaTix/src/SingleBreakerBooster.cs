/*
 * A booster of type SINGLE_BREAKER that plays the POWER_SINGLE_BREAKER sound and runs through the
 * base class's ExecuteOnTarget with the picked targets.
 */
using System;
using EvtaTix.Enumerations;
using EvtaTix.Match.Core;
using UnityEngine;

/// <summary>
/// Clears the piece picked (BoosterObject of type SINGLE_BREAKER).
/// </summary>
public class SingleBreakerBooster : Booster
{
    /// <summary>
    /// The base constructor receives the booster type and whether a use subtracts from inventory.
    /// </summary>
    public SingleBreakerBooster(bool subtractsFromInventory) : base(BoosterType.SINGLE_BREAKER, subtractsFromInventory)
    {
    }

    protected override void PlaySound(float delay)
    {
        SingletonGameObject<AudioManager>.Instance.PlaySound(AudioIdentifier.POWER_SINGLE_BREAKER, delay);
    }

    /// <summary>
    /// The returned flag and the onComplete call both come from ExecuteOnTarget.
    /// </summary>
    public override bool ExecuteBooster(BoardManager boardManager, BoardBaseObject[] targetBoardBaseObjects = null, Vector2 targetRowCol = new Vector2(), Action onComplete = null)
    {
        return ExecuteOnTarget(boardManager, targetBoardBaseObjects, onComplete);
    }
}
