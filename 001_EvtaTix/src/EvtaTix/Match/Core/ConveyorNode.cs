namespace EvtaTix.Match.Core
{
    /// <summary>
    /// One cell of a conveyor belt and the direction the belt carries its piece from there.
    /// </summary>
    public class ConveyorNode
    {
        public ConveyorNode()
        {
        }

        public ConveyorNode(BoardCoordinates position, Direction direction)
        {
            Position = position;
            Direction = direction;
        }

        public BoardCoordinates Position { get; set; }
        public Direction Direction { get; set; }
    }
}
