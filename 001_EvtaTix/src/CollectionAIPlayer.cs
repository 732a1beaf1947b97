/*
 * Decides, for collection mode, whether a move reaches a collectible. It gathers the board's
 * collectibles and tests each one against where every mover lands and where every receiver sits,
 * returning on the first hit. Only the column and a row bound matter, and vertical-four or T
 * pieces count anywhere in the collectible's column. extraWeight stays 0, so every hit scores the
 * same.
 */
using EvtaTix.Match.Core;

/// <summary> 
/// AI player object for collection mode</summary>
public class CollectionAIPlayer : AIPlayer
{
    protected override bool ContainsCurrentObjective(BoardMoveData move, System.Collections.Generic.Dictionary<string, int> targets, out int extraWeight)
    {
        extraWeight = 0;
        var board = GetBoard();
        var Movers = move.Movers;
        var Receivers = move.Receivers;

        //first try to find how many collectible exist on the board
        var collectibles = new System.Collections.Generic.List<BoardBaseObject>();
        // The list is passed in empty and read afterwards, so the loop below only sees what this
        // call adds to it.
        board.GetCollectibleCount(collectibles);

        //then check if the move will intersect
        foreach (var collectible in collectibles)
        {
            var row = collectible.Info.Row;
            var column = collectible.Info.Column;
            //Check the movers
            foreach (var mover in Movers)
            {
                var moverIdx = Movers.IndexOf(mover);
                var newRow = mover.Info.Row + GravityUtils.OffsetRow(move.MoveSides[moverIdx]);
                var newCol = mover.Info.Column + GravityUtils.OffsetCol(move.MoveSides[moverIdx]);
                // Example: with a collectible at (4,3) and a mover whose side offsets bring it to
                // (2,3), this is a hit, since 2 ≤ 4 and the columns agree.
                if (newRow <= row && newCol == column)
                {
                    return true;
                }

                if (mover.Info.Type == BoardPieceType.VMatchFour || mover.Info.Type == BoardPieceType.MatchT)
                {
                    if (newCol == column)
                    {
                        return true;
                    }
                }
            }

            foreach (var receiver in Receivers)
            {
                // Receivers are tested at their current cell, with no side offset.
                if (receiver.Info.Row <= row && receiver.Info.Column == column)
                {
                    return true;
                }

                if (receiver.Info.Type == BoardPieceType.VMatchFour || receiver.Info.Type == BoardPieceType.MatchT)
                {
                    if (receiver.Info.Column == column)
                    {
                        return true;
                    }
                }
            }
        }

        return false;
    }
}
