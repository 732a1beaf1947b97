/*
 * Decides what follows once the board has settled. On entry it shows combo feedback if the
 * multiplier reached the feedback tier, then resets the multiplier to one. After any feedback, the
 * first reason call runs a single ordered check. Pending matches go to Matching and passed areas
 * scroll the board. Then level success, level failure, the passive powerup and a shuffle (when no
 * move exists) are tried, and otherwise play continues in Preparation. Flags set by that check
 * hold the state until callbacks clear them, and update waits for the HUD before entering Success
 * or Fail.
 */
namespace EvtaTix.Match.Core
{
    using Prime31.StateKit;
    using EvtaTix.Constants;

    public class Stable : SKState<BoardManager>
    {
        private bool _isShuffling;
        private bool _isScrolling;
        private bool _isShowingFeedback;
        private bool _oneTimeCheckCompleted;

        /// <summary>
        /// Set by the one-time check. Update acts on these only after the HUD reports it has caught
        /// up.
        /// </summary>
        private bool _goToSuccess;
        private bool _goToFail;

        private bool _usePassivePowerup;

        public override void begin()
        {
            this._isShuffling = false;
            this._isScrolling = false;
            this._isShowingFeedback = false;
            this._oneTimeCheckCompleted = false;
            this._goToSuccess = false;
            this._goToFail = false;

            this._usePassivePowerup = false;

            // Skipped once the level has succeeded or while pending matches remain, so cascades
            // from queued bonuses keep raising the multiplier.
            if (!this._context.CurrentSession.IsLevelSucceed && this._context.PendingMatches.Count == 0)
            {
                if (this._context.Multiplier >= Constants.Tier1FeedbackMultiplier)
                {
                    this._isShowingFeedback = true;
                    // During AI level tests the feedback text is skipped and its completion runs
                    // at once.
                    if (this._context.CurrentSession.LevelEditingEnabled && SingletonGameObject<LevelTestManager>.Instance.ShouldUseAI)
                    {
                        this.OnFeedbackComplete();
                    }
                    else
                    {
                        SingletonGameObject<VFXManager>.Instance.DisplayMatchingFeedbackTextOption(
                        this._context.Multiplier, this.OnFeedbackComplete);
                    }
                    
                }

                // Reset to one here, so the next evaluation in Unstable that finds matches raises
                // it to two.
                this._context.Multiplier = 1;
            }


        }

        public override void reason()
        {
            if (this._isShowingFeedback)
            {
                return;
            }

            if (!this._oneTimeCheckCompleted)
            {
                // Flipped before the check runs, so the check happens only once per entry, even
                // when it changes state.
                this._oneTimeCheckCompleted = !this._oneTimeCheckCompleted;
                if (this.OneTimeConditionCheck())
                {
                    return;
                }
            }

            // When the check returned false, this moves on to Preparation only once every started
            // action has finished. A pending shuffle keeps the state here until OnShuffleComplete.
            if (!this._isShuffling && !this._isScrolling && !this._goToSuccess && !this._goToFail && !this._usePassivePowerup)
            {
                this._machine.changeState<Preparation>();
            }
        }

        public override void update(float deltaTime)
        {
            if (!(this._goToSuccess || this._goToFail))
            {
                return;
            }

            if (!this._context.IsHUDUpdated())
            {
                return;
            }

            if (this._goToSuccess)
            {
                this._machine.changeState<Success>();
            }

            if (this._goToFail)
            {
                this._machine.changeState<Fail>();
            }
        }

        private bool IsLevelPassed()
        {
            return this._context.CurrentSession.IsLevelObjectivesMet();
        }

        private bool IsLevelFailed()
        {
            return this._context.CurrentSession.IsLevelConstraintsMet();
        }

        private bool IsCurrentAreaPassed()
        {
            // An area counts as passed only when it is not the last node on the path and its
            // current objectives are met. A passed area also raises an area-completed event with
            // score and remaining moves.
            bool passed = !this._context.CurrentSession.LastNodeOnPath
                          && this._context.CurrentSession.IsCurrentObjectivesMet();

            if (passed)
            {
                Events.Instance.Raise(
                    new LevelEvent
                        {
                            LevelID = this._context.CurrentSession.LevelId,
                            DifficultyID = this._context.CurrentSession.Difficulty,
                            Type = LevelEvent.EventType.AreaCompleted,
                            Score = this._context.CurrentSession.Score,
                            MovesRemaining = this._context.CurrentSession.Moves
                        });
            }

            return passed;
        }

        private bool OneTimeConditionCheck()
        {
            if (this._context.PendingMatches.Count != 0)
            {
                this.HandlePendingMatches();

                // If every pending match was dropped, the empty set is discarded and the remaining
                // checks run.
                if (this._context.CurrentMatches.AllMatchesInfo.Count > 0)
                {
                    this._machine.changeState<Matching>();
                    return true;
                }

                this._context.CurrentMatches = null;
            }

            if (this._context.CurrentSession.CurrentBoardType == GameBoardType.ScrollingBoard)
            {
                ScrollingBoardType type = this._context.CurrentSession.DefinedBoardPaths.Type;

                // area-driven scrolling
                if (type == ScrollingBoardType.ObjectiveTriggered && this.IsCurrentAreaPassed())
                {
                    // Returns whether a scroll started. If none did, reason falls through to
                    // Preparation on this call instead of trying the later checks.
                    this._isScrolling = this._context.ScrollBoardToNextObjective(this.OnScrollComplete);
                    return this._isScrolling;
                }

                // collectible-following scrolling
                if (type == ScrollingBoardType.CollectibleFollowing && this._context.FollowCollectibles(this.OnScrollComplete))
                {
                    this._isScrolling = true;
                    return true;
                }
            }
            else if (this._context.CurrentSession.CurrentBoardType == GameBoardType.MultipleBoards && this.IsCurrentAreaPassed())
            {
                this._isScrolling = this._context.ScrollToNextBoard(this.OnScrollComplete);
                return this._isScrolling;
            }

            if (this.IsLevelPassed())
            {
                this._goToSuccess = true;
                return true;
            }

            if (this.IsLevelFailed())
            {
                this._goToFail = true;
                return true;
            }

            // The passive powerup is tried only after success and failure are ruled out; its
            // callback moves to Unstable.
            if (this._context.UsePassivePowerUp(this.OnPassivePowerupUsed))
            {
                this._usePassivePowerup = true;
                return true;
            }

            // With no available move the board must shuffle. If it cannot be shuffled, the level
            // fails.
            if (MatchSolver.GetRandomMove(this._context.CurrentBoard) == null)
            {
                this._isShuffling = true;
                if (!this._context.ShuffleBoard(true, this.OnShuffleComplete))
                {
                    this._isShuffling = false;
                    this._machine.changeState<Fail>();
                    return true;
                }

                // Returning false lets reason wait on _isShuffling until OnShuffleComplete clears
                // it.
                return false;
            }

            this._machine.changeState<Preparation>();
            return true;
        }

        private void HandlePendingMatches()
        {
            this._context.CurrentMatches = new MatchesInfo();

            // before starting to handling any pending matches, remove matches from removed bonuses
            // this is necessary to avoid matching already destroyed pieces
            foreach (MatchInfo match in this._context.PendingMatches.ToArray())
            {
                // Special matches whose origin piece is already destroyed are dropped, so
                // destroyed pieces are not matched again.
                if (match.IsSpecialMatch && match.Origin.IsDestroyed)
                {
                    this._context.PendingMatches.Remove(match);
                }
            }

            int unhandledMatches = this._context.PendingMatches.Count;
            if (unhandledMatches == 0)
            {
                return;
            }

            // At most the minimum processing count means every pending match is taken. Above it,
            // RandomNumberManager picks a count between that minimum and the total, and the rest
            // wait for later passes through Stable. For example, 2 pending matches with a larger
            // minimum are both taken.
            int minMatches = unhandledMatches <= Constants.PostLevelMinimumMatchProcessingCount
                                 ? unhandledMatches : SingletonGameObject<RandomNumberManager>.Instance
                                        .Range(Constants.PostLevelMinimumMatchProcessingCount, unhandledMatches);
            // ToArray lets matches be removed from the list while looping, taking them in list
            // order.
            foreach (MatchInfo match in this._context.PendingMatches.ToArray())
            {
                if (minMatches == 0)
                {
                    break;
                }

                minMatches--;

                this._context.PendingMatches.Remove(match);
                this._context.CurrentMatches.AddMatchInfo(match);
            }
        }

        private void OnShuffleComplete()
        {
            this._isShuffling = false;
            Events.Instance.Raise(new LevelEvent { Type = LevelEvent.EventType.Shuffle });
        }

        private void OnScrollComplete()
        {
            this._isScrolling = false;
            // After a scroll, the board is evaluated again through Unstable.
            this._machine.changeState<Unstable>();
            Events.Instance.Raise(new BoardStateEvent
                                      {
                                          CurrentStateType = typeof(Stable),
                                          Event = BoardStateEvent.StateEvent.MULTI_BOARD_DONE_SCROLLING
                                      });
        }

        private void OnPassivePowerupUsed()
        {
            this._usePassivePowerup = false;
            this._machine.changeState<Unstable>();
        }

        private void OnFeedbackComplete()
        {
            this._isShowingFeedback = false;
        }
    }
}
