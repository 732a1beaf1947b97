using System.Collections.Generic;
using EvtaTix.Match.Core;
using System;

/// <summary>
/// One message type drives the whole sequencing chain. Event selects the meaning, and only the
/// fields that meaning uses are filled; the rest stay null, zero or false.
/// </summary>
public class SequenceEvent : GameEvent
{
    public enum EventType
    {
        SELECT_SEQUENCE,
        QUEUE_SELECT_SEQUENCE_POST_LOAD,
        SEQUENCE_BEGIN,
        SEQUENCE_END,
        SEQUENCE_TERMINATE,
        SEQUENCE_TERMINATE_ALL,
        SEQUENCE_ITEM_START,
        SEQUENCE_ITEM_STOP,
        SEQUENCE_ITEM_BLOCK_INPUT,
        SEQUENCE_ITEM_UNBLOCK_INPUT,
        SEQUENCE_ITEM_BLOCK_MAPMARKER_INPUT,
        SEQUENCE_ITEM_UNBLOCK_MAPMARKER_INPUT,
        SEQUENCE_ITEM_RESTRICT_BOARD_INPUT,
        SEQUENCE_ITEM_UNRESTRICT_BOARD_INPUT,
        SEQUENCE_ITEM_FLY_3D_SCENE,
        SEQUENCE_ITEM_REFRESH_MAP_MARKER,
        SEQUENCE_ITEM_SET_CUSTOM_MOVE_HINT,
        SEQUENCE_ITEM_CLEAR_CUSTOM_MOVE_HINT,
        SEQUENCE_ITEM_PREPARATION_STATE_PAUSE,
        SEQUENCE_ITEM_PREPARATION_STATE_UNPAUSE,
        SEQUENCE_ITEM_MAP_CONTROLLER_TRANS_COMPLETE,
        SEQUENCE_ITEM_REGISTER_LIGHTHOUSE_ON,
        SEQUENCE_ITEM_SUPPRESS_NEXT_MARKER_UI,
        SEQUENCE_ITEM_UNSUPPRESS_NEXT_MARKER_UI,
        SEQUENCE_ITEM_SUPPRESS_NEXT_MARKER_MOVE,
        SEQUENCE_ITEM_SUPPRESS_NEXT_MARKER_MOVE_COMPLETE,
        SEQUENCE_ITEM_UNSUPPRESS_NEXT_MARKER_MOVE,
        SEQUENCE_ITEM_SHOW_MAP_MARKER_UI_ON_LOAD,
        SEQUENCE_ITEM_CONTINUE_CINEMATIC,
        SEQUENCE_ITEM_CINEMATIC_PAUSED,
        SEQUENCE_ITEM_CHAR_SELECTED_RUNNER_SELECT_POPUP
    }

    public EventType Event { get; set; }

    // SELECT_SEQUENCE is to let other members of chain know of the start of a new sequence
    // SEQUENCE_END is to let other members of the chain know the system will be sequencing non-MatchGame flow
    // SEQUENCE_TERMINATE is to let all memebers of the chain know the system will return to MatchGame flow
    public string SequenceIdentifier { get; set; }

    public SequenceItem SequenceItem { get; set; }

    public bool PersistSequenceAcrossLoads { get; set; }

    /// <summary>
    /// Null when the sender gives no list, so readers must check before iterating.
    /// </summary>
    public List<BoardCoordinates> RestrictedCoords { get; set; }

    /// <summary>
    /// The begin marker, end marker and duration are read together for a 3D fly; a zero duration
    /// means no value was given.
    /// </summary>
    public MapMarker Fly3DBeginMarker { get; set; }

    public MapMarker Fly3DEndMarker { get; set; }

    public float Fly3DDuration { get; set; }

    public bool MoveProgressMarker { get; set; }

    public int RefreshMarkerID { get; set; }

    /// <summary>
    /// The movers, move sides and receivers lists describe one custom hint together, and any of
    /// them may be null.
    /// </summary>
    public List<BoardBaseObject> CustomHintMoversList { get; set; }

    public List<Gravity> CustomHintMoveSidesList { get; set; }

    public List<BoardBaseObject> CustomHintReceiversList { get; set; }

    public bool HighlightHintMovers { get; set; }

    public bool HighlightHintReceivers { get; set; }

    /// <summary>
    /// callback may be null, so whoever invokes it must check first.
    /// </summary>
    public Action callback { get; set; }
}
