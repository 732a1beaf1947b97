/*
 * Only the two shift methods change the bounds after construction, and each moves a pair of bounds
 * together, so the height and width of the window stay fixed.
 */
namespace EvtaTix.Match.Core
{
    /// <summary>
    /// The rows and columns of a board in view (bounds included); a scrolling board shifts it.
    /// </summary>
    public class VisibleArea
    {
        public VisibleArea(int minRow, int maxRow, int minColumn, int maxColumn)
        {
            MinRow = minRow;
            MaxRow = maxRow;
            MinColumn = minColumn;
            MaxColumn = maxColumn;
        }

        /// <summary>
        /// Copies the four bounds, so shifting the copy leaves the source area as it was.
        /// </summary>
        public VisibleArea(VisibleArea other)
            : this(other.MinRow, other.MaxRow, other.MinColumn, other.MaxColumn)
        {
        }

        public int MinRow { get; private set; }
        public int MaxRow { get; private set; }
        public int MinColumn { get; private set; }
        public int MaxColumn { get; private set; }

        public bool InsideVisibleArea(int row, int column)
        {
            return row >= MinRow && row <= MaxRow && column >= MinColumn && column <= MaxColumn;
        }

        /// <summary>
        /// A positive count moves both row bounds up by that much; for example, rows 2 to 9 shifted
        /// by -1 become rows 1 to 8, still eight rows.
        /// </summary>
        public void ShiftRow(int count)
        {
            MinRow += count;
            MaxRow += count;
        }

        public void ShiftColumn(int count)
        {
            MinColumn += count;
            MaxColumn += count;
        }
    }
}
