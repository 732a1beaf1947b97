using System.Collections.Generic;

namespace EvtaTix.Match.Core
{
    /// <summary>
    /// The path of a scrolling board: its kind, its steps and how far the board may drift from its
    /// bounds. A session works on its own copy, since it consumes the steps.
    /// </summary>
    public class ScrollingBoardPaths
    {
        public ScrollingBoardPaths()
        {
            ObjectivePaths = new List<ObjectiveScrollingNode>();
        }

        public ScrollingBoardPaths(ScrollingBoardPaths other) : this()
        {
            if (other == null)
            {
                return;
            }

            Type = other.Type;
            MaxDistanceFromBound = other.MaxDistanceFromBound;
            foreach (ObjectiveScrollingNode node in other.ObjectivePaths)
            {
                ObjectivePaths.Add(new ObjectiveScrollingNode(node));
            }
        }

        public ScrollingBoardType Type { get; set; }

        public List<ObjectiveScrollingNode> ObjectivePaths { get; set; }

        public int MaxDistanceFromBound { get; set; }

        public void Reset()
        {
            ObjectivePaths = new List<ObjectiveScrollingNode>();
            MaxDistanceFromBound = 0;
        }
    }
}
