namespace EvtaTix.Match.Core
{
    /// <summary>
    /// A slot's end of a portal: whether it is the outlet, and the cell of the other end.
    /// </summary>
    public class SlotTunnelInfo
    {
        public SlotTunnelInfo(bool isOutlet, int tunneledRow, int tunneledColumn, Portal portal)
        {
            IsOutlet = isOutlet;
            TunneledRow = tunneledRow;
            TunneledColumn = tunneledColumn;
            Portal = portal;
        }

        public bool IsOutlet { get; private set; }
        public int TunneledRow { get; private set; }
        public int TunneledColumn { get; private set; }
        public Portal Portal { get; private set; }
    }
}
