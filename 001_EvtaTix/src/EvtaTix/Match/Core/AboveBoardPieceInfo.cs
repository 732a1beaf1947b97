using Newtonsoft.Json;

namespace EvtaTix.Match.Core
{
    /// <summary>
    /// A piece over a cell that holds the piece under it (a cage), or that turns it into a bonus
    /// piece (PieceToCreate).
    /// </summary>
    public class AboveBoardPieceInfo : ObjectInfo
    {
        public AboveBoardPieceInfo()
        {
            Layer = 1;
        }

        public AboveBoardPieceInfo(int row, int col, int layer, BoardPieceType type, BoardPieceInfo pieceToCreate)
        {
            Row = row;
            Column = col;
            Layer = layer;
            Type = type;
            PieceToCreate = pieceToCreate;
        }

        public AboveBoardPieceInfo(AboveBoardPieceInfo info)
            : this(info.Row, info.Column, info.Layer, info.Type, info.PieceToCreate)
        {
        }

        public int Layer { get; set; }
        public BoardPieceType Type { get; set; }
        public BoardPieceInfo PieceToCreate { get; set; }

        [JsonIgnore]
        public override string Name
        {
            get { return Type.ToString(); }
        }
    }
}
