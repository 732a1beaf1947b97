using System.Collections.Generic;

namespace EvtaTix.Match.Core
{
    /// <summary>
    /// The matches resolved together, with every piece they take and the pieces next to them that
    /// adjacent matches may hit (for each, the matches that touch it).
    /// </summary>
    public class MatchesInfo
    {
        public MatchesInfo()
        {
            AllMatchesInfo = new List<MatchInfo>();
            MatchedPieces = new List<BoardBaseObject>();
            AdjacentPieces = new List<BoardBaseObject>();
            AffectedMatchList = new Dictionary<BoardBaseObject, List<MatchInfo>>();
        }

        public List<MatchInfo> AllMatchesInfo { get; private set; }

        public List<BoardBaseObject> MatchedPieces { get; private set; }

        public List<BoardBaseObject> AdjacentPieces { get; private set; }

        public Dictionary<BoardBaseObject, List<MatchInfo>> AffectedMatchList { get; private set; }

        public void AddMatchInfo(MatchInfo match)
        {
            AllMatchesInfo.Add(match);
            foreach (BoardBaseObject piece in match.AllMatchedPieces)
            {
                if (!MatchedPieces.Contains(piece))
                {
                    MatchedPieces.Add(piece);
                }

                // A piece taken by a match is no longer only its neighbour.
                if (AdjacentPieces.Remove(piece))
                {
                    AffectedMatchList.Remove(piece);
                }
            }

            // Only plain matches hit their neighbours; bonus pieces and boosters clear by their
            // own effects.
            if (match.IsSpecialMatch || match.IsComboMatch)
            {
                return;
            }

            foreach (BoardBaseObject piece in match.AllMatchedPieces)
            {
                Board board = BoardManager.Instance.CurrentBoard;
                foreach (Side side in new[] { Side.Top, Side.Bottom, Side.Left, Side.Right })
                {
                    BoardBaseObject neighbour = board.GetPiece(piece, side);
                    if (neighbour == null || MatchedPieces.Contains(neighbour))
                    {
                        continue;
                    }

                    if (!AffectedMatchList.ContainsKey(neighbour))
                    {
                        AdjacentPieces.Add(neighbour);
                        AffectedMatchList.Add(neighbour, new List<MatchInfo>());
                    }

                    if (!AffectedMatchList[neighbour].Contains(match))
                    {
                        AffectedMatchList[neighbour].Add(match);
                    }
                }
            }
        }
    }
}
