using System.Collections.Generic;
using UnityEngine;

namespace EvtaTix.Match.Core
{
    /// <summary>
    /// A closed conveyor belt: after each turn every movable piece on it moves one node along the
    /// loop.
    /// </summary>
    public class Conveyor : MonoBehaviour
    {
        /// <summary>
        /// How fast the belt texture scrolls while the pieces move.
        /// </summary>
        private const float BeltSpeed = 2f;

        [SerializeField] private Material _conveyorMaterial = null;

        public Transform CachedTransform { get { return transform; } }
        public ConveyorInfo Info { get; private set; }
        private Board _board;

        public void Init(Board board, ConveyorInfo info)
        {
            _board = board;
            Info = info;
            board.SetConveyorBelt(this);
        }

        /// <summary>
        /// The belt has no art of its own here; its cells are the slots of its nodes.
        /// </summary>
        public void DrawConveyorBelts()
        {
        }

        /// <summary>
        /// True when a piece moved.
        /// </summary>
        public bool Move()
        {
            if (!Info.IsLoopComplete())
            {
                return false;
            }

            // The closing node repeats the first cell, so it is left out.
            int count = Info.LinkedNodes.Count - 1;
            Dictionary<BoardBaseObject, Slot> destinations = new Dictionary<BoardBaseObject, Slot>();
            for (int i = 0; i < count; i++)
            {
                BoardCoordinates from = Info.LinkedNodes[i].Position;
                BoardCoordinates to = Info.LinkedNodes[(i + 1) % count].Position;
                BoardBaseObject piece = _board.GetPiece(from.row, from.column);
                Slot destination = _board.GetSlot(to.row, to.column);
                if (piece != null && destination != null && piece.Info.IsMovable && !piece.IsDestroyed)
                {
                    destinations[piece] = destination;
                }
            }

            if (destinations.Count == 0)
            {
                return false;
            }

            SingletonGameObject<VFXManager>.Instance.MoveConveyorBelt(BeltSpeed, destinations, _board, _conveyorMaterial);
            return true;
        }
    }
}
