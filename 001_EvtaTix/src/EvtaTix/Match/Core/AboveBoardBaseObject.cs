using UnityEngine;

namespace EvtaTix.Match.Core
{
    /// <summary>
    /// Base of the pieces over a cell. It holds the piece under it in place (caged) until its
    /// layers are matched away, then frees it.
    /// </summary>
    public class AboveBoardBaseObject : MonoBehaviour
    {
        [SerializeField] protected string _contentID = null;

        public string ContentID { get { return _contentID; } }
        public Transform CachedTransform { get { return transform; } }
        public AboveBoardPieceInfo Info { get; set; }
        public int CurrentLayer { get; protected set; }
        public bool IsDestroyed { get; protected set; }
        protected Board GameBoard { get; set; }

        public virtual void Init(Board board, AboveBoardPieceInfo info)
        {
            GameBoard = board;
            Info = new AboveBoardPieceInfo(info);
            CurrentLayer = info.Layer;
            IsDestroyed = false;
            board.SetAboveBoardPiece(info.Row, info.Column, this);

            BoardBaseObject piece = board.GetPiece(info.Row, info.Column);
            if (piece != null)
            {
                piece.Cage();
            }
        }

        public virtual void Matched(float visualDelay = 0f)
        {
            if (IsDestroyed || GameBoard == null)
            {
                return;
            }

            CurrentLayer--;
            if (CurrentLayer > 0)
            {
                return;
            }

            IsDestroyed = true;
            Events.Instance.Raise(new CollectEvent(_contentID, transform.position, Info.Type, visualDelay));
            GameBoard.DestroyAboveBoardPiece(this, visualDelay);

            BoardBaseObject piece = GameBoard.GetPiece(Info.Row, Info.Column);
            if (piece != null)
            {
                piece.Free(visualDelay);
            }
        }

        /// <summary>
        /// Called once after each turn; true when it did something the board must wait for.
        /// </summary>
        public virtual bool OnPostTurn()
        {
            return false;
        }
    }
}
