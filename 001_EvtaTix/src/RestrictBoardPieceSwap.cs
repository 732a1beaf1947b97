/*
 * Restricts board piece input, or lifts the restriction, by raising a sequence event. When
 * restricting, the coordinates come from the inspector array or, when restricting by type, from
 * every visible piece of that type on the current board. Lifting the restriction sends no
 * coordinates.
 */
using System.Collections.Generic;
using EvtaTix.Match.Core;

public class RestrictBoardPieceSwap : SequenceItem {

    #region Exposed Inspector Variables
    [UnityEngine.SerializeField]
    private bool _restrict;
    [UnityEngine.SerializeField]
    private BoardCoordinates[] _boardPieceCoordinates;
    [UnityEngine.SerializeField]
    private bool _restrictByPieceType;
    [UnityEngine.SerializeField]
    private BoardPieceType _restrictedPieceType;
    #endregion

    #region Private Methods
    protected override void Enable() {
        if (_restrict) {
            // if restrict by type, find all pieces and set to boardPieceCoordinates
        	if (_restrictByPieceType) {
        		var restrictedPieces = SingletonGameObject<BoardManager>.Instance.CurrentBoard.FindAllVisiblePieces(_restrictedPieceType);
        		// Assigning the field replaces the inspector-set coordinates on this instance, so
        		// they stay replaced on later Enable calls.
        		_boardPieceCoordinates = restrictedPieces.ConvertAll(p => new BoardCoordinates(p.Info.Row, p.Info.Column)).ToArray();
        	}

            // if restricting, send restrict event with board coordinates to retrict
            Events.Instance.Raise(new SequenceEvent { Event = SequenceEvent.EventType.SEQUENCE_ITEM_RESTRICT_BOARD_INPUT, RestrictedCoords = new List<BoardCoordinates>(_boardPieceCoordinates) });
        } else {
            Events.Instance.Raise(new SequenceEvent { Event = SequenceEvent.EventType.SEQUENCE_ITEM_UNRESTRICT_BOARD_INPUT });
        }

        StopSequenceItem();
    }

    protected override void Disable() { }
    #endregion
}
