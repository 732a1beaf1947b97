/*
 * Prepares a new board before play. It resets the combo multiplier and waits for the board doors
 * to open. It then runs the pre-level sequence, which for anything but a single board includes a
 * scroll through the context. Once that sequence completes, update times how long the board stays
 * still, and reason moves to Unstable after the board has been quiet longer than the settle
 * duration. End removes the door listener, clears the slot visitor queue and announces that Init
 * is being left.
 */
namespace EvtaTix.Match.Core
{
    using Prime31.StateKit;
    using EvtaTix.Constants;


    public class Init : SKState<BoardManager>
    {
        /// <summary>
        /// Seconds the board has been continuously still; any frame with activity resets it to
        /// zero.
        /// </summary>
        private float _pauseTimer;
        private bool _prelevelSequenceStarted;
        private bool _prelevelSequenceComplete;
        private bool _gameModeBoardReady;

        public override void begin()
        {
            Events.Instance.Raise(new BoardStateEvent { Event = BoardStateEvent.StateEvent.STATE_BEGIN, CurrentStateType = this.GetType() });
            this._pauseTimer = 0f;
            // Starts at zero rather than one, because Unstable adds one for every evaluation that
            // finds matches.
            this._context.Multiplier = 0;
            this._prelevelSequenceComplete = false;
            this._prelevelSequenceStarted = false;
            this._gameModeBoardReady = false;
            Events.Instance.AddListener<BoardDoorsOpenedEvent>(OnBoardDoorsOpened);
        }

        private void OnBoardDoorsOpened(BoardDoorsOpenedEvent ev)
        {
            _gameModeBoardReady = true;
            this.OnPrelevelSliderComplete();
        }

        public override void reason()
        {
            if (!this._prelevelSequenceStarted)
            {
                // Set on the first call, so from then on the check below waits only on the doors
                // event.
                this._prelevelSequenceStarted = true;
            }
            //If game mode got information to delay prestart sequence - wait for doors to open
            if (!_gameModeBoardReady && this._prelevelSequenceStarted)
            {
                return;
            }
            // Settling is not timed until the pre-level sequence has reported completion.
            if (this._context.CurrentBoard == null || !this._prelevelSequenceComplete)
            {
                return;
            }

            if (this._pauseTimer > Constants.BoardSettleWaitingDuration)
            {
                this._machine.changeState<Unstable>();
            }
        }

        public override void update(float deltaTime)
        {
            if (this._context.CurrentBoard == null || !this._prelevelSequenceComplete)
            {
                return;
            }

            // Empty slots are recounted every frame here, unlike Matching, which keeps its count
            // from entry.
            if (!this._context.CurrentBoard.UpdateBoard(this._context.CurrentBoard.GetEmptySlotsCount()) && !this._context.CurrentBoard.CheckAnyPieceMoving())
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
            Events.Instance.RemoveListener<BoardDoorsOpenedEvent>(OnBoardDoorsOpened);
            this._context.CurrentBoard.ClearSlotVisitorsQueue();
            Events.Instance.Raise(new BoardStateEvent { Event = BoardStateEvent.StateEvent.LEAVING_INIT, PreviousStateType = this.GetType() });
        }

        private void OnPrelevelSliderComplete()
        {
            if (this._context.CurrentSession.CurrentBoardType == GameBoardType.SingleBoard)
            {
                PrelevelSequenceComplete();
            }
            else
            {
                // Boards other than a single board scroll first, and PrelevelSequenceComplete runs
                // as the scroll's callback.
                this._context.StartPrelevelScrolling(PrelevelSequenceComplete);
            }
        }

        private void PrelevelSequenceComplete()
        {
            this._prelevelSequenceComplete = true;
            Events.Instance.Raise(new BoardStateEvent
                                      {
                                          CurrentStateType = typeof(Init),
                                          Event = BoardStateEvent.StateEvent.PRE_LEVEL_SEQUENCE_COMPLETED
                                      });
        }
    }
}
