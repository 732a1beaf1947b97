/*
 * Gives Booster the STAR_BREAKER type, the inventory flag and its own sound. The picking and
 * clearing run in the base's ExecuteOnTarget.
 */
using System;
using EvtaTix.Enumerations;
using EvtaTix.Match.Core;
using UnityEngine;

/// <summary>
/// Clears the eight lines through the piece picked (BoosterObject of type STAR_BREAKER).
/// </summary>
public class StarBreakerBooster : Booster
{
    public StarBreakerBooster(bool subtractsFromInventory) : base(BoosterType.STAR_BREAKER, subtractsFromInventory)
    {
    }

    protected override void PlaySound(float delay)
    {
        // delay passes through to AudioManager unchanged.
        SingletonGameObject<AudioManager>.Instance.PlaySound(AudioIdentifier.POWER_STAR_BREAKER, delay);
    }

    /// <summary>
    /// targetRowCol goes unused. The result is whatever ExecuteOnTarget returns.
    /// </summary>
    public override bool ExecuteBooster(BoardManager boardManager, BoardBaseObject[] targetBoardBaseObjects = null, Vector2 targetRowCol = new Vector2(), Action onComplete = null)
    {
        return ExecuteOnTarget(boardManager, targetBoardBaseObjects, onComplete);
    }
}
