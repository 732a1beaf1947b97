using UnityEngine;

namespace EvtaTix.Match.Core
{
    /// <summary>
    /// Takes the pieces of its collecting type that come to rest in its cell.
    /// </summary>
    public class Collector : MonoBehaviour
    {
        public Transform CachedTransform { get { return transform; } }
        public CollectorInfo Info { get; set; }
        private Board _board;

        public void Init(Board board, CollectorInfo info)
        {
            _board = board;
            Info = new CollectorInfo(info.Row, info.Column, info.CollectingType);
            board.SetCollector(info.Row, info.Column, this);
        }

        /// <summary>
        /// The piece to collect from this cell, or null when there is none at rest.
        /// </summary>
        public BoardBaseObject Collect()
        {
            BoardBaseObject piece = _board.GetPiece(Info.Row, Info.Column);
            if (piece == null || piece.IsDestroyed || piece.IsMoving || piece.Info.Type != Info.CollectingType)
            {
                return null;
            }

            SingletonGameObject<VFXManager>.Instance.InitCollectorBurst(CachedTransform.position);
            return piece;
        }
    }
}
