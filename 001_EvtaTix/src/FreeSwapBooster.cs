/*
 * Turns the player's pick of two pieces into a booster run: ExecuteBooster checks the pair with
 * the board manager, plays the free swap sound and returns the result of the base class's
 * ProcessBoosterExecution for those pieces.
 */
using System;
using EvtaTix.Enumerations;
using EvtaTix.Match.Core;
using UnityEngine;

/// <summary>
/// Swaps the two pieces picked, neighbours or not, whether they match or not.
/// </summary>
public class FreeSwapBooster : Booster
{
    public FreeSwapBooster(bool subtractsFromInventory) : base(BoosterType.FREE_SWAP, subtractsFromInventory)
    {
    }

    protected override void PlaySound(float delay)
    {
        SingletonGameObject<AudioManager>.Instance.PlaySound(AudioIdentifier.POWER_FREE_SWAP, delay);
    }

    public override bool ExecuteBooster(BoardManager boardManager, BoardBaseObject[] targetBoardBaseObjects = null, Vector2 targetRowCol = new Vector2(), Action onComplete = null)
    {
        // Fewer than two picked objects, or a pair the board refuses, returns false before any
        // sound plays; only the first two entries are checked.
        if (targetBoardBaseObjects == null || targetBoardBaseObjects.Length < 2 || !boardManager.CanSwapTwoObjects(targetBoardBaseObjects[0], targetBoardBaseObjects[1], true))
        {
            return false;
        }

        PlaySound(0f);
        return ProcessBoosterExecution(boardManager, null, targetBoardBaseObjects, onComplete);
    }
}
