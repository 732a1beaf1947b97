using UnityEngine;
using System;
using System.Collections.Generic;
using EvtaTix.Utilities;

namespace EvtaTix.Match.Core
{
    /// <summary>
    /// One cell of the board grid. Each frame it tracks whether a piece is heading toward it, and
    /// GravityOrFill moves the piece it holds one step along its gravity direction.
    /// </summary>
    public class Slot : MonoBehaviour
    {
        #region public class members

        public SlotInfo Info { get; set; }

        /// <summary>
        /// Read by a neighbouring slot's NextSlotToFill. A slot with this set is never chosen as a
        /// diagonal target.
        /// </summary>
        public bool PathToSpawner { get; set; }

        /// <summary>
        /// Recomputed every CHECK_INBOUND_PIECE_INTERVAL frames in Update. Between checks it can
        /// hold a stale value.
        /// </summary>
        public bool HasPieceInbound { get; set; }

        public bool IsBlocked { get; set; }

        public bool IsLocked { get; set; }

        /// <summary>
        /// Checked by IsPieceNext: only the piece at index 0 counts as next. Init replaces this
        /// with an empty list.
        /// </summary>
        public List<BoardBaseObject> Visitors { get; private set; }

        /// <summary>
        /// Null unless SetPortal linked this slot to a portal. Init resets it to null.
        /// </summary>
        public SlotTunnelInfo Tunnel { get; private set; }

        public Transform CachedTransform
        {
            get { return _thisTransform; }
        }

        #endregion

        #region private member variables
        [SerializeField]
        protected string _contentID;

        /// <summary>
        /// Frames between inbound checks. At 10, each slot recomputes HasPieceInbound about six
        /// times a second at 60 fps.
        /// </summary>
        private const int CHECK_INBOUND_PIECE_INTERVAL = 10;

        private SpriteRenderer _renderer;

        // board this piece belongs to
        private Board _board;

        /// <summary>
        /// The board the slot stands on (SlotBGSprites looks at its neighbours there).
        /// </summary>
        public Board Board { get { return _board; } }

        // cached transform of this board object
        private Transform _thisTransform;

        /// <summary>
        /// A negative value means the first-check frame has not been scheduled yet.
        /// </summary>
        private int _lastInboundCheckFrame = -1;

        #endregion

        #region MonoBehaviour callbacks

        /// <summary>
        /// Element callback on creation
        /// </summary>
        private void Awake()
        {
            // move serialized variables to data members
            Setup();
        }

        #endregion

        /// <summary>
        /// Move serialized inspector data to class data members
        /// </summary>
        private void Setup()
        {
            if (_thisTransform == null)
            {
                _thisTransform = GetComponent<Transform>();
            }

            if (_renderer == null)
            {
                _renderer = GetComponent<SpriteRenderer>();
            }

            // An empty id makes UpdateSprite fall back to _contentID.
            UpdateSprite(_contentID);
        }

        #region Update sprites

        /// <summary>
        /// Update/Refresh the slot sprite 
        /// </summary>
        protected void UpdateSprite(string contentId)
        {
            if (_renderer != null)
            {
                if (string.IsNullOrEmpty(contentId))
                {
                    // An empty or null argument falls back to the serialized id.
                    contentId = _contentID;
                }

                if (ContentManager.Instance != null)
                {
                    _renderer.sprite = ContentManager.Instance.GetSprite(contentId);
                }
            }
        }

        #endregion

        /// <summary>
        /// Initialize the slot
        /// </summary>
        /// <param name="board">the board this piece belongs to</param>
        /// <param name="info">info data of this slot</param>
        public virtual void Init(Board board, SlotInfo info)
        {
            PathToSpawner = false;
            HasPieceInbound = false;
            IsBlocked = false;
            IsLocked = false;
            _board = board;

            // Takes a copy, so later edits to the caller's info do not reach this slot.
            Info = new SlotInfo(info);

            Visitors = new List<BoardBaseObject>();

            Tunnel = null;

            // Registers at Info.Row/Info.Column. Info must be set before this call.
            AddToBoard();
        }

        /// <summary>
        /// Add this slot to board slot array
        /// </summary>
        private void AddToBoard()
        {
            if (_board != null)
            {
                _board.SetSlot(Info.Row, Info.Column, this);
            }
        }

        /// <summary>
        /// Element callback when destroyed
        /// </summary>
        private void OnDestroy()
        {
            _board = null;
            Info = null;
        }

        /// <summary>
        /// Element callback on every frame
        /// </summary>
        private void Update()
        {
            // Slots on a temporary board never run inbound checks.
            if(_board.IsTemporary)
            {
                return;
            }

            if (_lastInboundCheckFrame < 0)
            {
                // Offsetting by column staggers the first checks. For example, at frame 100 column
                // 0 first checks at frame 110 and column 3 at frame 113. This spreads the work
                // across frames.
                _lastInboundCheckFrame = Time.frameCount + Info.Column;
            }

            bool doCheck = false;
            if (Time.frameCount >= _lastInboundCheckFrame + CHECK_INBOUND_PIECE_INTERVAL)
            {
                doCheck = true;
            }
            if (doCheck)
            {
                _lastInboundCheckFrame = Time.frameCount;
                CheckInboundPiece();
            }
        }

        /// <summary>
        /// check if there's piece inbound to this slot
        /// </summary>
        private void CheckInboundPiece()
        {
            // An outlet inherits the inbound state of its inlet slot unless that slot is blocked.
            // If so, the neighbour checks decide instead.
            if (Tunnel != null && Tunnel.IsOutlet)
            {
                Slot tunneledSlot = _board.GetSlot(Tunnel.TunneledRow, Tunnel.TunneledColumn);
                if (tunneledSlot != null && !tunneledSlot.IsBlocked && tunneledSlot.HasPieceInbound)
                {
                    HasPieceInbound = true;
                    return;
                }
            }

            // Each side is tested against the gravity that would carry a piece from that side into
            // this slot. For example, a piece on the left moves here only under rightward gravity.
            if (_board.CheckInboundPieceOnSide(this, Side.Left, Gravity.Right))
            {
                HasPieceInbound = true;
            }

            else if (_board.CheckInboundPieceOnSide(this, Side.Right, Gravity.Left))
            {
                HasPieceInbound = true;
            }

            else if (_board.CheckInboundPieceOnSide(this, Side.Top, Gravity.Down))
            {
                HasPieceInbound = true;
            }

            else if (_board.CheckInboundPieceOnSide(this, Side.Bottom, Gravity.Up))
            {
                HasPieceInbound = true;
            }

            else
            {
                HasPieceInbound = false;
            }
        }

        /// <summary>
        /// Called by Slot to resolve gravity or fill in newly generated piece. 
        /// Return TRUE if this slot shouldn't be processed anymore, otherwise return FALSE.
        /// </summary>
        /// <returns>Return TRUE if <code>this</code> shouldn't be process anymore, otherwise FALSE</returns>
        public bool GravityOrFill()
        {
            // A locked slot stops processing here and moves nothing.
            if (IsLocked)
            {
                return true;
            }

            BoardBaseObject pieceAtThis = _board.GetPiece(this);
            // With an empty slot or an immovable piece, the caller may keep processing.
            if (!pieceAtThis || !pieceAtThis.Info.IsMovable)
            {
                return false;
            }

            Slot nextSlotToFill = this;

            Slot otherSlot1 = null;
            Slot otherSlot2 = null;

            switch (Info.GravityDirection)
            {
                case Gravity.Down:
                    // Invisible slots are skipped, so a piece falls through them to the next
                    // visible slot in the gravity direction.
                    do
                    {
                        nextSlotToFill = _board.GetSlot(nextSlotToFill, Side.Bottom);
                    }
                    while (nextSlotToFill != null && nextSlotToFill.Info.Invisible);
                    // The two diagonal fallbacks, tried in this order by NextSlotToFill. Each
                    // gravity direction uses its own pair.
                    otherSlot1 = _board.GetSlot(this, Side.BottomLeft);
                    otherSlot2 = _board.GetSlot(this, Side.BottomRight);
                    break;
                case Gravity.Up:
                    do
                    {
                        nextSlotToFill = _board.GetSlot(nextSlotToFill, Side.Top);
                    }
                    while (nextSlotToFill != null && nextSlotToFill.Info.Invisible);
                    otherSlot1 = _board.GetSlot(this, Side.TopRight);
                    otherSlot2 = _board.GetSlot(this, Side.TopLeft);
                    break;
                case Gravity.Left:
                    do
                    {
                        nextSlotToFill = _board.GetSlot(nextSlotToFill, Side.Left);
                    }
                    while (nextSlotToFill != null && nextSlotToFill.Info.Invisible);
                    otherSlot1 = _board.GetSlot(this, Side.TopLeft);
                    otherSlot2 = _board.GetSlot(this, Side.BottomLeft);
                    break;
                case Gravity.Right:
                    do
                    {
                        nextSlotToFill = _board.GetSlot(nextSlotToFill, Side.Right);
                    }
                    while (nextSlotToFill != null && nextSlotToFill.Info.Invisible);
                    otherSlot1 = _board.GetSlot(this, Side.BottomRight);
                    otherSlot2 = _board.GetSlot(this, Side.TopRight);
                    break;
            }

            //if current piece is in the inlet part of a tunnel, move it to the outlet slot
            if (Tunnel != null && !Tunnel.IsOutlet)
            {
                // A tunnel inlet overrides the straight-line target with its outlet slot.
                nextSlotToFill = _board.GetSlot(Tunnel.TunneledRow, Tunnel.TunneledColumn);
            }

            // we found slot to fill
            if (nextSlotToFill == null || _board.GetPiece(nextSlotToFill) != null || nextSlotToFill.IsBlocked)
            {
                // The straight target is missing, occupied or blocked, so the piece tries a
                // diagonal slide instead.
                nextSlotToFill = NextSlotToFill(otherSlot1, otherSlot2);
            }

            if (nextSlotToFill != null)
            {
                // also make sure the slot is not locked
                if (!nextSlotToFill.IsLocked)
                {
                    _board.MovePieceTo(pieceAtThis, nextSlotToFill);
                    pieceAtThis.AddWaypoint(nextSlotToFill);
                }

                // Returns true even when the target is locked and nothing moved. That tells the
                // caller to stop processing this slot.
                return true;
            }

            return false;
        }

        /// <summary>
        /// Find next slot to fill, first check <paramref>left</paramref>, then <paramref>right</paramref>
        /// </summary>
        /// <param name="left">this is either one of [top-left, bottom-left, top-right, bottom-right], depending on the gravity of the board</param>
        /// <param name="right">this is either one of [top-left, bottom-left, top-right, bottom-right], depending on the gravity of the board</param>
        /// <returns>If found return next available slot to fill, otherwise <code>null</code></returns>
        private Slot NextSlotToFill(Slot left, Slot right)
        {
            // A diagonal is usable only if it is visible and not on a spawner path. It also needs
            // no inbound piece, no current piece and no block. Then it cannot steal the fill from
            // a straight drop.
            bool leftCheckFailed = left == null || left.Info.Invisible || left.PathToSpawner || left.HasPieceInbound || _board.GetPiece(left) != null || left.IsBlocked;
            if (leftCheckFailed)
            {
                bool rightCheckFailed = right == null || right.Info.Invisible || right.PathToSpawner || right.HasPieceInbound || _board.GetPiece(right) != null || right.IsBlocked;
                return !rightCheckFailed ? right : null;
            }

            return left;
        }

        /// <summary>
        /// Check if piece is the next visitor of this slot
        /// </summary>
        /// <param name="piece">the piece that is checked</param>
        /// <returns>TRUE if the piece is next, otherwise FALSE</returns>
        public bool IsPieceNext(BoardBaseObject piece)
        {
            if (Visitors == null || Visitors.Count == 0 || Visitors[0] != piece)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// lock this slot for a duration of time, 
        /// when lockDuration is equal to 0, then it keeps locking. 
        /// However, when lockDuration is not 0 then it locks for lockDuration seconds,
        /// if previously the slot has been locked manually by setting IsLocked = true; then it will ulock the slot 
        /// for lockDuration seconds.
        /// </summary>
        /// <param name="lockDuration">Lock duration for this slot</param>
        public void LockSlot(float lockDuration)
        {
            if (IsLocked)
            {
                // Stops any pending unlock coroutine before a new lock or a lock of 0.
                StopAllCoroutines();
            }

            // With a duration of 0, no new lock starts. An earlier lock stays set and its pending
            // timer has already been stopped.
            if (lockDuration != 0)
            {
                IsLocked = true;
                StartCoroutine(UnlockAfterDelay(lockDuration));
            }
        }

        /// <summary>
        /// unlock this slot after a delay time
        /// </summary>
        /// <param name="waitInSecond">input delay</param>
        /// <returns>continue</returns>
        private System.Collections.IEnumerator UnlockAfterDelay(float waitInSecond)
        {
            yield return new WaitForSeconds(waitInSecond);
            IsLocked = false;
        }

        #region Portal
        /// <summary>
        /// Create a link between portal and this slot
        /// </summary>
        /// <param name="pi">info data of the portal</param>
        /// <param name="portal">the actual portal to link with slot</param>
        public void SetPortal(PortalInfo pi, Portal portal)
        {
            bool isOutlet = false;
            int tunneledRow = 0;
            int tunneledColumn = 0;
            // The slot must match either the outlet or the inlet cell. The tunnel stores the
            // opposite end.
            if (Info.Row == pi.OutletRow && Info.Column == pi.OutletColumn)
            {
                isOutlet = true;
                tunneledRow = pi.InletRow;
                tunneledColumn = pi.InletColumn;
            }
            else if (Info.Row == pi.InletRow && Info.Column == pi.InletColumn)
            {
                isOutlet = false;
                tunneledRow = pi.OutletRow;
                tunneledColumn = pi.OutletColumn;
            }
            else
            {
                DebugLog.LogError("Wrong portal defined for slot: " + Info.Row + " - " + Info.Column);
                // The slot matches neither end, so Tunnel keeps its previous value.
                return;
            }

            Tunnel = new SlotTunnelInfo(isOutlet, tunneledRow, tunneledColumn, portal);
        }
        #endregion

        /// <summary>
        /// check the slot containing a point or not
        /// </summary>
        public bool ContainsPoint(Vector3 point)
        {
            // Without a SpriteRenderer the slot cannot be hit-tested.
            if (_renderer == null)
            {
                return false;
            }

            return this._renderer.bounds.Contains(point);
        }

    }
}
