namespace EvtaTix.Match.Core
{
    /// <summary>
    /// The XML form of a spawn table entry: a piece and its chance in percent.
    /// </summary>
    public class PercentageEntry
    {
        public BoardPieceInfo Key { get; set; }
        public float Value { get; set; }
    }
}
