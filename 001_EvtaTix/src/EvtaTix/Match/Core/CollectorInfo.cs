using Newtonsoft.Json;

namespace EvtaTix.Match.Core
{
    /// <summary>
    /// A cell whose collector takes the pieces of CollectingType that reach it (collectibles
    /// falling out of the board).
    /// </summary>
    public class CollectorInfo : ObjectInfo
    {
        public CollectorInfo()
        {
            CollectingType = BoardPieceType.Collectible;
        }

        public CollectorInfo(int row, int col, BoardPieceType collectingType)
        {
            Row = row;
            Column = col;
            CollectingType = collectingType;
        }

        public BoardPieceType CollectingType { get; set; }

        [JsonIgnore]
        public override string Name
        {
            get { return "Collector"; }
        }
    }
}
