using Newtonsoft.Json;

namespace EvtaTix.Match.Core
{
    /// <summary>
    /// An object hidden under Width x Height cells, anchored at its top-left cell (Row, Column)
    /// and reaching down and right. It is found once no behind-board piece covers it.
    /// </summary>
    public class HiddenObjectInfo : ObjectInfo
    {
        public HiddenObjectInfo()
        {
            Width = 1;
            Height = 1;
        }

        public HiddenObjectInfo(int row, int col, int width = 1, int height = 1, int regionID = 0)
        {
            Row = row;
            Column = col;
            Width = width;
            Height = height;
            RegionID = regionID;
        }

        public int Width { get; set; }
        public int Height { get; set; }
        public int RegionID { get; set; }

        [JsonIgnore]
        public override string Name
        {
            get { return "HiddenObject" + Width + "x" + Height; }
        }
    }
}
