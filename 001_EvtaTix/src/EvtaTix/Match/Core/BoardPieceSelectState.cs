using UnityEngine;
using EvtaTix.Match.UI;

namespace EvtaTix.Match.Core
{
	/// <summary>
	/// Turns touch events into a select-then-swap flow. A touch-down picks the first piece, and
	/// moving onto a different movable piece picks the second.
	/// </summary>
	abstract public class BoardPieceSelectState : Prime31.StateKit.SKState<BoardManager> {
		
		private BoardBaseObject _firstTouchObject;
		private BoardBaseObject _secondTouchObject;

		private BoardBaseObject FirstSelectedBoardPiece
		{
			get
			{
				return _firstTouchObject;
			}
			// The highlight starts or stops only on null transitions. Replacing one piece directly
			// with another keeps the old highlight.
			set
			{
				if (value == null && _firstTouchObject != null)
				{
					SingletonGameObject<VFXManager>.Instance.StopPieceHighlight();
				}
				else if (value != null && _firstTouchObject == null)
				{
					Slot slot = _context.CurrentBoard.GetSlot(value.Info.Row, value.Info.Column);
					SingletonGameObject<VFXManager>.Instance.StartPieceHighlight(slot);
				}

				_firstTouchObject = value;
			}
		}

		protected abstract void Begin();
		protected abstract void End();

		protected abstract void FirstBoardPieceSelected(BoardBaseObject firstBoardPiece, Vector2 touchPosition);
		protected abstract void FirstBoardPieceUnSelected(BoardBaseObject firstBoardPiece);
		protected abstract void SecondBoardPieceSelected(BoardBaseObject firstBoardPiece, BoardBaseObject secondBoardPiece, Vector2 touchPosition);
		protected abstract void PreClearSelection(BoardBaseObject firstBoardPiece);

		protected virtual void SingleTap(BoardBaseObject tappedObject) {}

		protected void ClearSelection()
		{
			// PreClearSelection must see the piece before the field is nulled, which also stops
			// the highlight.
			PreClearSelection(FirstSelectedBoardPiece);
			FirstSelectedBoardPiece = null;
			_secondTouchObject = null;
		}

		public override void begin () {
			// Clearing happens before the listener is added, so any selection left from a previous
			// run never receives touches.
			ClearSelection();
			Events.Instance.AddListener<TouchEvent>(TouchEventHandler);
			Events.Instance.Raise(new BoardHUDUpdateEvent{Event = BoardHUDUpdateEvent.UpdateEvent.ENABLE_BOOSTER_BUTTONS});

			Begin();
		}
		
		public override void end () {
			Events.Instance.Raise(new BoardHUDUpdateEvent{Event = BoardHUDUpdateEvent.UpdateEvent.DISABLE_BOOSTER_BUTTONS});
			Events.Instance.RemoveListener<TouchEvent>(TouchEventHandler);
			ClearSelection();
			End();
		}

		void TouchEventHandler(TouchEvent msg)
		{
			//handle up, it takes priority because if they were moving fast we may have missed the touch end phase
			if (msg.TouchState == TouchPhase.Ended && FirstSelectedBoardPiece != null)
			{
				SingletonGameObject<VFXManager>.Instance.TapRelease(FirstSelectedBoardPiece);
				if (_secondTouchObject == null)
				{
					SingleTap(FirstSelectedBoardPiece);
				}
				return;
			}

			//just allow touch down events past this point
			if (msg.TouchState != TouchPhase.Began && msg.TouchState != TouchPhase.Stationary)
			{
				return;
			}
			
			int raycastLayer;
			
			// While a scrim is showing, only objects on the Scrim layer can be hit.
			if (SingletonGameObject<ScrimController>.Instance.ScrimState == ScrimController.ScrimStateEnum.None)
			{
				raycastLayer = LayerMask.GetMask(Constants.Constants.BoardRaycastLayerName);
			}
			else
			{
				raycastLayer = LayerMask.GetMask ("Scrim");
			}
			
			BoardBaseObject selectedObj = null;
			
			// A zero direction makes the raycast a point test at the touch position.
			RaycastHit2D hitInfo = Physics2D.Raycast(msg.TouchPoint, Vector2.zero, Mathf.Infinity, raycastLayer);
			if (hitInfo.collider != null)
			{
				selectedObj = hitInfo.collider.gameObject.GetComponent<BoardBaseObject>();
			}
			
			if (selectedObj == null)
			{
				//missed all useful objects
				return;
			}

			// When coordinates are restricted, only a piece whose anchor row and column are listed
			// can be selected.
			if (msg.RestrictedBoardCoordinates != null)
			{
				bool found = false;
				foreach (BoardCoordinates c in msg.RestrictedBoardCoordinates)
				{
					if(c.row == selectedObj.Info.Row && c.column == selectedObj.Info.Column)
					{
						found = true;
						break;
					}
				}

				if (!found)
				{
					return;
				}
			}

			if (FirstSelectedBoardPiece == null)
			{
				//if there was no object already selected
				//handle down
				if (msg.TouchState == TouchPhase.Began)
				{
					FirstSelectedBoardPiece = selectedObj;
					FirstBoardPieceSelected(selectedObj, GetRowColPosition(selectedObj, msg.TouchPoint));
					
					Events.Instance.Raise(new BoardStateEvent{Event = BoardStateEvent.StateEvent.FIRST_BOARD_PIECE_SELECTED});
				}
				
				return;
			}
			
			if (FirstSelectedBoardPiece != (selectedObj))
			{
				//if we are hovering over an object other than the currently selected one
				//handle drags

				//make sure we aren't just re-hitting the bg
				if (!selectedObj.Info.IsMovable)
				{
					return;
				}

				_secondTouchObject = selectedObj;

				SecondBoardPieceSelected(FirstSelectedBoardPiece, selectedObj, GetRowColPosition(selectedObj, msg.TouchPoint));

				// The selection clears right after a swap attempt, so a single drag produces at
				// most one swap.
				ClearSelection();
				return;
			}
			
			// Touching the selected piece again deselects it. Holding it, which is Stationary,
			// does not.
			if (msg.TouchState != TouchPhase.Stationary)
			{
				//if we are hovering the currently selected object
				//handle single tap
				BoardBaseObject obj = FirstSelectedBoardPiece;
				// The selection is cleared before the callback, so the handler sees the state as
				// empty.
				ClearSelection();
				FirstBoardPieceUnSelected(obj);
			}
		}
		
		/// <summary>
		/// Gets the row col position given a touch/hover position
		/// </summary>
		/// <returns>The row col position</returns>
		/// <param name="selectedObj">Selected Object.</param>
		/// <remarks>
		/// This is to support supporting 2x2 pieces, they need to know which part of it was touched
		/// </remarks>
		private Vector2 GetRowColPosition(BoardBaseObject selectedObj, Vector3 touchPosition)
		{
			Vector2 pos = new Vector2(selectedObj.Info.Row, selectedObj.Info.Column);
			
			// z is zeroed so that the slot containment test works in 2D.
			touchPosition.z = 0f;
			
			// The piece's own row and column are its anchor. The touched quadrant moves the result
			// to column + 1 and/or row - 1. For example, an anchor of (5,2) touched on the
			// diagonal cell gives (4,3).
			if (selectedObj.Info.Type == BoardPieceType.TwoByTwoImmovable)
			{
				int row = selectedObj.Info.Row;
				int column = selectedObj.Info.Column;
				
				if (_context.CurrentBoard.GetSlot(row, column + 1).ContainsPoint(touchPosition))
				{
					// we want to return the top-left coordinate, so we need to move by the column, not by the row.
					pos.y = column + 1;
					
				}
				else if (_context.CurrentBoard.GetSlot(row - 1, column).ContainsPoint(touchPosition))
				{
					// we want to return the top-left coordinate, so we need to move by the row - 1
					pos.x = row - 1;
				}
				else if (_context.CurrentBoard.GetSlot(row - 1, column + 1).ContainsPoint(touchPosition))
				{
					pos.x = row - 1;
					pos.y = column + 1;
				}
			}
			else if (selectedObj.Info.Type == BoardPieceType.Goggle)
			{
				int row = selectedObj.Info.Row;
				int column = selectedObj.Info.Column;
				
				if (_context.CurrentBoard.GetSlot(row, column + 1).ContainsPoint(touchPosition))
				{
					// we want to return the top-left coordinate, so we need to move by the column, not by the row.
					pos.y = column + 1;
				}
			}
			
			return pos;
		}
	}
}
