using System;
using EvtaTix.Match.Core;
using UnityEngine;

/// <summary>
/// Starts the level with the character's power charged. Used before a level starts, while the
/// board's HUD is still to be set up; it needs no target.
/// </summary>
public class CharacterPowerBooster : Booster
{
    public CharacterPowerBooster(bool subtractsFromInventory) : base(BoosterType.CHARACTER_BOOST, subtractsFromInventory)
    {
    }

    protected override void PlaySound(float delay)
    {
        // Do nothing.
    }

    public override bool ExecuteBooster(BoardManager boardManager, BoardBaseObject[] targetBoardBaseObjects = null, Vector2 targetRowCol = new Vector2(), Action onComplete = null)
    {
        boardManager.BoardHUD.InitWithPowerReady = true;
        RequestUseBooster();
        return true;
    }
}
