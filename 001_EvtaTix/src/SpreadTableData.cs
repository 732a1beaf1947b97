using System.Collections.Generic;

namespace EvtaTix.ServerModels
{
    /// <summary>
    /// A spread table as its data holds it: the weighted counts of ids to draw (Spreads) and the
    /// weighted ids to draw them from (IDs). SpreadTable draws from it.
    /// </summary>
    public class SpreadTableData
    {
        public List<WeightedTable<int>.Entry> Spreads;
        public List<WeightedTable<string>.Entry> IDs;
    }
}
