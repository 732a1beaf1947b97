/*
 * Runs the end of a won level over two visits. On the first, a win celebration plays, remaining
 * bonus pieces are queued as pending matches, and leftover moves are spent through the context's
 * post-win effects. Once both are done, reason returns to Stable so those matches are played out.
 * When Stable next enters Success, the flag from the first visit sends begin straight to opening
 * the popup. Update then records and saves the result, waits for the popup delay and the ending
 * animation, and shows the victory sequence and win popup. Level-editing sessions skip the
 * celebration and saving.
 */
namespace EvtaTix.Match.Core
{
    using System.Collections.Generic;
    using Prime31.StateKit;
    using EvtaTix.Constants;
    using EvtaTix.Match.Data;

    public class Success : SKState<BoardManager>
    {
        /// <summary>
        /// Not reset in begin, so its value carries the first visit into the second.
        /// </summary>
        private bool _startTransform;
        private bool _effectComplete;

        private float _pauseTimer;

        private bool _openPopup;
        private BoardSessionManager _currentSession;

        public override void begin()
        {
            this._currentSession = this._context.CurrentSession;
            this._effectComplete = false;
            this._openPopup = false;
            this._pauseTimer = 0f;

            if (this._startTransform || this._currentSession.LevelEditingEnabled)
            {
                this._startTransform = false;
                // On the second visit, or in an editor session, skip the celebration and go to the
                // popup.
                this._openPopup = true;
                return;
            }

            SingletonGameObject<VFXManager>.Instance.WinCelebration(
                () =>
                {
                    Events.Instance.Raise(
                        new BoardHUDUpdateEvent
                        {
                            Event = BoardHUDUpdateEvent.UpdateEvent.LEVEL_SUCCESS
                        });
                    SingletonGameObject<AudioManager>.Instance.GlobalMusicPlayer.PauseMusic();
                    this.OnFeedbackComplete();
                });
        }

        public override void reason()
        {
            if (this._startTransform && this._effectComplete)
            {
                this._machine.changeState<Stable>();
            }
        }

        public override void update(float deltaTime)
        {
            if (!this._openPopup)
            {
                // The timer runs only while the popup is pending.
                this._pauseTimer = 0f;
                return;
            }

            if (this._currentSession.LevelEditingEnabled)
            {
                this.OpenPostWinPopup();

                return;
            }

            // record level finish
            if (this._pauseTimer == 0f)
            {
                // Recording stops and the result is saved on the first frame of the wait, while
                // the timer is still zero.
                this._context.GameRecorder.StopRecording(success: true);
                SingletonGameObject<PlayerPersistenceManager>.Instance.HandleLevelSuccess(this._currentSession.LevelId,
                                                                                         this._currentSession.Difficulty,
                                                                                         this._context.GameRecorder.CurrentRecordingString,
                                                                                         this._currentSession.Score);
            }

            this._pauseTimer += deltaTime;
            if (this._pauseTimer > Constants.PostWinPopupDelay && PantheonGameMode.CurrentMode.FinishedEndingAnimation)
            {
                this.OpenPostWinPopup();
            }
        }

        private void OnFeedbackComplete()
        {
            List<BoardBaseObject> bonusPieces = this._context.CurrentBoard.FindBonusPieces();
            // With no moves left and no bonus pieces there is nothing to play out, so the popup
            // opens during this visit.
            if (this._currentSession.Moves == 0 && bonusPieces.Count == 0)
            {
                this._openPopup = true;
                return;
            }

            this._startTransform = true;
            if (bonusPieces.Count > 0)
            {
                foreach (BoardBaseObject bonusPiece in bonusPieces)
                {
                    this._context.PendingMatches.Add(new MatchInfo(bonusPiece, true));
                    SingletonGameObject<VFXManager>.Instance.ActivatePiece(bonusPiece);
                }
            }

            // The remaining move count goes to PostWinEffects; with no moves left, the effects
            // count as done.
            if (this._currentSession.Moves > 0)
            {
                this._context.PostWinEffects(
                    this._currentSession.Moves,
                    this.OnEffectComplete);
            }
            else
            {
                this._effectComplete = true;
            }
        }

        private void OnEffectComplete()
        {
            this._effectComplete = true;
        }

        private void OpenPostWinPopup()
        {
            this._openPopup = false;

            // Editor sessions use region 1 and raise a win statistic instead of reading the
            // player's region.
            int regionID = 1;
            if (!this._currentSession.LevelEditingEnabled)
            {
                regionID = SingletonGameObject<PlayerPersistenceManager>.Instance.CurrentRegion.DataId;
            }
            else
            {
                Events.Instance.Raise(new LevelStatEvent{Type = LevelStatEvent.EventType.Win});
            }

            SingletonGameObject<VFXManager>.Instance.InitVictorySequence(() =>
                {
                    //Don't show popup if testing Editor levels with AI
                    bool showPopup = !(this._currentSession.LevelEditingEnabled &&
                                       SingletonGameObject<LevelTestManager>.Instance.ShouldUseAI);
                    if(showPopup)
                    {
                        SingletonGameObject<UIManager>.Instance.OpenPopup<PostLevelWinPopupController>()
                            .Init(regionID, this._currentSession.LevelId);
                    }
                    // The success event is raised even when the popup is skipped for AI tests.
                    Events.Instance.Raise(
                        new LevelEvent
                        {
                            LevelID = this._currentSession.LevelId, 
                            DifficultyID = this._currentSession.Difficulty,
                            Type = LevelEvent.EventType.Success,
                            MovesMade = this._currentSession.MovesMade,
                            Score = this._currentSession.Score,
                        });
                });
        }
    }
}
