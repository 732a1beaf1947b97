/*
 * Holds the stored description of a piece under a cell. BehindBoardBaseObject.Init copies it
 * through the copy constructor, so the live piece keeps its own Info while counting layers in
 * CurrentLayer.
 */
using Newtonsoft.Json;

namespace EvtaTix.Match.Core
{
    /// <summary>
    /// A piece under a cell (jelly layers, swappers): its type, layer count and colour.
    /// </summary>
    public class BehindBoardPieceInfo : ObjectInfo
    {
        public BehindBoardPieceInfo()
        {
            // One layer by default, so such a piece clears on its first match: CurrentLayer drops
            // from 1 to 0, which is not above 0.
            Layer = 1;
            Color = BoardPieceColor.NoColor;
        }

        public BehindBoardPieceInfo(int row, int col, int layer, BoardPieceType type, BoardPieceColor color)
        {
            Row = row;
            Column = col;
            Layer = layer;
            Type = type;
            Color = color;
        }

        public BehindBoardPieceInfo(BehindBoardPieceInfo info)
            : this(info.Row, info.Column, info.Layer, info.Type, info.Color)
        {
        }

        public int Layer { get; set; }
        public BoardPieceType Type { get; set; }
        public BoardPieceColor Color { get; set; }

        [JsonIgnore]
        public override string Name
        {
            // Only swappers put their colour before the type, so swappers of different colours get
            // different names; Name is derived and kept out of the JSON.
            get { return Type == BoardPieceType.Swapper ? Color.ToString() + Type.ToString() : Type.ToString(); }
        }
    }
}
