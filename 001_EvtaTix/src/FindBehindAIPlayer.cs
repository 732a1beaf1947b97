/*
 * Scores moves for find-behind mode by whether the cells a move touches sit on a behind piece
 * above a hidden object that can still be seen. Mover cells are shifted by their move side, while
 * receiver cells are used as they are. The first hit marks the target, and each further hit adds
 * one to extraWeight. A move that touches any behind piece also sets a flag, which
 * SpecialWeightInMode turns into the glass-breaking weight.
 */
using EvtaTix.Match.Core;

/// <summary> 
/// AI player object targeted at FindBehind Mode</summary>
public class FindBehindAIPlayer : AIPlayer
{
    /// <summary>
    /// HasHiddenObjectBelow sets this flag and ContainsCurrentObjective resets it for each move.
    /// SpecialWeightInMode reads it, so it relies on GetNextMove scoring the objective first for
    /// the same move.
    /// </summary>
    private bool _hasGlassBelow;

    private bool CanBeSeen(Board board, HiddenObject obj)
    {
        var maxFindableObjRow = obj.Info.Row;
        var maxFindableObjCol = obj.Info.Column;
        var maxFindableObjWidth = obj.Width;
        var maxFindableObjHeight = obj.Height;

        // Scans rows from the object's row down to that row minus the height, and columns from its
        // column up to that column plus the width, with both ends included. For row 5, column 2,
        // width 1 and height 1, that covers rows 5 and 4 by columns 2 and 3.
        for (var r = maxFindableObjRow; r >= maxFindableObjRow - maxFindableObjHeight; --r)
        {
            for (var c = maxFindableObjCol; c <= maxFindableObjCol + maxFindableObjWidth; ++c)
            {
                var bb = board.GetBehindBoardPiece(r, c);
                // A single cell with no behind piece, or with at most one layer, is enough to
                // count the object as visible.
                if (bb == null || bb.CurrentLayer <= 1)
                    return true;
            }
        }

        return false;
    }

    private bool HasHiddenObjectBelow(int row, int column)
    {
        var board = GetBoard();
        var bb = board.GetBehindBoardPiece(row, column);
        // The flag is raised for any behind piece, even when no visible hidden object lies under
        // it.
        if (bb != null)
            _hasGlassBelow = true;
        var maxFindableObj = board.GetHiddenObject(row, column);

        if (bb == null || maxFindableObj == null || !CanBeSeen(board, maxFindableObj))
            return false;

        return true;
    }
    /// <summary>
    /// Check for current objectives, in FindBehind mode we want to clear the glass below the maxFindableObject
    /// </summary>
    /// <returns></returns>
    protected override bool ContainsCurrentObjective(BoardMoveData move, System.Collections.Generic.Dictionary<string, int> targets, out int extraWeight)
    {
        var Movers = move.Movers;
        var Receivers = move.Receivers;
        extraWeight = 0;
        var hasTarget = false;
        _hasGlassBelow = false;
        foreach (var mover in Movers)
        {
            var moverIdx = Movers.IndexOf(mover);
            var newRow = mover.Info.Row + GravityUtils.OffsetRow(move.MoveSides[moverIdx]);
            var newCol = mover.Info.Column + GravityUtils.OffsetCol(move.MoveSides[moverIdx]);
            // Example: if two movers both land over visible objects, the first sets hasTarget and
            // the second makes extraWeight 1.
            if (HasHiddenObjectBelow(newRow, newCol))
            {
                if (hasTarget)
                    extraWeight++;
                else
                    hasTarget = true;
            }
        }

        foreach (var receiver in Receivers)
        {
            var row = receiver.Info.Row;
            var col = receiver.Info.Column;
            if (HasHiddenObjectBelow(row, col))
            {
                if (hasTarget)
                    extraWeight++;
                else
                    hasTarget = true;
            }
        }

        return hasTarget;
    }

    protected override int SpecialWeightInMode(BoardMoveData move)
    {
        if (_hasGlassBelow)
            return (int)AIPlayer.MatchWeight.BreakGlass;

        return 0;
    }
}
