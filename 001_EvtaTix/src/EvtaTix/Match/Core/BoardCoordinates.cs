namespace EvtaTix.Match.Core
{
    /// <summary>
    /// A board cell by row and column.
    /// </summary>
    [System.Serializable]
    public struct BoardCoordinates
    {
        public int row;
        public int column;

        public BoardCoordinates(int r, int c)
        {
            row = r;
            column = c;
        }
    }
}
