using System;
using EvtaTix.Enumerations;
using EvtaTix.Match.Core;
using UnityEngine;

/// <summary>
/// Clears every piece of the colour of the piece picked (BoosterObject of type COLOR_BREAKER).
/// </summary>
public class ColorBreakerBooster : Booster
{
    public ColorBreakerBooster(bool subtractsFromInventory) : base(BoosterType.COLOR_BREAKER, subtractsFromInventory)
    {
    }

    protected override void PlaySound(float delay)
    {
        SingletonGameObject<AudioManager>.Instance.PlaySound(AudioIdentifier.POWER_COLOR_BREAKER_INTRO, delay);
    }

    /// <summary>
    /// Only a piece with a plain colour names a colour to clear.
    /// </summary>
    protected override bool AffectedByBooster(BoardBaseObject obj)
    {
        return base.AffectedByBooster(obj) && BoardPieceUtilities.IsRegularColor(obj.Info.Color);
    }

    public override bool ExecuteBooster(BoardManager boardManager, BoardBaseObject[] targetBoardBaseObjects = null, Vector2 targetRowCol = new Vector2(), Action onComplete = null)
    {
        return ExecuteOnTarget(boardManager, targetBoardBaseObjects, onComplete);
    }
}
