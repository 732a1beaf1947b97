using System;
using EvtaTix.Enumerations;
using EvtaTix.Match.Core;
using UnityEngine;

/// <summary>
/// Clears the row and the column of the piece picked (BoosterObject of type PLUS_BREAKER).
/// </summary>
public class PlusBreakerBooster : Booster
{
    public PlusBreakerBooster(bool subtractsFromInventory) : base(BoosterType.PLUS_BREAKER, subtractsFromInventory)
    {
    }

    protected override void PlaySound(float delay)
    {
        SingletonGameObject<AudioManager>.Instance.PlaySound(AudioIdentifier.POWER_PLUS_BREAKER, delay);
    }

    public override bool ExecuteBooster(BoardManager boardManager, BoardBaseObject[] targetBoardBaseObjects = null, Vector2 targetRowCol = new Vector2(), Action onComplete = null)
    {
        return ExecuteOnTarget(boardManager, targetBoardBaseObjects, onComplete);
    }
}
