/*
 * Replaces a random board piece with a Virus or a Spreader, chosen by a coin flip, then records
 * the booster as used and reports success.
 */
using EvtaTix.Match.Core;

using UnityEngine;

public class Match4ReplacementBooster : Booster
{
    public Match4ReplacementBooster() : base(BoosterType.MATCH4_RANDOM_REPLACEMENT, true)
    {

    }

    protected override void PlaySound(float delay)
    {
        // Do nothing.
    }

    public override bool ExecuteBooster(BoardManager boardManager, BoardBaseObject[] targetBoardBaseObjects = null, Vector2 targetRowCol = new Vector2(), System.Action onComplete = null)
    {
        // A Range result of 0 picks Virus; any other result picks Spreader.
        bool coin = SingletonGameObject<RandomNumberManager>.Instance.Range(0, 2) == 0;

        boardManager.ReplaceRandomPiece(coin ? BoardPieceType.Virus : BoardPieceType.Spreader, false);

        RequestUseBooster();

        return true;
    }
}
