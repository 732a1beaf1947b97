using System;
using EvtaTix.Enumerations;
using EvtaTix.Match.Core;
using UnityEngine;

/// <summary>
/// Clears the column of the piece picked and the column right of it (BoosterObject of type DOUBLE_COLUMN_BREAKER).
/// </summary>
public class DoubleColumnBreakerBooster : Booster
{
    public DoubleColumnBreakerBooster(bool subtractsFromInventory) : base(BoosterType.DOUBLE_COLUMN_BREAKER, subtractsFromInventory)
    {
    }

    protected override void PlaySound(float delay)
    {
        SingletonGameObject<AudioManager>.Instance.PlaySound(AudioIdentifier.POWER_COLUMN_BREAKER, delay);
    }

    public override bool ExecuteBooster(BoardManager boardManager, BoardBaseObject[] targetBoardBaseObjects = null, Vector2 targetRowCol = new Vector2(), Action onComplete = null)
    {
        return ExecuteOnTarget(boardManager, targetBoardBaseObjects, onComplete);
    }
}
