using Newtonsoft.Json;

namespace EvtaTix.Match.Core
{
    /// <summary>
    /// A portal: pieces falling into the inlet cell come out of the outlet cell. An outlet row of
    /// -1 means the outlet is not placed yet.
    /// </summary>
    public class PortalInfo
    {
        public PortalInfo()
        {
            OutletRow = -1;
            OutletColumn = -1;
        }

        public PortalInfo(int inletRow, int inletColumn) : this()
        {
            InletRow = inletRow;
            InletColumn = inletColumn;
        }

        public int InletRow { get; set; }
        public int InletColumn { get; set; }
        public int OutletRow { get; set; }
        public int OutletColumn { get; set; }

        [JsonIgnore]
        public string InletName { get { return "PortalInlet"; } }

        [JsonIgnore]
        public string OutletName { get { return "PortalOutlet"; } }
    }
}
