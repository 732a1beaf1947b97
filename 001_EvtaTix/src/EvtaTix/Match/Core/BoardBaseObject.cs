/*
 * Serves as the common base for match-board pieces, handling their cached components, falling
 * movement, destruction and event reporting. Init resets all per-life state, stores a copy of the
 * piece info and registers the piece in its board cell. AddWaypoint queues slots that Update walks
 * through frame by frame, but only while the last board state change was to Matching or Init.
 * Matched hands the piece to the board for destruction after a visual delay and clears its effects
 * after that same delay, while Cage and Free switch movability and the slot's blocked state. The
 * base versions raise score and collection events at most once per Init, and pieces compare equal
 * by board cell.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using EvtaTix.Utilities;
using UnityEngine;

namespace EvtaTix.Match.Core
{
    /// <summary>
    /// The class is also its own equality comparer, so any instance can compare two pieces by cell
    /// through Equals and GetHashCode.
    /// </summary>
    public abstract class BoardBaseObject : MonoBehaviour, IEqualityComparer<BoardBaseObject>
    {
        /// <summary>
        /// Key used to look up sprites in ContentManager and to find level targets in IsObjective.
        /// </summary>
        [SerializeField] protected string _contentID = null;

        protected SpriteRenderer _renderer = null;
        /// <summary>
        /// Set by Init and rewritten on every board state change; while false, Update does nothing,
        /// so pieces freeze outside the Matching and Init states.
        /// </summary>
        protected bool _updateActive = false;
        protected Animator _animator = null;
        protected Animation _animation = null;
        protected Transform _thisTransform = null;

        /// <summary>
        /// Guards for RaiseMatchEvent and RaiseCollectionEvent; Init clears both.
        /// </summary>
        private bool _hasRaisedScore = false;
        private bool _hasRaisedCollection = false;
        /// <summary>
        /// Current fall speed; it grows each moving frame up to the limit and drops back to the
        /// initial value whenever the piece stops.
        /// </summary>
        private float _velocity = 0;
        /// <summary>
        /// Movability at Init time, which Free restores after Cage forced it off.
        /// </summary>
        private bool _originalMovable = default(bool);
        /// <summary>
        /// Clip name returned by VFXManager.Landing, kept so the clip can be stopped once the piece
        /// moves again; a non-null value also means the landing for this wait has already been
        /// started.
        /// </summary>
        private string _landingAnimation = null;
        /// <summary>
        /// While true, MoveAlongWaypoints does nothing; the teleport completion callback clears it.
        /// </summary>
        private bool _isTeleporting = false;
        /// <summary>
        /// Slots still to visit, in order; each is also listed in that slot's Visitors, which the
        /// slot uses to decide whose turn it is.
        /// </summary>
        private Queue<Slot> _wayPoints;
        /// <summary>
        /// Particles attached through AddFx, which ClearEffects returns to their pool.
        /// </summary>
        private List<PooledParticleItem> _fxParticles = null;
        /// <summary>
        /// Sorting layer read in Setup and restored when UpdateSpriteSortingLayer gets no layer.
        /// </summary>
        private string _storedSpriteLayer;

        // ----------------------------------------------------------------------------------------
        // Properties
        // ----------------------------------------------------------------------------------------
        #region PROPERTIES

        public string ContentID { get { return _contentID; } }
        public Transform CachedTransform { get { return _thisTransform; } }
        public virtual bool IsDestroyed { get; set; }
        public virtual bool IsCaged { get; set; }
        public virtual BoardPieceInfo Info { get; set; }
        public virtual bool IsMoving { get; set; }
        public virtual bool IsActivated { get; set; }
        protected virtual Board GameBoard { get; set; }
        public virtual Action<float> PlaySoundAction { get; set; }


        #endregion



        // ----------------------------------------------------------------------------------------
        // Methods
        // ----------------------------------------------------------------------------------------
        #region UNITY METHODS


        protected virtual void Awake()
        {
            // Components are cached first because LoadAnimations needs _animation.
            Setup();
            LoadAnimations();

            // The listener is removed only in OnDestroy, so a disabled piece still receives board
            // state changes.
            Events.Instance.AddListener<BoardStateEvent>( OnBoardStateEvent );
        }

        // ----------------------------------------------------------------------------------------
        protected virtual void OnEnable()
        {
            // Refreshes the sprite from the content ID every time the object is enabled; this is
            // skipped when the ID is empty or no ContentManager exists, but the renderer is shown
            // either way.
            if (!string.IsNullOrEmpty( _contentID ) && ContentManager.Instance != null)
            {
                UpdateSprite( ContentManager.Instance.GetSprite( _contentID ) );
            }
            ShowSprite( true );
        }

        private void Setup()
        {
            // Each lookup runs only while its field is still null, so calling Setup again keeps
            // existing references.
            if (_thisTransform == null)
            {
                _thisTransform = GetComponent<Transform>();
            }

            if (_renderer == null)
            {
                _renderer = GetComponent<SpriteRenderer>();
            }

            if (_animation == null)
            {
                _animation = GetComponent<Animation>();
            }

            if (_animator == null)
            {
                _animator = GetComponent<Animator>();
            }

            if (_fxParticles == null)
            {
                _fxParticles = new List<PooledParticleItem>();
            }

            if (_renderer != null)
            {
                _storedSpriteLayer = _renderer.sortingLayerName;
            }
        }

        // ----------------------------------------------------------------------------------------
        public void ShowSprite( bool show )
        {
            if (_renderer != null)
            {
                _renderer.enabled = show;
            }
        }

        // ----------------------------------------------------------------------------------------
        public void UpdateSprite( Sprite sprite )
        {
            if (_renderer != null)
            {
                _renderer.sprite = sprite;
            }
        }

        // ----------------------------------------------------------------------------------------
        public void UpdateSpriteSortingLayer( string layer = null )
        {
            if (_renderer != null)
            {
                // A null or empty layer restores the layer captured in Setup.
                if (string.IsNullOrEmpty( layer ))
                {
                    _renderer.sortingLayerName = _storedSpriteLayer;
                }
                else
                {
                    _renderer.sortingLayerName = layer;
                }
            }
        }

        // ----------------------------------------------------------------------------------------
        public bool HasAnimation()
        {
            return _animation != null;
        }

        // ----------------------------------------------------------------------------------------
        public float GetClipLength( string clip )
        {
            float length = 0;
            // Returns 0 when there is no Animation component, the name is empty, or no clip has
            // that name.
            if (_animation != null && !string.IsNullOrEmpty( clip ) && _animation.GetClip( clip ) != null)
            {
                length = _animation.GetClip( clip ).length;
            }

            return length;
        }

        // ----------------------------------------------------------------------------------------
        public float AnimationPlay( string anim )
        {
            float animationLength = 0;
            // Plays only a clip that exists and returns its length so callers can wait on it;
            // otherwise nothing plays and the method returns 0.
            if (_animation != null && !string.IsNullOrEmpty( anim ) && _animation.GetClip( anim ) != null)
            {
                _animation.Play( anim );
                animationLength = GetClipLength( anim );
            }

            return animationLength;
        }

        // ----------------------------------------------------------------------------------------
        public void AnimationStop()
        {
            if (_animation.isPlaying)
            {
                _animation.Stop();
            }
        }

        // ----------------------------------------------------------------------------------------
        public void AnimationReset( string clip )
        {
            // Does nothing unless some clip is currently playing.
            if (!string.IsNullOrEmpty( clip ) && _animation != null && AnimationIsPlaying())
            {
                // Rewinds the clip and samples once so the object shows its first frame, then
                // stops it, leaving the pose at time 0 rather than wherever it was interrupted.
                _animation[clip].time = 0;
                _animation.Sample();
                _animation.Stop( clip );
            }
        }

        // ----------------------------------------------------------------------------------------
        public bool AnimationIsPlaying()
        {
            if (_animation != null)
            {
                return _animation.isPlaying;
            }

            return false;
        }

        // ----------------------------------------------------------------------------------------
        public void AnimatorTrigger( string trigger )
        {
            // Without an Animator, the trigger is ignored.
            if (_animator != null)
            {
                _animator.SetTrigger( trigger );
            }
        }

        // ----------------------------------------------------------------------------------------
        protected virtual void LoadAnimations()
        {
            if (_animation != null)
            {
                // Every clip from VFXManager is added to this object's Animation under its own
                // name, so AnimationPlay can use any of them by name; null entries are logged and
                // skipped.
                List<AnimationClip> animationClips = SingletonGameObject <VFXManager>.Instance.GetAllAnimationClips();
                foreach (var clip in animationClips)
                {
                    if (clip == null)
                    {
                        DebugLog.LogError( "Null animation clip returned by the VFXManager!" );
                        continue;
                    }

                    _animation.AddClip( clip, clip.name );
                }
            }
        }

        // ----------------------------------------------------------------------------------------
        public void AddFx( PooledParticleItem item )
        {
            // Registered particles are released in ClearEffects, which Matched schedules after its
            // visual delay.
            _fxParticles.Add(item);
        }

        // ----------------------------------------------------------------------------------------
        public virtual bool IsMatched( BoardBaseObject otherObject )
        {
            // Both pieces must be matchable and have a regular colour before their colours are
            // compared; two matchable red pieces match, while two pieces sharing a non-regular
            // colour do not.
            if (Info.IsMatchable && otherObject.Info.IsMatchable &&
                BoardPieceUtilities.IsRegularColor( Info.Color ) &&
                BoardPieceUtilities.IsRegularColor( otherObject.Info.Color ) )
            {
                return Info.Color.Equals( otherObject.Info.Color );
            }
            return false;
        }

        // ----------------------------------------------------------------------------------------
        public bool IsObjective()
        {
            Dictionary<string, int> targets = null;

            // A single board checks the session's total targets and any other board type its
            // current targets; the piece is an objective when its content ID is a key there, and a
            // missing table gives false.
            if ( SingletonGameObject<BoardManager>.Instance.CurrentSession.CurrentBoardType == GameBoardType.SingleBoard )
            {
                targets = SingletonGameObject<BoardManager>.Instance.CurrentSession.TotalTargets;
            }
            else
            {
                targets = SingletonGameObject<BoardManager>.Instance.CurrentSession.CurrentTargets;
            }

            if ( targets == null )
            {
                return false;
            }

            return targets.ContainsKey(_contentID);
        }

        // ----------------------------------------------------------------------------------------
        public virtual void Init( Board board, BoardPieceInfo info, bool placeholder = false )
        {
            // Every per-life field is reset here because the same object can be initialised again,
            // and waypoints get a fresh empty queue.
            _hasRaisedCollection = false;
            _hasRaisedScore = false;

            IsDestroyed = false;
            IsCaged = false;
            _velocity = Constants.Constants.PieceInitialVelocity;
            IsMoving = false;
            _landingAnimation = null;
            _wayPoints = new Queue<Slot>();
            IsActivated = false;
            PlaySoundAction = null;
            _isTeleporting = false;
            _updateActive = true;

            GameBoard = board;
            // Stores a copy from the copy constructor, so Cage and Free change this copy and not
            // the caller's info, though PieceToCreate still refers to the same nested object.
            Info = new BoardPieceInfo( info );
            _originalMovable = Info.IsMovable;

            // Placeholders and pieces without a board are not written into a board cell.
            if (GameBoard != null && !placeholder)
            {
                GameBoard.SetPiece( Info.Row, Info.Column, this );
            }
        }

        // ----------------------------------------------------------------------------------------
        public virtual void Matched( bool isAdjacentMatch = false, float visualDelay = 0 )
        {
            // Ignored once destroyed or when there is no board, so the base destruction runs at
            // most once per Init.
            if (IsDestroyed || GameBoard == null)
            {
                return;
            }

            // Dropping pending waypoints also removes this piece from those slots' Visitors, so
            // other pieces are not kept waiting for it.
            if (Info.IsMovable)
            {
                ClearWaypoints();
            }

            if (PlaySoundAction != null)
            {
                PlaySoundAction( visualDelay );
            }

            // Effects are cleared after the same delay that is passed to DestroyPiece.
            StartCoroutine( ClearEffectsAfterDelay( visualDelay ) );
            GameBoard.DestroyPiece( this, visualDelay );
            // Set after the board call; any later Matched call returns at the first check.
            IsDestroyed = true;
        }

        // ----------------------------------------------------------------------------------------
        public virtual void Matched( BoardPieceColor color )
        {

        }

        // ----------------------------------------------------------------------------------------
        public virtual bool OnPostTurn()
        {
            // Default for pieces with no end-of-turn behaviour.
            return false;
        }

        // ----------------------------------------------------------------------------------------
        private IEnumerator ClearEffectsAfterDelay( float delay )
        {
            yield return new WaitForSeconds( delay );
            ClearEffects();
        }

        // ----------------------------------------------------------------------------------------
        protected void ClearEffects()
        {
            if (_fxParticles != null)
            {
                // Each particle goes back to its pool at once, and the list is emptied so a reused
                // piece starts with none.
                for (int i = 0; i < _fxParticles.Count; i++)
                {
                    _fxParticles[i].ReturnToPool(0);
                }

                _fxParticles.Clear();
            }

            if (_animation != null && _animation.isPlaying)
            {
                _animation.Stop();
            }
        }

        // ----------------------------------------------------------------------------------------
        public virtual void RaiseMatchEvent( bool raiseEvent = true )
        {
            // The first call wins; calling with raiseEvent false marks the score as raised without
            // sending anything, which silences every later call until Init.
            if (!_hasRaisedScore)
            {
                _hasRaisedScore = true;
                if (raiseEvent)
                {
                    Events.Instance.Raise( new MatchEvent() { EventType = MatchEvent.Type.Destroy, Multipler = 1 } );
                }
            }
        }

        // ----------------------------------------------------------------------------------------
        public virtual void RaiseCollectionEvent( float delay = 0)
        {
            // Raised once per Init, with no sprite key and a default rotation.
            if (!_hasRaisedCollection)
            {
                _hasRaisedCollection = true;
                Events.Instance.Raise<CollectEvent>( new CollectEvent( _contentID, transform.position, Info.Type, delay,
                    null, Info.Color, default(Quaternion) ) );
            }
        }

        // ----------------------------------------------------------------------------------------
        public virtual void Cage()
        {
            // Caging an already caged piece changes nothing.
            if (IsCaged)
            {
                return;
            }

            // Caging makes the piece immovable, which makes Update stop it and reset its fall
            // speed, and blocks its slot on the board.
            Info.IsMovable = false;
            IsCaged = true;
            GameBoard.BlockSlot( Info.Row, Info.Column );
        }

        // ----------------------------------------------------------------------------------------
        public virtual void Free( float visualDelay = 0 )
        {
            if (!IsCaged)
            {
                return;
            }

            // Deactivation waits for the visual delay, but movability and the cage flag are
            // restored at once.
            StartCoroutine( Deactivate(visualDelay));
            Info.IsMovable = _originalMovable;
            IsCaged = false;
            // Only a piece that was movable at Init gets its slot unblocked; otherwise the slot is
            // left as it is.
            if (_originalMovable)
            {
                GameBoard.UnblockSlot( Info.Row, Info.Column );
            }
        }

        // ----------------------------------------------------------------------------------------
        protected virtual IEnumerator Deactivate( float delay )
        {
            // Waits only for a positive delay, so a zero delay checks activation without waiting.
            if (delay > 0)
            {
                yield return new WaitForSeconds( delay );
            }

            // A piece that is not activated needs nothing undone.
            if (!IsActivated)
            {
                yield break;
            }

            IsActivated = false;
            // Effects are cleared through the same coroutine Matched uses, with no delay.
            StartCoroutine(ClearEffectsAfterDelay(0));
        }

        // ----------------------------------------------------------------------------------------
        public virtual void MatchAbovePiece( float visualDelay = 0 )
        {
            // Passes the hit to the piece above this cell; when there is none, the piece is freed
            // immediately instead.
            AboveBoardBaseObject obj = GameBoard.GetAboveBoardPiece( Info.Row, Info.Column );
            if (obj == null)
            {
                Free(0);
                return;
            }

            obj.Matched( visualDelay );
        }

        // ----------------------------------------------------------------------------------------
        public virtual void Update()
        {
            // Frozen between board states other than Matching and Init.
            if (!_updateActive)
            {
                return;
            }

            // Immovable pieces, caged ones included, are held at rest with their speed reset.
            if (!Info.IsMovable)
            {
                ResetPieceMovement();
                return;
            }

            // IsMoving stays true while any waypoint remains, including frames spent waiting for a
            // blocked slot.
            if (_wayPoints.Count > 0)
            {
                IsMoving = true;
                MoveAlongWaypoints();
            }
            else
            {
                ResetPieceMovement();
            }
        }

        // ----------------------------------------------------------------------------------------
        private void MoveAlongWaypoints()
        {
            // After the level is won, pieces fall twice as fast, because both the acceleration and
            // the speed cap are doubled.
            float speedMultiplier = SingletonGameObject<BoardManager>.Instance.CurrentSession.IsLevelSucceed ? 2.0f : 1.0f;
            Slot targetSlot = _wayPoints.Peek();
            // The slot the piece currently sits in, or null when it has no parent.
            Slot current = (transform.parent == null) ? null : transform.parent.GetComponent<Slot>();

            // Check if the place we are planned to fall into is occupied by something
            BoardBaseObject objectAtPath = targetSlot.GetComponentInChildren<BoardBaseObject>();
            bool teleported = false;
            Side gravitySide = Side.Null;
            Side entranceSide = Side.Null;

            // While a teleport animation runs, its callback drives progress, so this frame is
            // skipped.
            if (_isTeleporting)
            {
                return;
            }

            // The piece waits when the target slot reports that another visitor goes first, or
            // when a different piece already sits in it.
            if (!targetSlot.IsPieceNext( this ) ||
                ( objectAtPath != null && objectAtPath != this ) )
            {                
                // While waiting, the landing animation starts once, and only if the current slot
                // is inside the visible area.
                if (_landingAnimation == null && current != null &&
                    GameBoard.CurrentVisibleArea.InsideVisibleArea( current.Info.Row, current.Info.Column))
                {
                    _landingAnimation = SingletonGameObject<VFXManager>.Instance
                        .Landing( gameObject, _velocity, current.Info.GravityDirection );
                }
                return;
            }
            
            Vector3 waypoint = targetSlot.transform.position;

            // Move under the new parent
            if ( transform.parent != targetSlot.transform )
            {
                // Leaving the current slot removes this piece from the head of its Visitors, but
                // only when it is the one at the head.
                if (current != null && current.IsPieceNext(this))
                {
                    current.Visitors.RemoveAt( 0 );
                }
                // Moves between tunneled slots are jumps rather than slides.
                teleported = GameBoard.IsTunneledSlots( current, targetSlot );
                if (teleported)
                {
                    // Is the tunnel we're going to get into opened?
                    if (!current.Tunnel.Portal.IsOpened)
                    {
                        // When the entrance portal is not opened, the teleport animation takes
                        // over: movement pauses until its callback dequeues the target and clears
                        // the flag, and, if this was the last waypoint and the piece is not
                        // activated, lands the piece using the target slot's gravity.
                        _isTeleporting = true;
                        gravitySide = GravityUtils.ToSide( current.Info.GravityDirection);
                        entranceSide = GravityUtils.OppositeSide( GravityUtils.ToSide( targetSlot.Info.GravityDirection ) );
                        SingletonGameObject<VFXManager>.Instance.Teleport( this, current.Tunnel.Portal,
                           targetSlot.Tunnel.Portal, targetSlot.CachedTransform, gravitySide, entranceSide, delegate
                           {
                               _wayPoints.Dequeue();
                               _isTeleporting = false;

                           if (_wayPoints.Count == 0 && !IsActivated)
                           {
                               _landingAnimation = SingletonGameObject<VFXManager>.Instance
                                   .Landing( gameObject, _velocity, targetSlot.Info.GravityDirection );
                           }
                           return;
                       }
                       );
                        return;
                    }
                }

                // From here on, the target slot is the parent even though the position may still
                // lag behind it.
                transform.parent = targetSlot.transform;
            }

            // Moving again cancels any landing clip still playing.
            if (_animation != null && _landingAnimation != null)
            {
                _animation.Stop( _landingAnimation );
                _landingAnimation = null;
            }

            // Off-screen targets and tunnel exits are reached instantly: the piece snaps to the
            // slot and dequeues it, and it lands only after a tunnel jump that ends the path.
            if ( !GameBoard.CurrentVisibleArea.InsideVisibleArea( targetSlot.Info.Row, targetSlot.Info.Column ) || teleported)
            {
                transform.position = waypoint;
                _wayPoints.Dequeue();

                if (_wayPoints.Count == 0 && teleported && !IsActivated)
                {
                    _landingAnimation = SingletonGameObject<VFXManager>.Instance.Landing(gameObject, _velocity, targetSlot.Info.GravityDirection);
                }

                return;
            }

            Vector3 direction = ( waypoint - transform.position ).normalized;

            // Speed grows by FallAcceleration per second and is capped at VelocityLimit, both
            // scaled by the multiplier.
            _velocity += Constants.Constants.FallAcceleration * Time.deltaTime * speedMultiplier;
            if (_velocity > Constants.Constants.VelocityLimit * speedMultiplier)
            {
                _velocity = Constants.Constants.VelocityLimit * speedMultiplier;
            }

            Vector3 moveSpeed = direction * _velocity;
            // If this frame's step would reach or pass the slot, the piece snaps onto it instead
            // of overshooting.
            if (Vector3.Distance( transform.position, waypoint ) <= _velocity * Time.deltaTime)
            {
                transform.position = waypoint;
                _wayPoints.Dequeue();
                // With more waypoints left, the piece keeps its speed and no landing plays.
                if (_wayPoints.Count > 0)
                {
                    return;
                }

                // The landing direction comes from the dominant axis of the last movement; a
                // direction of (0.2, -0.98) gives Down and (0.9, 0.4) gives Right.
                Gravity gravityDirection = (Mathf.Abs(direction.x) > Mathf.Abs(direction.y)) ?
                    (direction.x > 0 ? Gravity.Right : Gravity.Left) : (direction.y > 0 ? Gravity.Up : Gravity.Down);
                // Activated pieces skip the landing animation.
                if (!IsActivated)
                {
                    _landingAnimation = SingletonGameObject<VFXManager>.Instance
                        .Landing( gameObject, _velocity, gravityDirection );
                }
            }
            else
            {
                transform.position += moveSpeed * Time.deltaTime;
            }
        }

        // ----------------------------------------------------------------------------------------
        /// <summary>
        /// Resets the velocity
        /// </summary>
        private void ResetPieceMovement()
        {
            // Also marks the piece as not moving and restores its scale to one.
            _velocity = Constants.Constants.PieceInitialVelocity;
            IsMoving = false;
            transform.localScale = Vector3.one;
        }

        // ----------------------------------------------------------------------------------------
        public void AddWaypoint(Slot nextSlot)
        {
            // The slot's Visitors list is what MoveAlongWaypoints checks through IsPieceNext and
            // trims when the piece leaves a slot.
            nextSlot.Visitors.Add( this );
            _wayPoints.Enqueue( nextSlot );
        }

        // ----------------------------------------------------------------------------------------
        private void ClearWaypoints()
        {
            // Withdraws this piece from every queued slot's Visitors before emptying the queue, so
            // those slots stop waiting for it.
            foreach ( var slot in _wayPoints)
            {
                slot.Visitors.Remove(this);
            }

            _wayPoints.Clear();
        }

        // ----------------------------------------------------------------------------------------
        protected virtual void OnDisable()
        {
            // Stopping coroutines cancels any pending delayed effect clearing or deactivation.
            transform.localScale = Vector3.one;
            StopAllCoroutines();
        }

        // ----------------------------------------------------------------------------------------
        private void OnDestroy()
        {
           // Pairs with the subscription in Awake; the board and info references are then dropped.
           Events.Instance.RemoveListener<BoardStateEvent>( OnBoardStateEvent );

            GameBoard = null;
            Info = null;
        }

        // ----------------------------------------------------------------------------------------
        private void OnBoardStateEvent( BoardStateEvent ev )
        {
            // Only state changes matter: movement runs while the new state is Matching or Init and
            // freezes in any other state.
            if (ev.Event == BoardStateEvent.StateEvent.STATE_CHANGED)
            {
                _updateActive = (ev.CurrentStateType == typeof( Matching ) || ev.CurrentStateType == typeof( Init ));
            }
        }


        #endregion


        #region IEqualityComparer<BoardBaseObject> IMPLEMENTATION

        /// <summary>
        /// Two pieces are equal when they sit in the same cell, whatever their type or identity.
        /// </summary>
        public bool Equals( BoardBaseObject obj1, BoardBaseObject obj2 )
        {
            if (obj1.Info.Row == obj2.Info.Row && obj1.Info.Column == obj2.Info.Column)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// XOR of the row and column hashes; for ints these are the values themselves, so (2, 3)
        /// and (3, 2) both hash to 1 while Equals still tells them apart.
        /// </summary>
        public int GetHashCode( BoardBaseObject obj )
        {
            return obj.Info.Row.GetHashCode() ^ obj.Info.Column.GetHashCode();
        }


        #endregion
    }
}
