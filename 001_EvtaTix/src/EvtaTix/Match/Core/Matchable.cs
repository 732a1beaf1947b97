/*
 * Waits for the player's move on a settled board. On entry it enables pausing and then takes one
 * of two paths. It either feeds the test AI's next move straight into Swapping, or it starts the
 * move checker, hint and idle-text routines, listens for booster buttons and enables the ability
 * button. End undoes each of these. Selecting two pieces stores them on the board manager and
 * moves to Swapping. Arming a booster moves to Boosting. Tapping an on-board booster while the
 * passive powerup is unlocked sends it to Matching as a match.
 */
namespace EvtaTix.Match.Core
{
    using Prime31.StateKit;
    
    using UnityEngine;

    public class Matchable : BoardPieceSelectState
    {
        protected override void Begin()
        {
            Events.Instance.Raise(new BoardHUDUpdateEvent
                                      {
                                          Event = BoardHUDUpdateEvent.UpdateEvent.ENABLE_PAUSE_BUTTON
                                      });
            // The AI path needs the test manager to exist, be unpaused and hold an AI player. It
            // skips the routines and booster listener started below.
            if (SingletonGameObject<LevelTestManager>.Exists && !SingletonGameObject<LevelTestManager>.Instance.Paused 
                && SingletonGameObject<LevelTestManager>.Instance.AIPlayer != null)
            {
                BoardMoveData move = SingletonGameObject<LevelTestManager>.Instance.AIPlayer.GetNextMove();
                BoardBaseObject mover = move.Movers[0];
                _context.SwappingObject1 = mover.gameObject;

                Gravity moveDirection = move.MoveSides[0];
                // Only the first mover and its first direction are used. If the direction's row
                // offset is 1 and column offset 0, a mover at row 3, column 2 swaps with the piece
                // at row 4, column 2.
                int row = mover.Info.Row + GravityUtils.OffsetRow(moveDirection);
                int column = mover.Info.Column + GravityUtils.OffsetCol(moveDirection);

                BoardBaseObject swapped = SingletonGameObject<BoardManager>.Instance.CurrentBoard.GetPiece(row, column);
                _context.SwappingObject2 = swapped.gameObject;
                _machine.changeState<Swapping>();
            }
            else
            {
                this._context.StartCheckingForMoves();
                this._context.StartHintGravity();
                this._context.StartIdleTextRoutine();
                Events.Instance.AddListener<BoosterUIEvent>(this.BoosterUIEventHandler);
                Events.Instance.Raise(new AbilityButtonEnabledEvent(true, false));
            }
        }

        protected override void End()
        {
            Events.Instance.Raise(new BoardHUDUpdateEvent
                                      {
                                          Event = BoardHUDUpdateEvent.UpdateEvent.DISABLE_PAUSE_BUTTON
                                      });
            Events.Instance.RemoveListener<BoosterUIEvent>(this.BoosterUIEventHandler);
            this._context.StopCheckingForMoves();
            this._context.StopIdleTextRoutine();
            this._context.StopHintGravity();
            Events.Instance.Raise(new AbilityButtonEnabledEvent(false, false));
            Events.Instance.Raise(new BoardStateEvent { Event = BoardStateEvent.StateEvent.LEAVING_MATCHABLE });
        }

        public override void update(float deltaTime)
        {
        }

        protected override void FirstBoardPieceSelected(BoardBaseObject firstBoardPiece, Vector2 touchPosition)
        {
            // While a movable piece is held, the hint and idle routines are stopped;
            // FirstBoardPieceUnSelected restarts them.
            if (firstBoardPiece.Info.IsMovable)
            {
                this._context.StopCheckingForMoves();
                this._context.StopHintGravity();
                this._context.StopIdleTextRoutine();

            }
            else
            {
                this.ClearSelection();
            }
        }

        protected override void FirstBoardPieceUnSelected(BoardBaseObject firstBoardPiece)
        {
            this._context.StartCheckingForMoves();
            this._context.StartHintGravity();
            this._context.StartIdleTextRoutine();
        }

        protected override void SecondBoardPieceSelected(BoardBaseObject firstBoardPiece, BoardBaseObject secondBoardPiece, Vector2 touchPosition)
        {
            this._context.SwappingObject1 = firstBoardPiece.gameObject;
            this._context.SwappingObject2 = secondBoardPiece.gameObject;
            this._machine.changeState<Swapping>();
        }

        protected override void PreClearSelection(BoardBaseObject firstBoardPiece)
        {
        }

        private void BoosterUIEventHandler(BoosterUIEvent msg)
        {
            // A disabled selection is ignored; only an enabled booster moves the board into
            // Boosting.
            if (msg.Event == BoosterUIEvent.UpdateEvent.BOOSTER_BUTTON_SELECTED && msg.Enabled)
            {
                this._context.CurrentBooster = msg.SelectedBooster;

                this._machine.changeState<Boosting>();
            }
        }

        protected override void SingleTap(BoardBaseObject tappedObject)
        {
            // The cast to BoosterObject is evaluated only after the type check passes, because &&
            // short-circuits.
            if (
                SingletonGameObject<CharacterManager>.Instance.IsPassivePowerupEnabled  //passive is unlocked
                && tappedObject.Info.Type == BoardPieceType.Booster //tapped object is booster
                && (tappedObject as BoosterObject).IsOnBoardPiece)
            {
                BoosterObject booster = tappedObject as BoosterObject;
                // The true argument marks the booster as not taken from inventory, the same flag
                // Boosting derives from SubtractsInventory.
                this._context.GameRecorder.RecordBooster(booster.Type, true, booster.Info.Row, booster.Info.Column);
                MatchInfo matchInfo = new MatchInfo(tappedObject, true);

                // CurrentMatches may still be null here, so a fresh set is created before the
                // tapped booster is added.
                if (this._context.CurrentMatches == null)
                {
                    this._context.CurrentMatches = new MatchesInfo();
                }

                this._context.CurrentMatches.AddMatchInfo(matchInfo);
                this._machine.changeState<Matching>();
            }
        }
    }
}
