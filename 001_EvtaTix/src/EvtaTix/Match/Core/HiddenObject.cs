using UnityEngine;

namespace EvtaTix.Match.Core
{
    /// <summary>
    /// An object hidden under Width x Height cells (down and right from its anchor cell). It is
    /// found, and counted for the objectives, once no behind-board piece covers any of its cells.
    /// </summary>
    public class HiddenObject : MonoBehaviour
    {
        [SerializeField] protected string _contentID = null;

        public string ContentID { get { return _contentID; } }
        public Transform CachedTransform { get { return transform; } }
        public HiddenObjectInfo Info { get; set; }
        public int Width { get { return Info.Width; } }
        public int Height { get { return Info.Height; } }
        private Board _board;
        private bool _isFound;

        public void Init(Board board, HiddenObjectInfo info)
        {
            _board = board;
            _isFound = false;
            Info = new HiddenObjectInfo(info.Row, info.Column, info.Width, info.Height, info.RegionID);
            board.SetHiddenObject(info.Row, info.Column, this);
        }

        public void CheckFound(float delay = 0f)
        {
            if (_isFound)
            {
                return;
            }

            for (int row = Info.Row; row > Info.Row - Height; row--)
            {
                for (int col = Info.Column; col < Info.Column + Width; col++)
                {
                    BehindBoardBaseObject cover = _board.GetBehindBoardPiece(row, col);
                    if (cover != null && !cover.IsDestroyed)
                    {
                        return;
                    }
                }
            }

            _isFound = true;
            Events.Instance.Raise(new CollectEvent(_contentID, CachedTransform.position, BoardPieceType.HiddenObject, delay));
            _board.DestroyHiddenObject(this, delay);
        }
    }
}
