using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;

namespace EvtaTix.Match.Core
{
    /// <summary>
    /// This Class handles all the needs for Spreader placeholder behind pieces
    /// </summary>
    public class SpreaderBlocker : BoardBaseObject
    {
        #region VARIABLES

        #region Serialized
        /// <summary>
        /// The Borders LookUp table
        /// </summary>
        [SerializeField]
        private BorderData[] _borders;
        /// <summary>
        /// The Corners LookUp table
        /// </summary>
        [SerializeField]
        private CornerData[] _corners;
        /// <summary>
        /// The animation controller for a SpreaderBlockers
        /// </summary>
        [SerializeField]
        private AnimationCollectionController _animController;
        #endregion Serialized

        #region Private

        /// <summary>
        /// Seconds added to the match delay so the disappear animation plays before collection and
        /// removal.
        /// </summary>
        private const float ANIM_TIME = 0.2f;

        /// <summary>
        /// Reset on each enable so a pooled piece skips the disappear animation on its first border
        /// update.
        /// </summary>
        private bool _firstInit = true;


        #endregion Private
        #endregion VARIABLES

        #region FUNCTIONS
        #region Public FUNCTIONS
        /// <summary>
        /// Returns the neede border by side param
        /// </summary>
        /// <param name="pos">The type of border need</param>
        public GameObject FindBorderObject(BorderPositions pos)
        {
            // Array.Find returns null when no entry matches, so every BorderPositions value must
            // be in _borders or this throws.
            BorderData found = Array.Find(_borders, x => x.Position == pos);

            return found.BorderGO;
        }

        /// <summary>
        /// Returns the needed intern corner by side param
        /// </summary>
        /// <param name="pos">The type of intern corner it needs to find</param>
        public GameObject FindInternCornerObject(CornerPositions pos)
        {
            // Every CornerPositions value needs a _corners entry, or the null result throws on
            // access.
            CornerData found = Array.Find(_corners, x => x.Position == pos);

            return found.InternCorner;
        }

        /// <summary>
        /// Returns the needed exctern corner by side param
        /// </summary>
        /// <param name="pos">the type of exctern corner it needs to find</param>
        public GameObject FindExternCornerObject(CornerPositions pos)
        {
            CornerData found = Array.Find(_corners, x => x.Position == pos);

            return found.ExternCorner;
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            _firstInit = true;
        }

        /// <summary>
        /// Override the Init method to force the spreaders border to show up on initialization
        /// </summary>
        public override void Init(Board board, BoardPieceInfo info, bool placeholder = false)
        {
            // The base init runs first so GameBoard and Info are set before neighbours are read.
            base.Init(board, info, placeholder);

            // Zero delay still waits one frame, letting neighbouring pieces placed in the same
            // pass be found.
            StartCoroutine(HandleSpreaderBorders(true, 0.0f));
        }

        /// <summary>
        /// This Method handle the anim con controller to trigger the disapearing anim
        /// </summary>
        public override void Matched(bool isAjacentMatch = false, float visualDelay = 0, int scoreToShow = 0)
        {
            int animController = _animController.GetCurrentClipLength();

            // includeThis is false because this piece is going away; only the surrounding
            // spreaders redraw their edges.
            StartCoroutine(HandleSpreaderBorders(false, visualDelay));

            RaiseCollectionEvent(visualDelay + ANIM_TIME);

            base.Matched(isAjacentMatch, visualDelay + ANIM_TIME, scoreToShow);
        }

        /// <summary>
        /// Wait corotine of a delay before a certain action
        /// </summary>
        IEnumerator WaitForVisualsCoroutine(float visualDelay, Action onComplete)
        {
            yield return new WaitForSeconds(visualDelay);

            onComplete();
        }

        /// <summary>
        /// Handle the toggeling between the borders of the Spreader
        /// </summary>
        public IEnumerator HandleSpreaderBorders(bool includeThis, float delay)
        {
            yield return new WaitForSeconds(delay);

            if (_firstInit)
            {
                _firstInit = false;
            }
            else
            {
                // Plays the animation clip for fading 
                _animController.Crossfade("Dissappear", 0f);
            }

            // Neighbours are read after the delay, so the result reflects the board at that time,
            // not when Matched was called.
            Dictionary<Side, bool> neighbors = GetNeighbors(this);

            // Determine if it's gonna activates its borders
            if (includeThis)
            {
                SetBorders(neighbors);
            }

            // Determines if it's gonna activates the neighbor borders 
            foreach (Side side in neighbors.Keys)
            {
                // Only spreader neighbours are refreshed; their own borders change because this
                // piece's state did.
                if (neighbors[side])
                {
                    BoardBaseObject p = GameBoard.GetPiece(this, side);

                    SpreaderBlocker sp = p as SpreaderBlocker;

                    if (sp != null)
                    {
                        // Gets all the eighbours of the neighbour Spreader type
                        Dictionary<Side, bool> additionalNeighbors = GetNeighbors(p);

                        // Sets the neighbour's borders from its own neighbours
                        sp.SetBorders(additionalNeighbors);
                    }
                }
            }
        }

        /// <summary>
        /// Set the borders of the Spreder
        /// </summary>
        /// <param name="neighbors">The dictionary of the neighbors</param>
        public void SetBorders(Dictionary<Side, bool> neighbors)
        {
            // An edge shows only where the neighbour on that side is not a spreader, so joined
            // spreaders draw one outline.
            FindBorderObject(BorderPositions.Top).SetActive(!neighbors[Side.Top]);

            FindBorderObject(BorderPositions.Bottom).SetActive(!neighbors[Side.Bottom]);

            FindBorderObject(BorderPositions.Left).SetActive(!neighbors[Side.Left]);

            FindBorderObject(BorderPositions.Right).SetActive(!neighbors[Side.Right]);

            // An inner corner appears where both adjacent edges are open, capping the outline.
            FindInternCornerObject(CornerPositions.TopLeft).SetActive(!neighbors[Side.Top] && !neighbors[Side.Left]);

            FindInternCornerObject(CornerPositions.TopRight).SetActive(!neighbors[Side.Top] && !neighbors[Side.Right]);

            FindInternCornerObject(CornerPositions.BottomLeft).SetActive(!neighbors[Side.Bottom] && !neighbors[Side.Left]);

            FindInternCornerObject(CornerPositions.BottomRight).SetActive(!neighbors[Side.Bottom] && !neighbors[Side.Right]);

            // An outer corner fills the notch when both sides are spreaders but the diagonal is
            // not.
            FindExternCornerObject(CornerPositions.TopLeft).SetActive(!neighbors[Side.TopLeft] && neighbors[Side.Top] && neighbors[Side.Left]);
            
            FindExternCornerObject(CornerPositions.TopRight).SetActive(!neighbors[Side.TopRight] && neighbors[Side.Top] && neighbors[Side.Right]);
            
            FindExternCornerObject(CornerPositions.BottomLeft).SetActive(!neighbors[Side.BottomLeft] && neighbors[Side.Bottom] && neighbors[Side.Left]);
            
            FindExternCornerObject(CornerPositions.BottomRight).SetActive(!neighbors[Side.BottomRight] && neighbors[Side.Bottom] && neighbors[Side.Right]);
        }
        #endregion Public FUNCTIONS

        #region Private Functions
        /// <summary>
        /// Returns all the neighbours of the piece and checks if they are spreaders
        /// </summary>
        /// <param name="piece">the piece from where to get the neighbours from</param>
        private Dictionary<Side, bool> GetNeighbors(BoardBaseObject piece)
        {
            // Holds one entry for every Side except None and Random; SetBorders assumes the four
            // edges and four diagonals are present.
            Dictionary<Side, bool> neighborsSides = new Dictionary<Side, bool>();

            foreach (Side item in Enum.GetValues(typeof(Side)).Cast<Side>())
            {
                if (item != Side.None && item != Side.Random)
                {
                    BoardBaseObject p = GameBoard.GetPiece(piece, item);
                    // An empty or missing position counts as no spreader, so board edges get a
                    // border.
                    neighborsSides.Add(item, p != null && p.Info.Type == BoardPieceType.Spreader);
                }
            }

            return neighborsSides;
        }
        #endregion Private Functions
        #region Structs & Enums
        /// <summary>
        /// Serializable data structure that holds the Border GameObjects
        /// </summary>
        [Serializable]
        class BorderData
        {
            public BorderPositions Position;
            public GameObject BorderGO;
        }

        /// <summary>
        /// Serializable data structure that holds the needed Corner GameObjects
        /// </summary>
        [Serializable]
        class CornerData 
        {
            public CornerPositions Position;
            public GameObject InternCorner;
            public GameObject ExternCorner;
        }

        /// <summary>
        /// Enum that holds th evalues of all the possible borders a Spreader can have
        /// </summary>
        public enum BorderPositions 
        {
            Top,
            Bottom,
            Left,
            Right
        }

        /// <summary>
        /// Enum that holds the values of the possible corners a Spreader can have
        /// </summary>
        public enum CornerPositions
        {
            TopLeft,
            TopRight,
            BottomLeft,
            BottomRight
        }

    #endregion Structs & Enums
    #endregion 
}
}
