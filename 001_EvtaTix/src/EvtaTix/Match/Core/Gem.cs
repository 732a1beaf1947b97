namespace EvtaTix.Match.Core
{
    /// <summary>
    /// A plain coloured piece. Matching it counts it for the objectives and takes a layer off the
    /// piece under it; a caged gem loses its cage instead.
    /// </summary>
    public class Gem : BoardBaseObject
    {
        public override void Matched(bool isAdjacentMatch = false, float visualDelay = 0f)
        {
            if (IsDestroyed || GameBoard == null)
            {
                return;
            }

            if (IsCaged)
            {
                MatchAbovePiece(visualDelay);
                return;
            }

            if (IsObjective())
            {
                RaiseCollectionEvent(visualDelay);
            }

            BehindBoardBaseObject behind = GameBoard.GetBehindBoardPiece(Info.Row, Info.Column);
            if (behind != null)
            {
                behind.Matched(visualDelay);
            }

            base.Matched(isAdjacentMatch, visualDelay);
        }
    }
}
