namespace EvtaTix.Match.Core
{
    /// <summary>
    /// One step of a scrolling board's path: how far the board scrolls to which side once the
    /// step's objective is met. The end node closes the path.
    /// </summary>
    public class ObjectiveScrollingNode
    {
        public ObjectiveScrollingNode()
        {
            Objective = new LevelObjective();
        }

        public ObjectiveScrollingNode(ObjectiveScrollingNode other)
        {
            Objective = new LevelObjective(other.Objective);
            ScrollingSide = other.ScrollingSide;
            ScrollingCount = other.ScrollingCount;
            IsEndNode = other.IsEndNode;
        }

        public LevelObjective Objective { get; set; }

        public Side ScrollingSide { get; set; }

        public int ScrollingCount { get; set; }

        public bool IsEndNode { get; set; }
    }
}
