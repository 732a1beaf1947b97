using UnityEngine;
using EvtaTix.Match.Core;
using System.Collections.Generic;
using dLog = EvtaTix.Utilities.DebugLog;

/// <summary>
/// This sequence item can be used to set a custom move hint
/// </summary>
public class SetCustomMoveHint : SequenceItem
{
	/// <summary>
	/// Enable restricted moves
	/// </summary>
	[SerializeField] private bool _restrict;
	/// <summary>
	/// Enable the scrim over the board
	/// </summary>
	[SerializeField] private bool _enableScrim;
	/// <summary>
	/// Shift the movable brick up
	/// </summary>
	[SerializeField] private bool _highlightHintMovers;
	/// <summary>
	/// Shift the receiver brick down
	/// </summary>
	[SerializeField] private bool _highlightHintReceivers;
	/// <summary>
	/// Where unrestricted brick is located (row, column)
	/// </summary>
	[SerializeField] private BoardMovers[] _customMoverInfo;
	/// <summary>
	/// Where restricted brick is located (row, column)
	/// </summary>
	[SerializeField] private BoardCoordinates[] _customReceiverInfo;
	/// <summary>
	/// If true hint specific piece type specified by _pieceTypeToHint
	/// </summary>
	[SerializeField] private bool _hintSpecificTypedPiece;
	/// <summary>
	/// The piece type to hint mover and receivers as we args
	/// </summary>
	[SerializeField] private BoardPieceType _pieceTypeToHint;

	#region private serializable structures
	[System.Serializable]
	private struct BoardCoordinates
	{
		public int row;
		public int column;

		public BoardCoordinates(int r, int c)
		{
			row = r;
			column = c;
		}
	}

	[System.Serializable]
	private struct BoardMovers
	{
		public BoardCoordinates coordinates;
		public Gravity side;				//determines if the tile should be flipped around to hint movement
	}
	#endregion

	/// <summary>
	/// Starts the move hint
	/// </summary>
	protected override void Enable()
	{
		// With restriction off, this item only clears any existing custom hint and completes at
		// once.
		if (!_restrict)
		{
			//Remove the hint
			Events.Instance.Raise(new SequenceEvent { Event = SequenceEvent.EventType.SEQUENCE_ITEM_CLEAR_CUSTOM_MOVE_HINT });
			//Stop the sequence
			StopSequenceItem();
			return;
		}
		// Movers and their directions are added together, so index i of moveDirections always
		// belongs to index i of movers.
		List<BoardBaseObject> movers = new List<BoardBaseObject>();
		List<Gravity> moveDirections = new List<Gravity>();
		List<BoardBaseObject> receivers = new List<BoardBaseObject>();

		List<GameObject> scrimObjects = new List<GameObject>();
		//for hinting specified piece type
		if (_hintSpecificTypedPiece)
        {
			var boardpieces = SingletonGameObject<BoardManager>.Instance.CurrentBoard.FindAllVisiblePieces(_pieceTypeToHint);
			// The typed-piece search replaces the serialized receiver list for the rest of this
			// component's life, so later runs reuse the found coordinates if the search is off.
			_customReceiverInfo = boardpieces.ConvertAll(p => new BoardCoordinates(p.Info.Row, p.Info.Column)).ToArray();
		}

		//Movers to pass on with the hint
		foreach (var bricks in _customMoverInfo)
		{
			BoardBaseObject piece = SingletonGameObject<BoardManager>.Instance.CurrentBoard.GetPiece(bricks.coordinates.row, bricks.coordinates.column);
			// A missing piece is logged and skipped rather than aborting, so the hint still goes
			// out with the pieces that were found.
			if (piece == null)
			{
				dLog.LogError("ERROR: Custom mover coordinate not found at: " + bricks.coordinates.row + "," + bricks.coordinates.column);
			}
			else
			{
				movers.Add(piece);
				moveDirections.Add(bricks.side);
				if (_enableScrim)
				{
					// The scrim gets the piece's parent object, not the piece itself.
					scrimObjects.Add(piece.CachedTransform.parent.gameObject);
				}
			}
		}
		//Receivers to pass on with the hint
		foreach (var bricks in _customReceiverInfo)
		{
			BoardBaseObject piece = SingletonGameObject<BoardManager>.Instance.CurrentBoard.GetPiece(bricks.row, bricks.column);
			if (piece == null)
			{
				dLog.LogError("ERROR: Custom receiver coordinate not found at: " + bricks.row + "," + bricks.column);
			}
			else
			{
				receivers.Add(piece);
				if (_enableScrim)
				{
					scrimObjects.Add(piece.CachedTransform.parent.gameObject);
				}
			}
		}
		//Tell the listeners what to do with both the mover(s) and receiver(s)
		Events.Instance.Raise(new SequenceEvent
		{
			Event = SequenceEvent.EventType.SEQUENCE_ITEM_SET_CUSTOM_MOVE_HINT,
			CustomHintMoversList = movers,
			CustomHintMoveSidesList = moveDirections,
			CustomHintReceiversList = receivers,
			HighlightHintMovers = _highlightHintMovers,
			HighlightHintReceivers = _highlightHintReceivers
		});

		//Enable the scrim if desired
		if (_enableScrim)
		{
			// The scrim is enabled after the hint event is raised, with both movers and receivers
			// in one list.
			SingletonGameObject<ScrimController>.Instance.EnableScrim(scrimObjects);
		}
		//Immediate sequence stop
		StopSequenceItem();
	}
	protected override void Disable() { }
}
