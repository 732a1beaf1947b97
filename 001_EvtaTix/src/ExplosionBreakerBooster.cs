/*
 * Ties the explosion breaker booster type to its sound and passes execution on to the targeted
 * path shared through the base class.
 */
using System;
using EvtaTix.Enumerations;
using EvtaTix.Match.Core;
using UnityEngine;

/// <summary>
/// Clears the cells around the piece picked (BoosterObject of type EXPLOSION_BREAKER).
/// </summary>
public class ExplosionBreakerBooster : Booster
{
    public ExplosionBreakerBooster(bool subtractsFromInventory) : base(BoosterType.EXPLOSION_BREAKER, subtractsFromInventory)
    {
    }

    protected override void PlaySound(float delay)
    {
        SingletonGameObject<AudioManager>.Instance.PlaySound(AudioIdentifier.POWER_EXPLOSION_BREAKER, delay);
    }

    /// <summary>
    /// targetRowCol is not used here; the result and onComplete are left to ExecuteOnTarget, which
    /// is given the picked pieces.
    /// </summary>
    public override bool ExecuteBooster(BoardManager boardManager, BoardBaseObject[] targetBoardBaseObjects = null, Vector2 targetRowCol = new Vector2(), Action onComplete = null)
    {
        return ExecuteOnTarget(boardManager, targetBoardBaseObjects, onComplete);
    }
}
