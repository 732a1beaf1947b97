/*
 * Holds the configuration record for one tutorial step, which Tutorial reads to choose what to
 * show, highlight and wait for. Coordinates default to (-1, -1) and highlight flags default to
 * off, so an unset field means the feature is absent.
 */
using EvtaTix;
using EvtaTix.Match.Core;
using UnityEngine;
using System;

public class TutorialData
{
    public int TutorialId;
    public int NextTutorialId;
    public Tutorial.PassCondition PassCondition;
    /// <summary>
    /// A negative x means there is no piece. Tutorial reads the x and y components as an integer
    /// board position.
    /// </summary>
    public Vector2 StartPieceCoord = new Vector2(-1, -1);
    public Vector2 EndPieceCoord = new Vector2(-1, -1);
    public Vector2[] AdditionalHighlightPiecesCoord;
    public BoosterType BoosterType;
    /// <summary>
    /// Tutorial recognises only "goal", "star" and "move".
    /// </summary>
    public String ArrowPointObject;
    public Vector2 ArrowOffset;
    public String TextboxLocKey;
    /// <summary>
    /// Fractions of board width and height, measured from the board centre.
    /// </summary>
    public Vector2 TextboxPosition;
    public Vector2 ExclusionRow = new Vector2(-1, -1);
    public Vector2 ExclusionCol = new Vector2(-1, -1);
    public BoardPieceType HighLightBoardPieceType = BoardPieceType.NONE;
    public bool HighLightGrass = false;
    public bool HighLightBottom = false;
    public bool HighLightIce = false;
    public bool HighLightRiver = false;
    public bool HighLightPortal = false;
    public bool HighLightStatue = false;
    public bool ForceContinueBtn = false;
    /// <summary>
    /// Parallel arrays: the names set the count, while coordinates and rotations (degrees) are read
    /// at the same index.
    /// </summary>
    public String[] AdditionalUiNames;
    public Vector2[] AdditionalUiCoords;
    public float[] AdditionalUiRots;
}
