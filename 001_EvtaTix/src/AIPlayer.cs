using EvtaTix.Match.Core;

/// <summary> 
/// AI player object </summary>
/// <remarks> 
/// This could be later replaced with a more sophisticated AI. For now just handle the simple dumb logic. </remarks>
public class AIPlayer
{
    /// <summary>
    /// Create the AI player base on the game mode
    /// </summary>
    public static AIPlayer Create(BoardSessionManager mgr)
    {
        // Modes not listed here fall through to the plain AIPlayer at the end.
        if (mgr.Mode == GameMode.Generic)
            return new AIPlayer();
        else if (mgr.Mode == GameMode.ClearBehindBoard)
            return new ClearBehindAIPlayer();
        else if (mgr.Mode == GameMode.Collection)
            return new CollectionAIPlayer();
        else if (mgr.Mode == GameMode.FindBehindBoard)
            return new FindBehindAIPlayer();

        return new AIPlayer();
    }

    /// <summary>
    /// The values we are using for the moves.
    /// </summary>
    protected enum MatchWeight
    {
        Match3 = 10,
        Match4 = 20,
        MatchL = 25,
        MatchT = 30,
        Match5 = 40,
        Match6 = 50,
        ComboMatch = 110,
        ContainObjectives = 100,
        BreakBonus = 8,
        BreakGlass = 15,
        ActivateColorWheel = 150
    }

    protected Board GetBoard()
    {
        return BoardManager.Instance.CurrentBoard;
    }

    /// <summary>
    /// Get random move to handle hint
    /// </summary>
    public BoardMoveData GetRandomMove()
    {
        return MatchSolver.GetRandomMove(this.GetBoard());
    }

    /// <summary>
    /// Get the current objective
    /// </summary>
    /// <returns></returns>
    protected virtual System.Collections.Generic.Dictionary<string, int> GetCurrentTargets()
    {
        System.Collections.Generic.Dictionary<string, int> targets = null;
        // Regular boards use the session totals; other board types use the current per-board
        // targets.
        if (BoardManager.Instance.CurrentSession.CurrentBoardType == GameBoardType.SingleBoard)
        {
            targets = BoardManager.Instance.CurrentSession.TotalTargets;
        }
        else
        {
            targets = BoardManager.Instance.CurrentSession.CurrentTargets;
        }

        return targets;
    }

    /// <summary>
    /// Check for current objectives, it will check only the movers
    /// </summary>
    /// <returns></returns>
    protected virtual bool ContainsCurrentObjective(BoardMoveData move, System.Collections.Generic.Dictionary<string, int> targets, out int extraWeight)
    {
        var Movers = move.Movers;
        var AffectedNeighbors = move.AffectedNeighbors;
        extraWeight = 0;
        // Assumes every move has at least one mover.
        var mover1ID = Movers[0].ContentID; 
        if (targets.ContainsKey(mover1ID) && targets[mover1ID] > 0)
        {
            return true;
        }

        if (Movers.Count > 1)
        {
            var mover2ID = Movers[1].ContentID;
            if (targets.ContainsKey(mover2ID) && targets[mover2ID] > 0)
            {
                return true;
            }
        }

        //check for adjcent icing
        if (AffectedNeighbors != null)
        {
            foreach (var neighbor in AffectedNeighbors)
            {
                if (!BoardPieceUtilities.IsAffectedByAdjcentMatch(neighbor.Info.Type))
                {
                    continue;
                }

                // This check accepts any nonzero count, while the mover checks above require a
                // count above zero.
                if (targets.ContainsKey(neighbor.ContentID) 
                    && targets[neighbor.ContentID] != 0)
                {
                    // Neighbors that react to any adjacent match count without a color check; the
                    // ones below need the mover's color.
                    if (!BoardPieceUtilities.IsAffectedByColorAdjcentMatch(neighbor.Info.Type))
                    {
                        return true;
                    }

                    if (neighbor.Info.Type == BoardPieceType.ColorImmovable)
                    {
                        var first = Movers[0].Info.Color;
                        var neighborPiece = (neighbor as ColorImmovableBlocker);
                        if (first == neighborPiece.Info.Color)
                        {
                            return true;
                        }
                    }
                    else if (neighbor.Info.Type == BoardPieceType.DualColorMovable)
                    {
                        var first = Movers[0].Info.Color;
                        var neighborPiece = (DualColorMovableBlocker)neighbor;
                        if (first == neighborPiece.Info.Color
                            || first == neighborPiece.Info.SecondaryColor)
                        {
                            return true;
                        }
                    }
                    else if (neighbor.Info.Type == BoardPieceType.Balloon)
                    {
                        var first = Movers[0].Info.Color;
                        var neighborPiece = (BalloonBlocker)neighbor;
                        if (first == neighborPiece.Info.Color
                            || first == neighborPiece.Info.SecondaryColor
                            || first == neighborPiece.Info.ThirdColor)
                        {
                            return true;
                        }
                    }
                    else if (neighbor.Info.Type == BoardPieceType.Goggle)
                    {
                        var first = Movers[0].Info.Color;
                        var neighborPiece = (GoggleBlocker)neighbor;
                        if (first == neighborPiece.EnabledColor)
                        {
                            return true;
                        }
                        else if (neighborPiece.EnabledColor == BoardPieceColor.NoColor)
                        {
                            //1.7.9.1 fix to help AI finish goggle level
                            return true;
                        }
                    }
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Get special weight based on game mode
    /// </summary>
    /// <returns></returns>
    protected virtual int SpecialWeightInMode(BoardMoveData move)
    {
        return 0;
    }

    /// <summary>
    /// Check global weight regardless of current objectives
    /// </summary>
    /// <param name="move"></param>
    /// <returns></returns>
    private int GlobalBonusWeights(BoardMoveData move)
    {
        var weights = 0;

        if (WillActivateColorWheel(move))
        {
            weights += (int)MatchWeight.ActivateColorWheel;
        }

        return weights;
    }

    private bool WillActivateColorWheel(BoardMoveData move)
    {
        //Do not check drag because it will not change the color of the piece
        //Do not check BoosterType.Colorwheel because there is a bug in c++ when sending move data
        if (move.Movers.Count == 2)
            return false;

        var moverColor = move.Movers[0].Info.Color;
        if (!BoardPieceUtilities.IsRegularColor(moverColor))
            return false;

        var neighbors = move.AffectedNeighbors;
        foreach (var neighbor in neighbors)
        {
            //it is not world color wheel
            if (neighbor.Info.Type != BoardPieceType.ColorWheel)
                continue;

            var piece = neighbor as ColorWheelBlocker;
            var colors = piece.EnabledColor;
            // Counts only when the wheel has this color and it is not yet enabled.
            if (colors.ContainsKey(moverColor) && !colors[moverColor])
                return true;
        }
        return false;
    }

    /// <summary>
    /// Get the next move, return null if there is no valid move
    /// </summary>
    /// <returns></returns>
    public virtual BoardMoveData GetNextMove()
    {
        var moves = MatchSolver.GetPossibleMoves(this.GetBoard());
        if (moves.Count == 0)
        {
            return null;
        }
        var targets = GetCurrentTargets();

        var candidates = new System.Collections.Generic.List<BoardMoveData>();
        // Starting at 0 means a move scoring 0 still ties and is kept, so candidates is never
        // empty when moves exist.
        var maxWeight = 0;

        foreach (var move in moves)
        {
            var weight = 0;
            var extraWeight = 0;
            //current session may be null if we are playing a match5 board with plusStep consumed
            if (targets != null && ContainsCurrentObjective(move, targets, out extraWeight))
            {
                //We want to match target objects first!
                weight += (int)MatchWeight.ContainObjectives;
                weight += extraWeight;
            }

            // The score tiers only read CreatedBonus on one-mover swaps; two-mover drags always
            // get ComboMatch.
            if (move.Movers.Count == 2)
            {
                // 2 movers - drag, can match 2 tiles
                weight += (int)MatchWeight.ComboMatch;
            }
            else
            {
                // 1 mover - swap, can match 3+ tiles
                if (move.CreatedBonus == null)
                {
                    weight += (int)MatchWeight.Match3;
                }
                else if (move.CreatedBonus.BonusType == BoardPieceType.HMatchFour ||
                            move.CreatedBonus.BonusType == BoardPieceType.VMatchFour)
                {
                    weight += (int)MatchWeight.Match4;
                }
                else if (move.CreatedBonus.BonusType == BoardPieceType.MatchT)
                {
                    weight += (int)MatchWeight.MatchT;
                }
                else if (move.CreatedBonus.BonusType == BoardPieceType.MatchL)
                {
                    weight += (int)MatchWeight.MatchL;
                }
                else if (move.CreatedBonus.BonusType == BoardPieceType.MatchFive)
                {
                    weight += (int)MatchWeight.Match5;
                }
                else if (move.CreatedBonus.BonusType == BoardPieceType.MatchSix)
                {
                    weight += (int)MatchWeight.Match6;
                }
            }

            if (move.BonusBroken)
            {
                //bonus weight - we always want to take the bonus
                weight += (int)MatchWeight.BreakBonus;
            }

            //global bonus weights
            weight += GlobalBonusWeights(move);

            //Special weights
            weight += SpecialWeightInMode(move);

            if (weight > maxWeight)
            {
                maxWeight = weight;
                candidates.Clear();
                candidates.Add(move);
            }
            else if (weight == maxWeight)
            {
                candidates.Add(move);
            }
        }

        if (candidates.Count == 0)
        {
            return null;
        }
        // The int Range excludes the upper bound, so ties are picked evenly from all candidates.
        return candidates[UnityEngine.Random.Range(0, candidates.Count)];
    }

}
