using System.Collections.Generic;
using Newtonsoft.Json;

namespace EvtaTix.Match.Core
{
    /// <summary>
    /// A conveyor belt: its cells in belt order. The loop is closed when the last node is the
    /// first cell again.
    /// </summary>
    public class ConveyorInfo
    {
        public ConveyorInfo()
        {
            LinkedNodes = new List<ConveyorNode>();
        }

        public List<ConveyorNode> LinkedNodes { get; set; }

        [JsonIgnore]
        public string Name { get { return "ConveyorBelt"; } }

        public bool IsFirstNode(BoardCoordinates coordinates)
        {
            return LinkedNodes.Count > 0 && LinkedNodes[0].Position.row == coordinates.row && LinkedNodes[0].Position.column == coordinates.column;
        }

        /// <summary>
        /// Whether one of the belt's nodes lies on the cell, and the direction of the first that does.
        /// </summary>
        public bool IsLinkedNode(int row, int column, out Direction direction)
        {
            foreach (ConveyorNode node in LinkedNodes)
            {
                if (node.Position.row == row && node.Position.column == column)
                {
                    direction = node.Direction;
                    return true;
                }
            }

            direction = Direction.Null;
            return false;
        }

        public bool IsLoopComplete()
        {
            return LinkedNodes.Count > 1 && IsFirstNode(LinkedNodes[LinkedNodes.Count - 1].Position);
        }
    }
}
