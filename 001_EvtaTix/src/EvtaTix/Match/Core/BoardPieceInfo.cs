/*
 * Describes one board piece: its cell, layer, type, colours, matchable and movable flags, film
 * side, and an optional nested piece to create. Instances are read and written as JSON with
 * Newtonsoft, and each ShouldSerialize method lets it leave out a property that still holds its
 * default. Name builds a string from the type, colour and flags, and is never serialized.
 */
using Newtonsoft.Json;

namespace EvtaTix.Match.Core
{
    public class BoardPieceInfo : ObjectInfo
    {
        /// <summary>
        /// These defaults are the same values the ShouldSerialize checks compare against, so an
        /// omitted property reads back unchanged.
        /// </summary>
        private BoardPieceType _type = BoardPieceType.Gem;
        private BoardPieceColor _color = BoardPieceColor.RandomColor;
        private BoardPieceInfo _pieceToCreate = null;
        private BoardPieceColor _secondaryColor = BoardPieceColor.RandomColor;
        private BoardPieceColor _thirdColor = BoardPieceColor.RandomColor;

        /// <summary>
        /// A field-by-field copy through the main constructor; PieceToCreate is shared, not copied,
        /// so the copy and the original point at the same nested info.
        /// </summary>
        public BoardPieceInfo( BoardPieceInfo info ) : this( info.Row, 
            info.Column, info.Layer, info.Type, info.Color, info.IsMatchable, 
            info.IsMovable, info.PieceToCreate, info.SecondaryColor, info.FilmSide, 
            info.ThirdColor ) { }

        /// <summary>
        /// Callers may leave out everything after the colour: a piece is matchable and movable by
        /// default. FilmSide defaults to Left, which is also its serialization default.
        /// </summary>
        public BoardPieceInfo( int row, int col, int layer, BoardPieceType newType, BoardPieceColor newColor, 
            bool matchable = true, bool movable = true, BoardPieceInfo newPiece = null, 
            BoardPieceColor secondaryColor = BoardPieceColor.RandomColor,
            Side filmSide = Side.Left, BoardPieceColor thirdColor = BoardPieceColor.RandomColor  )
        {
            Row = row;
            Column = col;
            Layer = layer;
            Type = newType;
            Color = newColor;
            IsMatchable = matchable;
            IsMovable = movable;
            PieceToCreate = newPiece;
            SecondaryColor = secondaryColor;
            FilmSide = filmSide;
            ThirdColor = thirdColor;
        }

        /// <summary>
        /// Leaves every field at its declared default, which lets Newtonsoft create an instance
        /// before filling in the JSON values.
        /// </summary>
        public BoardPieceInfo() { }
        // ----------------------------------------------------------------------------------------
        // Properties
        // ----------------------------------------------------------------------------------------
        #region PROPERTIES
        private int _layer = 1;
        /// <summary>
        /// Layer 1 is the default and is not written to JSON.
        /// </summary>
        public int Layer
        {
            get { return _layer; }
            set { _layer = value; }
        }
        public BoardPieceType Type { get { return _type; } set { _type = value; } }
        public BoardPieceColor Color { get { return _color; } set { _color = value; } }
        private bool _isMatchable = true;
        public bool IsMatchable { get { return _isMatchable; } set { _isMatchable = value; } }
        private bool _isMovable = true;
        public bool IsMovable { get { return _isMovable; } set { _isMovable = value; } }
        public BoardPieceInfo PieceToCreate { get { return _pieceToCreate; } set { _pieceToCreate = value; } }
        public BoardPieceColor SecondaryColor { get { return _secondaryColor; } set { _secondaryColor = value; } }
        public BoardPieceColor ThirdColor
        {
            get { return _thirdColor; }
            set { _thirdColor = value; }
        }

        Side _filmSide = Side.Left;
        public Side FilmSide
        {
            get { return _filmSide; }
            set { _filmSide = value; }
        }

        [JsonIgnore]
        public override string Name
        {
            get
            {
                // This relies on the enum order: every type before the first bonus type (HMatchFour) is named
                // by colour plus type, for example a Red Gem becomes "RedGem".
                if (Type < BoardPieceType.HMatchFour)
                {
                    return Color.ToString() + Type.ToString();
                }
                else if (Type.Equals( BoardPieceType.MultiLayeredBlocker ))
                {
                    // Multi-layered blockers are named by their flags; a matchable but immovable
                    // one becomes "MLayeredMatchableImmovable".
                    var matchable = (IsMatchable) ? "Matchable" : "NonMatchable";
                    var movable = (IsMovable) ? "Movable" : "Immovable";
                    return "MLayered" + matchable + movable;
                }
                else if (Type.Equals(BoardPieceType.ColorWheel))
                {
                    // Colour wheels are named by layer: Layer 5 gives "FiveColorWheel" and any
                    // other layer gives "SixColorWheel".
                    return (Layer == 5 ? "Five" : "Six") + Type.ToString();
                }
                else
                {
                    // Every remaining type is named by its type alone, without colour.
                    return Type.ToString();
                }
            }
        }
        /// <summary>
        /// Under the Newtonsoft ShouldSerialize convention, IsMovable is written only when it is
        /// false, the non-default value.
        /// </summary>
        public bool ShouldSerializeIsMovable()
        {
            bool isMovable = true;
            return _isMovable != isMovable;
        }

        /// <summary>
        /// IsMatchable is likewise written only when false.
        /// </summary>
        public bool ShouldSerializeIsMatchable()
        {
            bool isMatchable = true;
            return _isMatchable != isMatchable;
        }

        /// <summary>
        /// Gem is the default type and is left out.
        /// </summary>
        public bool ShouldSerializeType()
        {
            return _type != BoardPieceType.Gem;
        }
        public bool ShouldSerializeColor()
        {
            return _color != BoardPieceColor.RandomColor;
        }
        /// <summary>
        /// A null nested piece is left out entirely.
        /// </summary>
        public bool ShouldSerializePieceToCreate()
        {
            return _pieceToCreate != null;
        }
        public bool ShouldSerializeLayer()
        {
            return _layer != 1;
        }
        public bool ShouldSerializeSecondaryColor()
        {
            return _secondaryColor != BoardPieceColor.RandomColor;
        }
        public bool ShouldSerializeThirdColor()
        {
            return _thirdColor != BoardPieceColor.RandomColor;
        }
        public bool ShouldSerializeFilmSide()
        {
            return _filmSide != Side.Left;
        }
        #endregion
    }
}
