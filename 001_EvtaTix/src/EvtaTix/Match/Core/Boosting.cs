/*
 * Runs a board turn while a booster is armed. Taps on pieces run the booster stored on the board
 * manager, and control passes to Matching once that booster's work ends. Single-target boosters
 * fire on the first tap. The free-swap booster highlights the first piece and fires on the second,
 * after the manager's swap check allows it. A UsingBooster flag is set once a booster starts,
 * which ignores further taps and disables the booster buttons. Booster button events either
 * replace the armed booster in place or return the board to Matchable.
 */
namespace EvtaTix.Match.Core
{
    using Prime31.StateKit;
    using UnityEngine;

    public class Boosting : BoardPieceSelectState
    {
        private bool _usingBooster;

        /// <summary>
        /// Setting true also marks the game mode as busy and disables the HUD booster buttons.
        /// Setting false only clears the field; End clears the game-mode flag instead.
        /// </summary>
        protected bool UsingBooster
        {
            get
            {
                return this._usingBooster;
            }

            set
            {
                this._usingBooster = value;
                if (value)
                {
                    PantheonGameMode.CurrentMode.BoosterInProgress = true;
                    Events.Instance.Raise(new BoardHUDUpdateEvent { Event = BoardHUDUpdateEvent.UpdateEvent.DISABLE_BOOSTER_BUTTONS });
                }
            }
        }

        protected override void Begin()
        {
            Events.Instance.AddListener<BoosterUIEvent>(this.BoosterUIEventHandler);
            // Reset on entry so a booster used on an earlier visit does not block taps. Because
            // the value is false, the setter raises no events here.
            this.UsingBooster = false;
        }

        protected override void End()
        {
            Events.Instance.RemoveListener<BoosterUIEvent>(this.BoosterUIEventHandler);
            // Clears the busy flag that the setter raised, whichever way the state is left.
            PantheonGameMode.CurrentMode.BoosterInProgress = false;
        }

        public override void update(float deltaTime)
        {
        }

        protected override void FirstBoardPieceSelected(BoardBaseObject firstBoardPiece, Vector2 touchPosition)
        {
            // Once a booster has started, further taps are ignored until the state changes.
            if (this.UsingBooster)
            {
                return;
            }

            BoosterType type = this._context.CurrentBooster.Type;
            SingletonGameObject<VFXManager>.Instance.StopPieceHighlight();
            // Every booster except free swap acts on one piece, so it runs on this first tap.
            if (type != BoosterType.FREE_SWAP)
            {
                bool success = this._context.CurrentBooster.ExecuteBooster(
                    this._context, new[] { firstBoardPiece }, touchPosition);
                if (success)
                {
                    this.UsingBooster = true;
                    // The second argument is true when the booster does not subtract from
                    // inventory. The row and column locate the targeted piece.
                    this._context.GameRecorder.RecordBooster(
                        type, 
                        !this._context.CurrentBooster.SubtractsInventory, 
                        firstBoardPiece.Info.Row, 
                        firstBoardPiece.Info.Column);
                    // The single breaker waits for its visual effect to finish before matching
                    // starts. Other boosters move to Matching at once.
                    if (type == BoosterType.SINGLE_BREAKER)
                    {
                        SingletonGameObject<VFXManager>.Instance.InitBoosterEffect(
                            type, 
                            firstBoardPiece.transform.position, 
                            null, 
                            () =>
                            {
                                this._machine.changeState<Matching>();
                            });
                    }
                    else
                    {
                        this._machine.changeState<Matching>();
                    }
                }
                else
                {
                    // A booster that reports failure leaves UsingBooster false, so the player can
                    // tap another piece.
                    this.ClearSelection();
                }

                return;
            }

            // Free swap needs two pieces, and an immovable first piece cannot be swapped, so the
            // selection is dropped.
            if (!firstBoardPiece.Info.IsMovable)
            {
                this.ClearSelection();
            }
            else if (this._context.CurrentBooster.Type == BoosterType.FREE_SWAP)
            {
                // free-swap animation created
                SingletonGameObject<VFXManager>.Instance.InitBoosterEffect(
                    BoosterType.FREE_SWAP,
                    firstBoardPiece.transform.position,
                    null,
                    null,
                    firstBoardPiece.transform);
            }
        }

        protected override void FirstBoardPieceUnSelected(BoardBaseObject firstBoardPiece)
        {
        }

        protected override void SecondBoardPieceSelected(BoardBaseObject firstBoardPiece, BoardBaseObject secondBoardPiece, Vector2 touchPosition)
        {
            if (this.UsingBooster)
            {
                return;
            }

            if (this._context.CurrentBooster.Type == BoosterType.FREE_SWAP)
            {
                // When the manager refuses this swap, nothing is executed or recorded and the
                // booster stays armed.
                bool success = this._context.CanSwapTwoObjects(firstBoardPiece, secondBoardPiece, true);
                if (success)
                {
                    this._context.CurrentBooster.ExecuteBooster(
                        this._context,
                        new[] { firstBoardPiece, secondBoardPiece }, 
                        touchPosition, 
                        this.OnSwapComplete);
                    // Set after ExecuteBooster has been handed OnSwapComplete, which later moves
                    // the board to Matching.
                    this.UsingBooster = true;
                    this._context.GameRecorder.RecordBooster(
                        this._context.CurrentBooster.Type, 
                        !this._context.CurrentBooster.SubtractsInventory,
                        firstBoardPiece.Info.Row,
                        firstBoardPiece.Info.Column,
                        secondBoardPiece.Info.Row,
                        secondBoardPiece.Info.Column);
                }
            }
            else
            {
                // Only free swap takes two pieces. Reaching here with another type changes nothing
                // apart from this warning.
                Utilities.DebugLog.LogWarning("ERROR: Unhandled booster type for two board piece selection!");
            }
        }

        protected override void PreClearSelection(BoardBaseObject firstBoardPiece)
        {
            // Removes the highlight only while free swap is still armed and unused. Once the swap
            // has started, the effect is left alone.
            if (this._context.CurrentBooster.Type == BoosterType.FREE_SWAP && firstBoardPiece != null && !this.UsingBooster)
            {
                // remove free-swap animation
                SingletonGameObject<VFXManager>.Instance.RemoveBoosterEffect(firstBoardPiece.gameObject);
            }
        }

        /// <summary>
        /// Enabling a booster replaces the armed one while staying in Boosting. Disabling or
        /// deselecting returns to Matchable.
        /// </summary>
        private void BoosterUIEventHandler(BoosterUIEvent msg)
        {
            if (msg.Event == BoosterUIEvent.UpdateEvent.BOOSTER_BUTTON_SELECTED)
            {
                if (msg.Enabled)
                {
                    // The selection is cleared while CurrentBooster still holds the previous
                    // booster, and PreClearSelection decides by that type.
                    this.ClearSelection();
                    this._context.CurrentBooster = msg.SelectedBooster;
                }
                else
                {
                    this._machine.changeState<Matchable>();
                }
            }
            else if (msg.Event == BoosterUIEvent.UpdateEvent.BOOSTER_BUTTON_DESELECTED)
            {
                this._machine.changeState<Matchable>();
            }
        }

        /// <summary>
        /// Callback handed to the free-swap booster; Matching then handles the swap's outcome.
        /// </summary>
        private void OnSwapComplete()
        {
            this._machine.changeState<Matching>();
        }
    }
}
