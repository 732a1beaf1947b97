using System.Xml.Serialization;
using Newtonsoft.Json;

namespace EvtaTix.Match.Core
{
    /// <summary>
    /// Base of the level data of every board element: its cell and the name its pooled object is
    /// found by. The name is derived from the data, so it is not written to level files.
    /// </summary>
    public class ObjectInfo
    {
        public ObjectInfo()
        {
        }

        public ObjectInfo(int row, int col, string name)
        {
            Row = row;
            Column = col;
            Name = name;
        }

        [XmlAttribute("r")]
        public int Row { get; set; }

        [XmlAttribute("c")]
        public int Column { get; set; }

        [JsonIgnore]
        [XmlIgnore]
        public virtual string Name { get; set; }
    }
}
