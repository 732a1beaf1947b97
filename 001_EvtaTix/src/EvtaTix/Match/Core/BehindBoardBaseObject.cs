using UnityEngine;

namespace EvtaTix.Match.Core
{
    /// <summary>
    /// Base of the pieces under a cell (jelly and its layers). Each match of the piece above
    /// takes a layer off; the last one clears it, counts it for the objectives and may uncover a
    /// hidden object.
    /// </summary>
    public class BehindBoardBaseObject : MonoBehaviour
    {
        [SerializeField] protected string _contentID = null;

        public string ContentID { get { return _contentID; } }
        public Transform CachedTransform { get { return transform; } }
        public BehindBoardPieceInfo Info { get; set; }
        public int CurrentLayer { get; protected set; }
        public bool IsDestroyed { get; protected set; }
        protected Board GameBoard { get; set; }

        public virtual void Init(Board board, BehindBoardPieceInfo info)
        {
            GameBoard = board;
            Info = new BehindBoardPieceInfo(info);
            CurrentLayer = info.Layer;
            IsDestroyed = false;
            board.SetBehindBoardPiece(info.Row, info.Column, this);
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
            Events.Instance.Raise(new CollectEvent(_contentID, transform.position, Info.Type, visualDelay, null, Info.Color));
            GameBoard.DestroyBehindBoardPiece(this, visualDelay);

            HiddenObject hidden = GameBoard.GetHiddenObject(Info.Row, Info.Column);
            if (hidden != null)
            {
                hidden.CheckFound(visualDelay);
            }
        }
    }
}
