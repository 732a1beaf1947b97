using EvtaTix.Match.Core;

/// <summary> 
/// AI player object targeted at ClearBehind Mode</summary>
public class ClearBehindAIPlayer : AIPlayer
{
    /// <summary>
    /// Check for current objectives, it will check only the movers
    /// </summary>
    /// <returns></returns>
    protected override bool ContainsCurrentObjective(BoardMoveData move, System.Collections.Generic.Dictionary<string, int> targets, out int extraWeight)
    {
        var Movers = move.Movers;
        var Receivers = move.Receivers;
        var board = GetBoard();
        extraWeight = 0;
        var hasTarget = false;
        foreach (var mover in Movers)
        {
            var moverIdx = Movers.IndexOf(mover);
            // Checks the tile behind the cell the mover lands on, not behind its start cell.
            var behind = board.GetBehindBoardPiece(mover.Info.Row + GravityUtils.OffsetRow(move.MoveSides[moverIdx]),  //has upper side, select the piece behind it
                                                    mover.Info.Column + GravityUtils.OffsetCol(move.MoveSides[moverIdx])); 
            if (behind != null && targets.ContainsKey(behind.ContentID) && targets[behind.ContentID] > 0)
            {
                if (hasTarget)
                    extraWeight++;
                else
                    hasTarget = true;
            }
        }

        foreach (var receiver in Receivers)
        {
            var behind = board.GetBehindBoardPiece(receiver.Info.Row, receiver.Info.Column);  //same position as receiver, select the piece behind it
            if (behind != null && targets.ContainsKey(behind.ContentID) && targets[behind.ContentID] > 0)
            {
                if (hasTarget)
                    extraWeight++;
                else
                    hasTarget = true;
            }
        }

        return hasTarget;
    }
}
