/*
 * Ends a failed level. On entry it tells the HUD the level failed. On the first reason call it
 * chooses one outcome, then stays idle.
 */
namespace EvtaTix.Match.Core
{
    using Prime31.StateKit;

    public class Fail : SKState<BoardManager>
    {
        /// <summary>
        /// Makes sure the outcome's popups and events fire only once per visit; begin resets it.
        /// </summary>
        private bool _showedLossPopup;

        public override void begin()
        {
            this._showedLossPopup = false;
            Events.Instance.Raise(new BoardHUDUpdateEvent { Event = BoardHUDUpdateEvent.UpdateEvent.LEVEL_FAILED });
        }

        public override void reason()
        {
            if (!this._showedLossPopup)
            {
                this._showedLossPopup = true;
                
                // In level editing a loss statistic is raised, and the lose popup opens unless the
                // AI is playing the test.
                if (_context.CurrentSession.LevelEditingEnabled)
                {
                    Events.Instance.Raise(new LevelStatEvent { Type = LevelStatEvent.EventType.Lose });
                    if (!SingletonGameObject<LevelTestManager>.Instance.ShouldUseAI)
                    {
                        SingletonGameObject<UIManager>.Instance
                            .OpenPopup<PostLevelLosePopupController>()
                            .Init(1, this._context.CurrentSession.LevelId, this._context.CurrentSession.Difficulty);
                    }

                }
                else if (this._context.InSolvable)
                {

                    // An InSolvable board reports a give-up event instead of offering more moves.
                    int levelId = this._context.CurrentSession.LevelId;
                    int difficulty = this._context.CurrentSession.Difficulty;

                    Events.Instance.Raise(new LevelEvent { LevelID = levelId, DifficultyID = difficulty, Type = LevelEvent.EventType.GiveUp });
                }
                else
                {
                    // Otherwise the player is offered the out-of-moves popup.
                    SingletonGameObject<UIManager>.Instance
                        .OpenPopup<OutOfMovesPopupController>()
                        .Init();
                }
            }
        }

        public override void update(float deltaTime)
        {
        }
    }
}
