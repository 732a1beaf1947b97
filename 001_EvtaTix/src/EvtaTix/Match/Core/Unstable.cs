/*
 * Re-evaluates the board after movement. On entry it asks MatchSolver for matches and collects
 * collectible pieces. Reason then resolves them in Matching, runs post-turn actions once per
 * player turn, or settles into Stable.
 */
namespace EvtaTix.Match.Core
{
    using Prime31.StateKit;

    public class Unstable : SKState<BoardManager>
    {
        /// <summary>
        /// Stops reason from acting again while post-turn actions are running.
        /// </summary>
        private bool _isBoardSettled;

        public override void begin()
        {
            this._isBoardSettled = false;
            // Must run in begin, because Matching clears CollectedPieces on exit and reason reads
            // its Count.
            this.EvaluateBoard();
        }

        public override void reason()
        {
            if (this._isBoardSettled)
            {
                return;
            }

            if (this._context.CurrentMatches != null || this._context.CollectedPieces.Count > 0)
            {
                this._machine.changeState<Matching>();
            }
            else if (!this._context.CurrentSession.TurnMade)
            {
                this.ToStableState();
            }
            else
            {
                this._isBoardSettled = true;
                // Clearing TurnMade makes post-turn actions run once per turn, even when they
                // cause further matches and cascades.
                this._context.CurrentSession.TurnMade = false;
                this.OnPostTurn();
            }
        }

        public override void update(float deltaTime)
        {
        }

        private void EvaluateBoard()
        {
            this._context.CurrentMatches = MatchSolver.GetMatches(this._context.CurrentBoard);
            if (this._context.CurrentMatches != null)
            {
                // Each evaluation that finds matches raises the multiplier by one, so successive
                // cascades count higher.
                this._context.Multiplier++;
            }

            this._context.CollectedPieces = this._context.CurrentBoard.CollectAllPieces();
        }

        private void OnPostTurn()
        {
            // A false return means no post-turn action started, so the board settles now.
            if (!this._context.StartPostTurnActions(this.OnPostTurnComplete))
            {
                this.ToStableState();
            }
        }

        private void OnPostTurnComplete()
        {
            this.EvaluateBoard();
            if (this._context.CurrentMatches != null || this._context.CollectedPieces.Count > 0)
            {
                this._machine.changeState<Matching>();
            }
            else
            {
                this.ToStableState();
            }
        }

        private void ToStableState()
        {
            this._context.CurrentMatches = null;

            // After a win, every remaining bonus piece is queued as a pending match for Stable to
            // play out.
            if (this._context.CurrentSession.IsLevelSucceed)
            {
                var bonusPieces = this._context.CurrentBoard.FindBonusPieces();
                foreach (BoardBaseObject bonusPiece in bonusPieces)
                {
                    this._context.PendingMatches.Add(new MatchInfo(bonusPiece, true));
                    SingletonGameObject<VFXManager>.Instance.ActivatePiece(bonusPiece);
                }
            }
            this._machine.changeState<Stable>();
        }
    }
}
