/*
 * Holds the editor's sprite sets for board pieces and, in SetPieceImage, picks the sprite and
 * rotation for one piece on a UI Image. A non-null sprite in TypePiece for the piece's type takes
 * priority. Otherwise the piece type chooses an array, indexed by color, by layer, or by whether
 * the piece is matchable. It returns false when no rule applies.
 */
using EvtaTix.Match.Core;
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Stores the enum type given on an array field, such as the piece type or the piece color.
/// </summary>
public class NamedArrayAttribute: PropertyAttribute
{
    public System.Type TargetEnum;
    public NamedArrayAttribute(System.Type TargetEnum)
    {
        this.TargetEnum = TargetEnum;
    }
}
public class SlotButtonImages : ScriptableObject
{
    [NamedArray(typeof(BoardPieceType))]
    public Sprite[] TypePiece;
    [NamedArray(typeof(BoardPieceColor))]
    public Sprite[] ColorPiece;
    public Sprite[] LayerBehind;
    public Sprite[] LayerBehindHidden;
    public Sprite[] LayerMovableBlocker;
    public Sprite[] LayerImmovableBlocker;
    public Sprite[] LayerColorWheel;
    [NamedArray(typeof(BoardPieceColor))]
    public Sprite[] LayerColoredMovableBlocker1;
    [NamedArray(typeof(BoardPieceColor))]
    public Sprite[] LayerColoredMovableBlocker2;
    [NamedArray(typeof(BoardPieceColor))]
    public Sprite[] ColorOneLayerMovable;
    [NamedArray(typeof(BoardPieceColor))]
    public Sprite[] ColorChangingBlocker;
    [NamedArray(typeof(BoardPieceColor))]
    public Sprite[] ColorImmovable;
    [NamedArray(typeof(BoardPieceColor))]
    public Sprite[] ColorSwapper;
    [NamedArray(typeof(BoardPieceColor))]
    public Sprite[] ColorBinoculars;
    public Sprite ObjectCreator;
    public Sprite NoBoosters;
    [NamedArray(typeof(BoardPieceColor))]
    public Sprite[] ColorMatchSix;
    public Sprite Expander;
    public Sprite[] OpenClose;
    public Sprite[] SPO;
    public bool SetPieceImage(BoardPieceInfo piece, Image image)
    {
        // Rotate below is relative to the current rotation, so this reset stops a rotation from an
        // earlier binoculars piece from carrying over or adding up when the same Image is reused.
        image.transform.localRotation = Quaternion.identity;
        // The length check lets TypePiece be shorter than the enum. A null entry falls through to
        // the rules for that type.
        if (TypePiece.Length > (int)piece.Type && TypePiece[(int)piece.Type] != null)
        {
            image.sprite = TypePiece[(int)piece.Type];
            return true;
        }
        if (piece.Type.Equals(BoardPieceType.Gem))
        {
            image.sprite = ColorPiece[(int)piece.Color];
            return true;
        }
        if (piece.Type.Equals(BoardPieceType.MatchSix))
        {
            image.sprite = ColorMatchSix[(int)piece.Color];
            return true;
        }
        if (piece.Type.Equals(BoardPieceType.ColorWheel))
        {
            // Color wheel layers start at 5, so layer 5 maps to index 0 and layer 7 maps to index
            // 2.
            image.sprite = LayerColorWheel[piece.Layer - 5];
            return true;
        }
        if (piece.Type.Equals(BoardPieceType.MultiLayeredBlocker))
        {
            // Layers here are 1-based, so layer 1 maps to index 0, in the movable or immovable
            // set.
            image.sprite = piece.IsMovable ? LayerMovableBlocker[piece.Layer - 1] : LayerImmovableBlocker[piece.Layer - 1];
            return true;
        }
        if (piece.Type.Equals(BoardPieceType.ColorMovable))
        {
            // A layer other than 1 or 2 sets no sprite but still returns true.
            if (piece.Layer == 1)
            {
                image.sprite = LayerColoredMovableBlocker1[(int)piece.Color];
            }
            else if (piece.Layer == 2)
            {
                image.sprite = LayerColoredMovableBlocker2[(int)piece.Color];
            }
            return true;
        }
        if (piece.Type.Equals(BoardPieceType.OneLayerMovableColored))
        {
            image.sprite = ColorOneLayerMovable[(int)piece.Color];
            return true;
        }
        if (piece.Type.Equals(BoardPieceType.ColorChangingBlocker))
        {
            image.sprite = ColorChangingBlocker[(int)piece.Color];
            return true;
        }
        if (piece.Type.Equals(BoardPieceType.ColorImmovable))
        {
            image.sprite = ColorImmovable[(int)piece.Color];
            return true;
        }
        if(piece.Type.Equals(BoardPieceType.OpenClose))
        {
            // A matchable piece uses index 0 and a piece that is not matchable uses index 1.
            image.sprite = piece.IsMatchable ? OpenClose[0] : OpenClose[1];
            return true;
        }
        if (piece.Type.Equals(BoardPieceType.SPO))
        {
            // SPO layers are 1-based, so layer 1 maps to index 0.
            image.sprite = SPO[(int)piece.Layer-1];
            return true;
        }
        if (piece.Type.Equals(BoardPieceType.Binoculars))
        {
            image.sprite = ColorBinoculars[(int)piece.Color];
            // The rotation was reset above, so each angle is absolute. Sides go in 45-degree steps
            // from Bottom at 0 to BottomLeft at 315. Random gets 22.5, between Bottom and
            // BottomRight. Any side not listed keeps no rotation.
            switch (piece.FilmSide)
            {
                case Side.Random:
                    image.transform.Rotate(0, 0, 22.5f);
                    break;
                case Side.Bottom:
                    image.transform.Rotate(0, 0, 0);
                    break;
                case Side.BottomRight:
                    image.transform.Rotate(0, 0, 45f);
                    break;
                case Side.Right:
                    image.transform.Rotate(0, 0, 90f);
                    break;
                case Side.TopRight:
                    image.transform.Rotate(0, 0, 135f);
                    break;
                case Side.Top:
                    image.transform.Rotate(0, 0, 180f);
                    break;
                case Side.TopLeft:
                    image.transform.Rotate(0, 0, 225f);
                    break;
                case Side.Left:
                    image.transform.Rotate(0, 0, 270f);
                    break;
                case Side.BottomLeft:
                    image.transform.Rotate(0, 0, 315f);
                    break;
            }
            
            
            return true;
        }
        // The Image keeps its previous sprite when false is returned.
        return false;
    }
}
