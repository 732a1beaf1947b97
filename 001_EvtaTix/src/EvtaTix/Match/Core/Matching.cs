/*
 * Resolves the matches and collected pieces stored on the board manager, then waits for the board
 * to settle before moving to Unstable. On entry it first raises a score event for each plain
 * match. It then matches or activates every matched piece, creates bonus pieces, applies matches
 * to affected neighbours, creates pending pieces and marks collectibles as collected. While
 * matches are processed, a MatchEvent listener adds each incoming score to the match being
 * handled, and the totals are passed on for display. End clears the booster, matches and collected
 * pieces from the manager.
 */
namespace EvtaTix.Match.Core
{
    using System.Collections.Generic;
    using Prime31.StateKit;
    using EvtaTix.Constants;

    public class Matching : SKState<BoardManager>
    {
        private Board _board;
        /// <summary>
        /// Seconds of continuous stillness; reason leaves for Unstable once this exceeds the settle
        /// duration.
        /// </summary>
        private float _pauseTimer;

        private MatchesInfo _existingMatches;
        private List<BoardBaseObject> _existingCollectibles;

        /// <summary>
        /// Score total per match, filled by OnReceiveScores and shown by ShowTotalScoreEffects.
        /// </summary>
        private Dictionary<MatchInfo, int> _matchTotalScores;
        private MatchInfo _currentMatch;

        /// <summary>
        /// Counted once on entry and passed to every UpdateBoard call, unlike Init, which recounts
        /// each frame.
        /// </summary>
        private int _unfilledSlotsCount;

        public override void begin()
        {
            this._pauseTimer = 0f;

            this._board = this._context.CurrentBoard;
            this._existingMatches = this._context.CurrentMatches;
            this._existingCollectibles = this._context.CollectedPieces;
            // While no match is current, incoming scores are not counted.
            this._currentMatch = null;

            this._matchTotalScores = new Dictionary<MatchInfo, int>();
            this._unfilledSlotsCount = this._board.GetEmptySlotsCount();

            Events.Instance.AddListener<MatchEvent>(this.OnReceiveScores);

            if (this._existingMatches != null)
            {
                this.HandleMatches();
            }

            if (this._existingCollectibles != null && this._existingCollectibles.Count > 0)
            {
                foreach (BoardBaseObject collectible in this._existingCollectibles)
                {
                    (collectible as Collectible).Collected();
                }
            }

            // Runs after all matches are handled, so it sees every score credited during this
            // entry.
            this._context.ShowTotalScoreEffects(this._matchTotalScores);
        }

        public override void reason()
        {
            if (this._pauseTimer > Constants.BoardSettleWaitingDuration)
            {
                this._machine.changeState<Unstable>();
            }
        }

        public override void update(float deltaTime)
        {
            // Any frame where the board updates or a piece moves restarts the wait from zero.
            if (!this._board.UpdateBoard(this._unfilledSlotsCount) && !this._board.CheckAnyPieceMoving())
            {
                this._pauseTimer += deltaTime;
            }
            else
            {
                this._pauseTimer = 0f;
            }
        }

        public override void end()
        {
            // Swapping and Unstable branch on CurrentMatches being null, so leftover matches must
            // not carry into later states.
            this._context.CurrentBooster = null;
            this._context.CurrentMatches = null;
            this._context.CollectedPieces = null;

            this._context.CurrentBoard.ClearSlotVisitorsQueue();

            Events.Instance.RemoveListener<MatchEvent>(this.OnReceiveScores);
        }

        private void OnReceiveScores(MatchEvent msg)
        {
            if (this._currentMatch == null)
            {
                return;
            }

            if (!this._matchTotalScores.ContainsKey(this._currentMatch))
            {
                this._matchTotalScores.Add(this._currentMatch, 0);
            }

            // Points are the table score for the event type times its multiplier. For instance, a
            // table entry of 50 at multiplier 3 adds 150 to the current match.
            this._matchTotalScores[this._currentMatch] += MatchEvent.Scores[msg.EventType] * msg.Multipler;
        }

        private void RaiseTotalMatchEvents()
        {
            foreach (BoardBaseObject movedPiece in this._existingMatches.MatchedPieces)
            {
                movedPiece.RaiseMatchEvent();
            }

            foreach (MatchInfo match in this._existingMatches.AllMatchesInfo)
            {
               // Combo and special matches raise no score event here, but HandleMatches still
               // makes them the current match while their pieces are processed.
               if (match.IsComboMatch || match.IsSpecialMatch)
               {
                   continue;
               }

               this._currentMatch = match;
               MatchEvent.Type eventType = MatchEvent.Type.Destroy;
               // A match that created no bonus scores as a three-match. Destroy remains only for
               // bonus types not listed below.
               if (match.CreatedBonus == null)
               {
                   eventType = MatchEvent.Type.Match3;
               }
               else
               {
                   switch (match.CreatedBonus.BonusType)
                   {
                       case BoardPieceType.HMatchFour:
                       case BoardPieceType.VMatchFour:
                           eventType = MatchEvent.Type.Match4;
                           break;

                       case BoardPieceType.MatchL:
                           eventType = MatchEvent.Type.MatchL;
                           break;
                       case BoardPieceType.MatchT:
                           eventType = MatchEvent.Type.MatchT;
                           break;
                       case BoardPieceType.MatchFive:
                           eventType = MatchEvent.Type.Match5;
                           break;
                       case BoardPieceType.MatchSix:
                           eventType = MatchEvent.Type.Match6;
                           break;
                   }
               }

               Events.Instance.Raise(
                    new MatchEvent
                    {
                        EventType = eventType,
                        Multipler = this._context.Multiplier,
                    });
            }
        }

        private void HandleMatches()
        {
            this.RaiseTotalMatchEvents();

            foreach (MatchInfo match in this._existingMatches.AllMatchesInfo)
            {
                this._currentMatch = match;

                // handle all matches
                foreach (BoardBaseObject matchedObject in match.AllMatchedPieces)
                {
                    // Boosters sitting on the board are activated rather than matched.
                    if (matchedObject.Info.Type == BoardPieceType.Booster && (matchedObject as BoosterObject).IsOnBoardPiece)
                    {
                        (matchedObject as BoosterObject).Activate();
                    }
                    else
                    {
                        matchedObject.Matched(false);
                    }
                }

                // create bonus
                if (match.CreatedBonus != null)
                {
                    this._context.CreateBonus(match.CreatedBonus, match.AllMatchedPieces);
                }
            }

            // handle all the adjacent pieces
            foreach (BoardBaseObject adjacentPiece in this._existingMatches.AdjacentPieces)
            {
                if (!BoardPieceUtilities.IsAffectedByAdjcentMatch(adjacentPiece.Info.Type))
                {
                    continue;
                }

                // The first affecting match is credited with this neighbour's score. The lookup
                // assumes every listed adjacent piece has at least one entry.
                this._currentMatch = this._existingMatches.AffectedMatchList[adjacentPiece][0];
                if (BoardPieceUtilities.IsAffectedByColorAdjcentMatch(adjacentPiece.Info.Type))
                {
                    // this works fine for now since we can't have more than one diff color in a match
                    foreach (MatchInfo adjcentPieceMatch in this._existingMatches.AffectedMatchList[adjacentPiece])
                    {
                        // Colour-sensitive neighbours are matched once per affecting match, using
                        // that match's origin colour.
                        BoardPieceColor matchedColor = adjcentPieceMatch.Origin.Info.Color;
                        adjacentPiece.Matched(matchedColor);
                    }
                }
                else
                {
                    adjacentPiece.Matched(true);
                }
            }

            // now create pending pieces
            this._context.CreatePendingPieces();
        }
    }
}
