/*
 * Makes a board blocker that, when matched, sweeps in one direction and matches the pieces along
 * it. Init chooses that direction from the piece's film side, or at random, and rotates a coloured
 * child sprite to face it. Matched plays a glow, sends a trail, locks the slots it crosses, and
 * matches each eligible piece with a delay that grows with its distance. A caged blocker does not
 * sweep; the hit goes to the piece above it instead.
 */
using System.Collections.Generic;
using EvtaTix.Constants;
using UnityEngine;

namespace EvtaTix.Match.Core
{
    public class BinocularsBlocker : BoardBaseObject
    {
        /// <summary>
        /// Separate child sprite that carries the coloured, rotated art, while the object's own
        /// renderer keeps the plain content sprite set by the base OnEnable.
        /// </summary>
        [SerializeField] private SpriteRenderer _childRenderer = null;
        /// <summary>
        /// Direction resolved in Init; Init replaces Random with a concrete side, so Random is
        /// never stored here.
        /// </summary>
        private Side _direction;

        // ----------------------------------------------------------------------------------------
        // Methods
        // ----------------------------------------------------------------------------------------
        #region UNITY METHODS

        public override void Init(Board board, BoardPieceInfo info, bool placeholder = false)
        {
            base.Init(board, info, placeholder);

            // The sprite key is the content ID, an underscore, then the colour name in upper case;
            // RaiseCollectionEvent builds the same key, so the collected icon uses this sprite.
            var contentString = _contentID + "_" + Info.Color.ToString().ToUpper();
            _childRenderer.sprite = ContentManager.Instance.GetSprite(contentString);
            _direction = Info.FilmSide;
            if (_direction == Side.Random)
            {
                // Random becomes a concrete side by offsetting from TopLeft with a value from
                // Range(0, 8, true), which relies on the declaration order of the Side enum.
                _direction = Side.TopLeft + SingletonGameObject <RandomNumberManager>.Instance.Range(0, 8, true);
            }
            // Rotates the child about Z so its art points along the direction; sides not listed
            // here, and Null, keep the current rotation, which OnDisable resets to identity.
            switch (_direction)
            {
                case Side.TopLeft:
                    _childRenderer.transform.localRotation = Quaternion.Euler(0, 0, -135f);
                    break;
                case Side.Top:
                    _childRenderer.transform.localRotation = Quaternion.Euler(0, 0, 180f);
                    break;
                case Side.TopRight:
                    _childRenderer.transform.localRotation = Quaternion.Euler(0, 0, 135f);
                    break;
                case Side.Right:
                    _childRenderer.transform.localRotation = Quaternion.Euler(0, 0, 90f);
                    break;
                case Side.BottomRight:
                    _childRenderer.transform.localRotation = Quaternion.Euler(0, 0, 45f);
                    break;
                case Side.Left:
                    _childRenderer.transform.localRotation = Quaternion.Euler(0, 0, -90f);
                    break;
                case Side.BottomLeft:
                    _childRenderer.transform.localRotation = Quaternion.Euler(0, 0, -45f);
                    break;
                case Side.Null:
                default:
                    break;
            }
        }

        // ----------------------------------------------------------------------------------------
        public override void Matched(bool isAjacentMatch = false, float visualDelay = 0)
        {
            // Matches after the blocker has been destroyed are ignored.
            if (IsDestroyed)
            {
                return;
            }

            // A caged blocker does not fire; the hit passes to the piece above its cell, or frees
            // the blocker when there is none.
            if (IsCaged)
            {
                MatchAbovePiece(visualDelay);
                return;
            }

            // The sweep starts at the given delay, but the blocker itself is destroyed
            // BinocularsEffectDuration later, at the moment MatchedEffect launches its trail.
            MatchedEffect(visualDelay);
            visualDelay += Constants.Constants.BinocularsEffectDuration;
            base.Matched(false, visualDelay);

            Events.Instance.Raise(new MatchEvent() { EventType = MatchEvent.Type.RegularBlocker, Multipler = 1 });
            // Uses the extended delay so the collection happens together with the destruction.
            RaiseCollectionEvent(visualDelay);
        }

        // ----------------------------------------------------------------------------------------
        public override void RaiseCollectionEvent(float delay = 0)
        {
            // Unlike the base version, this override keeps no raised-once flag, so each call
            // raises a CollectEvent; it adds the coloured sprite key and the child's rotation so
            // the collected icon looks like the piece on the board.
            Events.Instance.Raise<CollectEvent>( new CollectEvent(
                _contentID, CachedTransform.position, Info.Type, delay, _contentID + "_" + Info.Color.ToString().ToUpper(),
                Info.Color, _childRenderer.transform.localRotation ) );
        }

        // ----------------------------------------------------------------------------------------
        protected void MatchedEffect(float delay)
        {
            List<BoardBaseObject> destroyPieces = new List<BoardBaseObject>();
            List<Slot> destroySlots = new List<Slot>();
            VFXManager vfxManager = SingletonGameObject <VFXManager>.Instance;
            // Time for the trail to cross the visible board height at twice BonusTrailMoveSpeed;
            // for example, 9 rows at speed 5 gives 9 / 10 = 0.9 s, and crossed slots stay locked
            // that long past the trail's start.
            float timeToPass = Constants.Constants.VisibleBoardRowCount
                / (2.0f * Constants.Constants.BonusTrailMoveSpeed);

            SingletonGameObject <VFXManager>.Instance.InitBinocularGlow( CachedTransform.position, Info.Color,
                _childRenderer.transform.localRotation, delay );
            delay += Constants.Constants.BinocularsEffectDuration;

            // Fills both lists with the pieces and slots lying from this cell along _direction.
            GameBoard.GetPiecesInDirection( Info.Row, Info.Column, _direction, destroyPieces, destroySlots );
            vfxManager.InitTrailWithDirection( CachedTransform.position, Info.Color, _direction, delay );
            foreach (var slot in destroySlots)
            {
                // Each crossed slot is locked until the trail has had time to pass it.
                slot.LockSlot( timeToPass + delay );
            }

            foreach (var item in destroyPieces)
            {
                // Skips the blocker itself, pieces already destroyed, and types that bonuses do
                // not affect.
                if ((item == this) || item.IsDestroyed
                    || !BoardPieceUtilities.ShouldAffectByBonus( item.Info.Type ) )
                {
                    continue;
                }

                float distance = ( item.transform.position - CachedTransform.position ).magnitude;
                // Each piece is matched when the trail reaches it; with a trail speed of 5, a
                // piece 3 units away is hit 3 / 10 = 0.3 s after the trail starts.
                float timeToReachThere = distance / ( 2.0f * Constants.Constants.BonusTrailMoveSpeed );

                item.Matched( false, timeToReachThere + delay );
            }
        }

        // ----------------------------------------------------------------------------------------
        protected override void OnDisable()
        {
            base.OnDisable();
            // Clears the direction rotation so a reused instance starts unrotated.
            _childRenderer.transform.localRotation = Quaternion.identity;
        }


        #endregion
    }
}
