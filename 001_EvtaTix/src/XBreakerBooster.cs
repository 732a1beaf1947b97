/*
 * Gives Booster the X_BREAKER type, the inventory flag and its own sound, and leaves the targeting
 * and clearing to the base's ExecuteOnTarget.
 */
using System;
using EvtaTix.Enumerations;
using EvtaTix.Match.Core;
using UnityEngine;

/// <summary>
/// Clears the two diagonals through the piece picked (BoosterObject of type X_BREAKER).
/// </summary>
public class XBreakerBooster : Booster
{
    public XBreakerBooster(bool subtractsFromInventory) : base(BoosterType.X_BREAKER, subtractsFromInventory)
    {
    }

    protected override void PlaySound(float delay)
    {
        // delay is passed on to AudioManager as given.
        SingletonGameObject<AudioManager>.Instance.PlaySound(AudioIdentifier.POWER_X_BREAKER, delay);
    }

    /// <summary>
    /// Only the picked objects and onComplete reach the base; targetRowCol is ignored.
    /// </summary>
    public override bool ExecuteBooster(BoardManager boardManager, BoardBaseObject[] targetBoardBaseObjects = null, Vector2 targetRowCol = new Vector2(), Action onComplete = null)
    {
        return ExecuteOnTarget(boardManager, targetBoardBaseObjects, onComplete);
    }
}
