/*
 * Draws and edits one cell of a level editor grid. Init binds the button to a row, a column and a
 * BoardProfile. DrawButton resets every overlay and then rebuilds the cell's look from the board's
 * per-cell arrays and from its portal and conveyor lists. A left click dispatches on the editor's
 * FirstLevelMode string to one of the Set methods, which read the editor's second and third mode
 * strings and change the shared BoardProfile. They then redraw this cell, raise BoardChangesEvent
 * when other cells are touched, or both. DrawButton also caches which portal and belt cover the
 * cell, and SetPortal and SetBeltNode act on that cache, so it is only as current as the last
 * draw.
 */
using EvtaTix.Match.Core;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace EvtaTix.LevelEditor
{
    /// <summary>
    /// Clicks arrive through IPointerClickHandler, while the hover tooltip is driven by
    /// OnMouseEnter, OnMouseExit and OnGUI.
    /// </summary>
    public class SlotButton : MonoBehaviour, IPointerClickHandler
    {
        /// <summary>
        /// Background whose tint DrawButton builds from the slot state, the piece colour and the
        /// behind-board layers.
        /// </summary>
        [SerializeField] private Image _bkImg;
        [SerializeField] private Text _pieceText;
        [SerializeField] private Text _gravityText;
        [SerializeField] private Text _rowColText;
        [SerializeField] private GameObject _spawnerObj;
        [SerializeField] private GameObject _customSpawnerObj;
        [SerializeField] private GameObject _hiddenObj;
        [SerializeField] private GameObject _collectorObj;
        [SerializeField] private GameObject _cageObj;
        [SerializeField] private GameObject _portalObj;
        [SerializeField] private Text _portalText;
        [SerializeField] private GameObject _beltObj;
        [SerializeField] private GameObject _beltStartNodeObj;
        /// <summary>
        /// Arrows for a belt cell. DrawButton picks one by matching the GameObject name to a
        /// Direction value's name, so each arrow must be named exactly after the direction it
        /// shows.
        /// </summary>
        [SerializeField] private List<GameObject> _beltDirectionObjs;
        [SerializeField] private Image _swapperImg;
        [SerializeField] private GameObject _bonusCreateObj;
        /// <summary>
        /// Resized and shifted by DrawButton so it spans a hidden object's full width and height.
        /// </summary>
        [SerializeField] private Image _hiddenObjectIndicator;

        /// <summary>
        /// Multiplied into the tint of a missing or invisible slot. Against white it leaves RGB
        /// unchanged and drops alpha to 0.2.
        /// </summary>
        private Color _emptyColor = new Color(1, 1, 1, 0.2f);

   //Colors to visualize the different blockers:
   //  empty    |  base blocker  | muli layer blocker  |  color wheel  |  color changer  | none  |  colorImmovable |
   //white       blue               red                  yellow          orange           green   violet
        private Color[] _pieceColor = new Color[]
        {
        Color.white,  //none
        new Color(0.6f,0.8f,1),   //base blocker
        new Color(1f,0.6f,0.6f),   //multi layer blocker
        new Color(1,1,0.6f), //color wheel
        new Color(1f,0.8f,0.6f), //color changing
        new Color(0.6f,1,0.6f), //no color
        new Color (1f, 0.6f, 1f), //colorImmovable
        new Color(1,1,1), //rainbow
        new Color(1,1,1), //runner
        };

        /// <summary>
        /// Multiplied in once per behind-board layer, so each layer scales RGB by 0.7 and alpha by
        /// 0.9. Two layers over a white piece give (0.49, 0.49, 0.49, 0.81).
        /// </summary>
        private Color _jellyColor = new Color(0.7f, 0.7f, 0.7f,0.9f);
        private BoardProfile _currentBoard;
        private LevelEditorManager _currentEditor;

        /// <summary>
        /// Indices of this cell into every two-dimensional array of _currentBoard, set by Init.
        /// </summary>
        private int _row;
        private int _col;
        /// <summary>
        /// Set by DrawButton to the portal and belt that cover this cell, or to null. SetPortal and
        /// SetBeltNode rely on these values being current.
        /// </summary>
        private AssociatedPortal _portal;
        private ConveyorInfo _belt;

        /// <summary>
        /// Hover tooltip state. OnMouseEnter fills the text and raises the flag, OnMouseExit clears
        /// the flag, and OnGUI draws the text in _currentRect while the flag is set.
        /// </summary>
        private bool _drawAdditionalSlotInfo;
        private string _AdditionalSlotInfoToShow;
        private Rect _currentRect;
        /// <summary>
        /// Caches the editor singleton. Every click handler reads its mode strings through this
        /// field, so clicks must not arrive before Awake.
        /// </summary>
        private void Awake()
        {
            _currentEditor = LevelEditorManager.Instance;
        }

        /// <summary>
        /// Must be called before any click or draw, since every other method indexes _currentBoard
        /// with _row and _col. The tooltip box is a fixed 500 by 300 rectangle at the top-left
        /// corner of the screen.
        /// </summary>
        public void Init(int row, int col, BoardProfile board)
        {
            _currentBoard = board;
            _row = row;
            _col = col;
            DrawButton();
            _drawAdditionalSlotInfo = false;
            _currentRect = new Rect(0, 0, 500, 300);
        }

        /// <summary>
        /// A left click edits according to the current mode, a right click resets the cell's piece,
        /// and a middle click only logs.
        /// </summary>
        public void OnPointerClick(PointerEventData eventData)
        {
            if (eventData.button == PointerEventData.InputButton.Left)
            {

                OnLeftClick();


            }

            else if (eventData.button == PointerEventData.InputButton.Middle)
            {
                Debug.Log("Middle click");
            }

            else if (eventData.button == PointerEventData.InputButton.Right)
            {
                OnRightClick();

            }
        }

        /// <summary>
        /// Dispatches on the exact FirstLevelMode string. Both Blocker and Blocker2 go to
        /// SetBlocker, and a null, empty or unrecognised mode changes nothing.
        /// </summary>
        public void OnLeftClick()
        {
            string mode = _currentEditor.FirstLevelMode;
            if (string.IsNullOrEmpty(mode)) return;


            if (mode == "Slot")
                SetSlot();

            else if (mode == "Piece")
                SetPiece();

            else if (mode == "Blocker" || mode == "Blocker2")
                SetBlocker();

            else if (mode == "Jelly")
                SetJelly();

            else if (mode == "Spawner")
                SetSpawner();

            else if (mode == "Collector")
                SetCollector();

            else if (mode == "HiddenObject")
                SetHiddenObject();

            else if (mode == "AboveBoard")
                SetAboveBoardPiece();

            else if (mode == "Portals")
                SetPortal();

            else if (mode == "Belt")
                SetBeltNode();
            else if (mode == "Swapper")
                SetSwapper();
        }

        /// <summary>
        /// Replaces whatever piece is here with a layer-1, movable, matchable Gem of RandomColor.
        /// It does not toggle and does not check whether a slot exists.
        /// </summary>
        public void OnRightClick()
        {

            _currentBoard.BoardPieces[_row, _col] = new BoardPieceInfo
                (_row, _col, 1, BoardPieceType.Gem, BoardPieceColor.RandomColor, matchable: true, movable: true, null, BoardPieceColor.RandomColor, Side.Left, BoardPieceColor.RandomColor);
            DrawButton();
        }

        /// <summary>
        /// Builds tooltip text only in the Custom and BonusCreator second-level modes, and only for
        /// a special spawner or a BonusCreator above-board piece. In every other case the flag
        /// keeps its previous value.
        /// </summary>
        public void OnMouseEnter()
        {
            if(_currentEditor.SecondLevelMode == "Custom")
            {
                if(_currentBoard.Spawners[_row, _col] != null )
                {
                    if(_currentBoard.Spawners[_row, _col].IsSpecial == true)
                    {
                        _drawAdditionalSlotInfo = true;
                        // Each preset entry prints its colour and type, and adds the layer only
                        // when it is above 1. An entry with Layer 3 and value 20 ends in "3: 20%".
                        _AdditionalSlotInfoToShow = "Custom Spawner Info \n\n Piece Spawn Percentage: \n";
                        foreach (var KeyValue in _currentBoard.Spawners[_row, _col].PresetPieceSpawnPercentage)
                        {
                            if (KeyValue.Key.Layer <= 1)
                                _AdditionalSlotInfoToShow += string.Format("{0} {1}: {2}%\n", KeyValue.Key.Color, KeyValue.Key.Type, KeyValue.Value);
                            else
                                _AdditionalSlotInfoToShow += string.Format("{0} {1} {2}: {3}%\n", KeyValue.Key.Color, KeyValue.Key.Type, KeyValue.Key.Layer, KeyValue.Value);
                        }
                        _AdditionalSlotInfoToShow += "\nColor Weights: ";
                        for(int i = 0; i < _currentBoard.Spawners[_row,_col].ColorWeights.Length; i++)
                        {
                            // Each weight is labelled with the colour one above its index, so
                            // ColorWeights[0] appears as (BoardPieceColor)1 and enum value 0 gets
                            // no weight here.
                            _AdditionalSlotInfoToShow += string.Format(" {0} {1} ", (BoardPieceColor)(i + 1), _currentBoard.Spawners[_row,_col].ColorWeights[i]);
                        }
                    }
                }

            }
            else if(_currentEditor.SecondLevelMode == "BonusCreator")
            {
                // Reads the above-board array directly and relies on DrawButton having allocated
                // it.
                AboveBoardPieceInfo above = _currentBoard.AboveBoardPieces[_row, _col];
                if (above == null || above.Type != BoardPieceType.BonusCreator)
                    return;

                _drawAdditionalSlotInfo = true;
                _AdditionalSlotInfoToShow = "\n Bonus Creator Info: \n" + above.PieceToCreate.Color.ToString() + " "
                    + above.PieceToCreate.Type.ToString();
            }
           
        }

        public void OnMouseExit()
        {
            _drawAdditionalSlotInfo = false;
        }
        /// <summary>
        /// GUI.Button serves only as a labelled box here; its click result is ignored.
        /// </summary>
        void OnGUI()
        {
            if (!_drawAdditionalSlotInfo)
                return;

            GUI.Button(_currentRect, _AdditionalSlotInfoToShow);
        }
        /// <summary>
        /// Every call starts from ResetButton, so an overlay appears only if one of the checks
        /// below turns it on again. A missing slot gets only the faded background and returns
        /// before any overlay, row/column text or gravity letter. An invisible slot is faded too,
        /// but it skips the piece label and still shows its overlays.
        /// </summary>
        public void DrawButton()
        {
            //Reset
            ResetButton();

            //Draw
            Color color = Color.white;

            SlotInfo slot = _currentBoard.Slots[_row, _col];
            BoardPieceInfo bp = _currentBoard.BoardPieces[_row, _col];
            BehindBoardPieceInfo bb = _currentBoard.BehindBoardPieces[_row, _col];
            SpawnerInfo spawner = _currentBoard.Spawners[_row, _col];
            CollectorInfo collect = _currentBoard.Collectors[_row, _col];
            HiddenObjectInfo hidden = _currentBoard.HiddenObjects[_row, _col];
            List<PortalInfo> portals = _currentBoard.Portals;
            Direction beltDirection = Direction.Null;
            // Cleared first so that a cell no longer covered by a portal or belt does not keep the
            // old reference.
            _portal = null;
            _belt = null;


            // Takes the first portal that touches this cell, testing its inlet before its outlet,
            // and records the portal's list index for the label.
            if (portals != null)
            {
                foreach (var p in portals)
                {
                    if (p.InletRow == _row && p.InletColumn == _col)
                    {
                        _portal = new AssociatedPortal(p, portals.IndexOf(p), true);
                        break;
                    }
                    else if (p.OutletRow == _row && p.OutletColumn == _col)
                    {
                        _portal = new AssociatedPortal(p, portals.IndexOf(p), false);
                        break;
                    }
                }
            }

            // ConveyorBelts is iterated without a null check, so the board must always hold a
            // list. IsLinkedNode also outputs the direction that selects the arrow.
            foreach(ConveyorInfo c in _currentBoard.ConveyorBelts)
            {
                if(c.IsLinkedNode(_row, _col, out beltDirection))
                {
                    _belt = c;
                    break;
                }
            }
                

            // Allocates the above-board grid at the board's full size when it is missing or empty.
            // SetAboveBoardPiece and OnMouseEnter then rely on it.
            if (_currentBoard.AboveBoardPieces == null || _currentBoard.AboveBoardPieces.Length == 0)
                _currentBoard.AboveBoardPieces = new AboveBoardPieceInfo[_currentBoard.RowCount, _currentBoard.ColumnCount];

            AboveBoardPieceInfo above = _currentBoard.AboveBoardPieces[_row, _col];

            if (slot == null)
                color = color * _emptyColor;
            else if(slot.Invisible == true)
                color = color * _emptyColor;
            else
            {
                if (bp == null)
                    _pieceText.text = "Null";
                else
                {
                    // The piece colour's integer value indexes _pieceColor, so it must lie between
                    // 0 and 8. The white entries leave the tint unchanged.
                    color = color * _pieceColor[(int)bp.Color];

                    
                    // Builds a short label for each piece type. A movable multi-layered blocker
                    // with Layer 2 shows "2M", an immovable one "2IM", and a balloon shows the
                    // first letter of each of its three colour names.
                    if(bp.Type.Equals(BoardPieceType.MultiLayeredBlocker))
                        _pieceText.text = bp.Layer.ToString() + (bp.IsMovable ? "M" : "IM");
                    else if(bp.Type.Equals(BoardPieceType.ColorWheel))
                        _pieceText.text = bp.Layer.ToString() + "CW";
                            
                    else if (bp.Type.Equals(BoardPieceType.ColorChangingBlocker))
                        _pieceText.text = string.Format("CC({0})", bp.Color.ToString());
                    else if (bp.Type.Equals(BoardPieceType.ColorImmovable))
                        _pieceText.text = string.Format("CI({0})", bp.Color.ToString());
                    else if (bp.Type.Equals(BoardPieceType.ObjectCreator))
                    {
                        string name = bp.PieceToCreate == null ? "Null" : bp.PieceToCreate.Name;
                        _pieceText.text = string.Format("OC({0})", name);
                    }
                    else if (bp.Type.Equals(BoardPieceType.Collectible))
                        _pieceText.text = string.Format("{0}_{1}", bp.Type.ToString(), bp.Layer.ToString());
                    else if (bp.Type.Equals(BoardPieceType.TwoByTwoImmovable))
                        _pieceText.text = "2X2";
                    else if (bp.Type.Equals(BoardPieceType.DualColorMovable))
                        _pieceText.text = string.Format("{0}|{1}", bp.Color, bp.SecondaryColor);
                    else if (bp.Type.Equals(BoardPieceType.LighthouseBlocker))
                        _pieceText.text = "LB";
                    else if (bp.Type == BoardPieceType.FilmCanisterBlocker)
                        _pieceText.text = "FC\n" + bp.FilmSide.ToString() + ":" + bp.Layer;
                    else if (bp.Type == BoardPieceType.Binoculars)
                        _pieceText.text = "BI\n(" + bp.FilmSide.ToString() + ")";
                    else if (bp.Type == BoardPieceType.Balloon)
                        _pieceText.text = string.Format("BL\n{0}|{1}|{2}", bp.Color.ToString()[0], bp.SecondaryColor.ToString()[0], bp.ThirdColor.ToString()[0]);
                    else
                        _pieceText.text = bp.Type.ToString();
                }

                // A Swapper behind the piece is shown as a coloured badge instead of a tint. Any
                // other behind piece darkens the background once per layer.
                if (bb != null)
                {
                    if (bb.Type == BoardPieceType.Swapper)
                    {
                        _swapperImg.transform.parent.gameObject.SetActive(true);
                        _swapperImg.color = _pieceColor[(int)bb.Color];
                    }
                    else
                    {
                        for (int i = 0; i < bb.Layer; i++)
                            color = color * _jellyColor;
                    }
                   
                }

                if (hidden != null)
                {
                    _hiddenObj.SetActive(true);
                    _hiddenObjectIndicator.gameObject.SetActive(true);

                   
                    // The indicator first moves to the world origin and is then placed through
                    // localPosition. A dimension of 1 leaves the offset on that axis at 0.
                    Vector3 anchoredPos = new Vector3( );
                    _hiddenObjectIndicator.gameObject.transform.position = anchoredPos;

                    Vector2 sizeDelta = _hiddenObjectIndicator.GetComponent<RectTransform>().sizeDelta;

                    // Offsets and sizes grow in steps of 80, along +x for width and along -y for
                    // height. For Width 3 the x offset is 240/2 - 40 = 80 and the width is 2 * 80
                    // + 40 = 200. For Height 2 the y offset is -80 + 40 = -40 and the height is
                    // 120.
                    if (hidden.Width > 1)
                    {
                        anchoredPos.x = 80 * hidden.Width / 2 - 40;
                        sizeDelta.x = 80 * (hidden.Width - 1) + 40;
                    }
                    if (hidden.Height > 1)
                    {
                        anchoredPos.y = -80 * hidden.Height / 2 + 40;
                        sizeDelta.y = 80 * (hidden.Height - 1) + 40;
                    }
                   _hiddenObjectIndicator.GetComponent<RectTransform>().localPosition = anchoredPos;
                    _hiddenObjectIndicator.GetComponent<RectTransform>().sizeDelta = sizeDelta;

                }


            }

            // Applied before the null-slot return, so an empty cell still shows its faded
            // background.
            _bkImg.color = color;

            //Override
            if (slot == null)
                return;

            _rowColText.text = string.Format("({0}:{1})", _row, _col);

            _gravityText.transform.parent.gameObject.SetActive(true);
            // Shows only the first character of the gravity value's name.
            _gravityText.text = slot.GravityDirection.ToString().Substring(0, 1);

            // Plain and custom spawners use separate markers, and at most one of them is active.
            if (spawner != null && spawner.IsSpecial == false)
                _spawnerObj.SetActive(true);
            else if (spawner != null && spawner.IsSpecial == true)
                _customSpawnerObj.SetActive(true);

            if(collect != null)
                _collectorObj.SetActive(true);

            if(above != null)
            {
                if(above.Type == BoardPieceType.Cage)
                {
                    _cageObj.SetActive(true);
                }
                else if(above.Type == BoardPieceType.BonusCreator)
                    _bonusCreateObj.SetActive(true);
            }

            if(_portal != null)
            {
                _portalObj.SetActive(true);
                _portalText.text = string.Format("P{0}{1}", _portal.IsInlet ? "I" : "O", _portal.Index);
            }

            if(_belt != null)
            {

                _beltObj.SetActive(true);
                _beltDirectionObjs.Find(o => o.name == beltDirection.ToString()).SetActive(true);
                // The start marker appears only on the belt's first node, and only once the loop
                // counts as complete.
                if (_belt.IsFirstNode(new BoardCoordinates(_row, _col)) && _belt.IsLoopComplete())
                    _beltStartNodeObj.SetActive(true);
            }
                
        }

        /// <summary>
        /// Hides or clears every overlay DrawButton can turn on and whitens the background.
        /// _portalText keeps its old text but is hidden along with _portalObj.
        /// </summary>
        private void ResetButton()
        {
            _bkImg.color = Color.white;

            _pieceText.text = null;

            _gravityText.transform.parent.gameObject.SetActive(false);
            _hiddenObj.SetActive(false);
            _hiddenObjectIndicator.gameObject.SetActive(false);
            _spawnerObj.SetActive(false);
            _collectorObj.SetActive(false);
            _customSpawnerObj.SetActive(false);
            _cageObj.SetActive(false);
            _rowColText.text = null;
            _portalObj.SetActive(false);
            _beltObj.SetActive(false);
            _beltStartNodeObj.SetActive(false);
            _swapperImg.transform.parent.gameObject.SetActive(false);
            _bonusCreateObj.SetActive(false);

            foreach (var obj in _beltDirectionObjs)
            {
                obj.SetActive(false);
            }
        }

        /// <summary>
        /// In VisibleSlot mode, ThirdLevelMode is either a Gravity name or "All" followed by a
        /// space and a Gravity name. Enum.Parse throws ArgumentException for a name that Gravity
        /// lacks. InvisibleSlot only flips the visibility of an existing slot.
        /// </summary>
        private void SetSlot()
        {

            string firstMode = _currentEditor.SecondLevelMode;
            string thirdMode = _currentEditor.ThirdLevelMode;

            SlotInfo slot = _currentBoard.Slots[_row, _col];

            if (string.IsNullOrEmpty(firstMode)) return;

            if (firstMode == "VisibleSlot")
            {
                if (string.IsNullOrEmpty(thirdMode)) return;

                if (thirdMode.Contains("All"))
                {
                    // Only the word after the first space is parsed. It sets the gravity of every
                    // existing slot, skips missing slots, and raises BoardChangesEvent because
                    // other cells change.
                    string[] AllPieces = thirdMode.Split(' ');

                    Gravity col = (Gravity)Enum.Parse(typeof(Gravity), AllPieces[1]);
                    for (int i = 0; i < _currentBoard.ColumnCount; i++)
                    {
                        for (int j = 0; j < _currentBoard.RowCount; j++)
                        {
                            if (_currentBoard.Slots[j, i] != null)
                                _currentBoard.Slots[j, i].GravityDirection = col;
                        }
                    }
                    Events.Instance.Raise(new BoardChangesEvent());

                }
                else
                {


                    // A click cycles the cell: no slot becomes a slot with this gravity, a click
                    // with the same gravity removes the slot, and a different gravity is written
                    // onto the existing slot.
                    Gravity mode = (Gravity)Enum.Parse(typeof(Gravity), thirdMode);

                    if (slot == null)
                        _currentBoard.Slots[_row, _col] = new SlotInfo(_row, _col, mode);
                    else if (slot.GravityDirection == mode)
                        _currentBoard.Slots[_row, _col] = null;
                    else
                        slot.GravityDirection = mode;

                }

                DrawButton();

            }
            else if (firstMode == "InvisibleSlot")
            {
                if (slot == null)
                    return;

                slot.Invisible = !slot.Invisible;

                DrawButton();

            }
            else return;

        }

        /// <summary>
        /// SecondLevelMode names a BoardPieceType and ThirdLevelMode names a colour. NoPiece clears
        /// the cell. MatchFive and MatchSix need no colour because they are always Rainbow. This
        /// method overwrites the cell rather than toggling it.
        /// </summary>
        private void SetPiece()
        {
            string firstMode = _currentEditor.SecondLevelMode;
            string thirdMode = _currentEditor.ThirdLevelMode;

            if (string.IsNullOrEmpty(firstMode)) return;

            if (firstMode == "NoPiece")
                _currentBoard.BoardPieces[_row, _col] = null;
            else if(firstMode == "MatchFive" || firstMode == "MatchSix")
            {
                BoardPieceType type = (BoardPieceType)Enum.Parse(typeof(BoardPieceType), firstMode);
                _currentBoard.BoardPieces[_row, _col] = new BoardPieceInfo
                    (_row, _col, 1, type, BoardPieceColor.Rainbow, matchable: true, movable: true, null, BoardPieceColor.RandomColor, Side.Left, BoardPieceColor.RandomColor);
            }
            else
            {
                if (string.IsNullOrEmpty(thirdMode)) return;

                BoardPieceType type = (BoardPieceType)Enum.Parse(typeof(BoardPieceType), firstMode);
                BoardPieceColor color = (BoardPieceColor)Enum.Parse(typeof(BoardPieceColor), thirdMode);

                _currentBoard.BoardPieces[_row, _col] = new BoardPieceInfo
                    (_row, _col, 1, type, color, matchable: true, movable: true, null, BoardPieceColor.RandomColor, Side.Left, BoardPieceColor.RandomColor);
            }

            DrawButton();
        }

        /// <summary>
        /// Toggles a spawner. An existing spawner is removed whatever the mode, so switching
        /// between plain and custom takes two clicks. A custom spawner is built from the editor's
        /// current ColorWeights and SpawnTable.
        /// </summary>
        private void SetSpawner()
        {
            string firstMode = _currentEditor.SecondLevelMode;
            SpawnerInfo info = _currentBoard.Spawners[_row, _col];

            if (string.IsNullOrEmpty(firstMode)) return;

            if(info != null)
                _currentBoard.Spawners[_row, _col] = null;
            else
            {

                bool isSpecial = firstMode == "Custom" ? true : false;
                if(isSpecial == false)
                    info = new SpawnerInfo(_row, _col);
                else
                    info = new SpawnerInfo(_row, _col, true, _currentEditor.ColorWeights, _currentEditor.SpawnTable);
                _currentBoard.Spawners[_row, _col] = info;

            }

            DrawButton();
        }

        /// <summary>
        /// Toggles an above-board piece whose type is named by SecondLevelMode. A BonusCreator is
        /// placed only over a piece that BoardPieceUtilities.IsBonusPiece accepts, and it keeps
        /// that same piece object as the one it creates, which its tooltip shows.
        /// </summary>
        private void SetAboveBoardPiece()
        {
            string firstMode = _currentEditor.SecondLevelMode;
            if (string.IsNullOrEmpty(firstMode)) return;

            AboveBoardPieceInfo info = _currentBoard.AboveBoardPieces[_row, _col];

            if (info != null)
                _currentBoard.AboveBoardPieces[_row, _col] = null;
            else
            {
                BoardPieceType type = (BoardPieceType)Enum.Parse(typeof(BoardPieceType), firstMode);
                BoardPieceInfo toCreate = null;
                BoardPieceInfo piece = _currentBoard.BoardPieces[_row, _col];

                if(type == BoardPieceType.BonusCreator)
                {
                    if (piece == null || !BoardPieceUtilities.IsBonusPiece(piece.Type))
                        return;
                    toCreate = piece;
                }

                info = new AboveBoardPieceInfo(_row, _col, 1, type, toCreate);
                _currentBoard.AboveBoardPieces[_row, _col] = info;
                    
            }

            DrawButton();

        }

        /// <summary>
        /// A portal is built in two clicks. The first adds a portal with its inlet here. The next
        /// click on an uncovered cell fills the outlet of the last portal while that portal's
        /// OutletRow is still -1. Clicking a covered cell removes the whole portal, which shifts
        /// the index, and so the label, of every later portal.
        /// </summary>
        private void SetPortal()
        {
            if (_currentBoard.Portals == null)
                _currentBoard.Portals = new List<PortalInfo>();

            List<PortalInfo> portals = _currentBoard.Portals;

            if (_portal != null)
                portals.Remove(_portal.Portal);
            else if (portals.Count == 0 || portals.Last().OutletRow != -1)
                portals.Add(new PortalInfo(_row, _col));
            else
            {
                portals.Last().OutletRow = _row;
                portals.Last().OutletColumn = _col;
            }

            Events.Instance.Raise(new BoardChangesEvent());
        }

        /// <summary>
        /// SecondLevelMode names the Direction of the node being placed. It is parsed even when the
        /// click will remove a belt, so it must always be a valid Direction name.
        /// </summary>
        private void SetBeltNode()
        {
            string firstMode = _currentEditor.SecondLevelMode;
            if (firstMode == null)
                return;

            List<ConveyorInfo> conveyorSystems = _currentBoard.ConveyorBelts;

            BoardCoordinates currentCoord = new BoardCoordinates(_row, _col);
            Direction beltDirection = (Direction)Enum.Parse(typeof(Direction), firstMode);
            ConveyorNode node = new ConveyorNode(currentCoord, beltDirection);
            
            // A cell not yet on a belt starts a new belt when there is none or the last one is
            // complete. Otherwise it extends the last, still open belt.
            if(_belt == null)
            {
                
                if (conveyorSystems.Count == 0 || conveyorSystems.Last().IsLoopComplete())
                {
           
                    ConveyorInfo nextLoop = new ConveyorInfo();
                    nextLoop.LinkedNodes.Add(node);
                    conveyorSystems.Add(nextLoop);
                }
                    
                else
                    conveyorSystems.Last().LinkedNodes.Add(node);

                DrawButton();
            }
            else
            {
                // Clicking the first node of an open belt that has more than one node appends
                // another node at that coordinate, which is how a loop gets closed. Any other
                // click on a belt cell deletes that entire belt and raises BoardChangesEvent,
                // since many cells lose their belt.
                if (_belt.IsLoopComplete() == false &&
                    _belt.LinkedNodes.Count > 1 &&
                    _belt.IsFirstNode(currentCoord))
                {
                    _belt.LinkedNodes.Add(node);
                    DrawButton();
                }
                else
                {
                    conveyorSystems.Remove(_belt);
                    Events.Instance.Raise(new BoardChangesEvent());
                }
            }
               
           
        }

        /// <summary>
        /// Toggles a Swapper behind the piece, in the colour named by SecondLevelMode. Any existing
        /// behind piece, jelly included, is removed instead. The colour is parsed first, so a bad
        /// name throws even when the click would remove.
        /// </summary>
        private void SetSwapper()
        {
            string firstMode = _currentEditor.SecondLevelMode;
            if (firstMode == null)
                return;

            BehindBoardPieceInfo bb = _currentBoard.BehindBoardPieces[_row, _col];
            BoardPieceType type = BoardPieceType.Swapper;
            BoardPieceColor color = (BoardPieceColor)Enum.Parse(typeof(BoardPieceColor), firstMode);

            if (bb != null)
                _currentBoard.BehindBoardPieces[_row, _col] = null;
            else
                _currentBoard.BehindBoardPieces[_row, _col] = new BehindBoardPieceInfo(_row, _col, 1, type, color);

            DrawButton();
        }

        /// <summary>
        /// Toggles a collector that takes Collectible pieces. It needs no mode string.
        /// </summary>
        private void SetCollector()
        {
            CollectorInfo info = _currentBoard.Collectors[_row, _col];

            if (info != null)
                _currentBoard.Collectors[_row, _col] = null;
            else
            {

                info = new CollectorInfo(_row,_col, BoardPieceType.Collectible);
                _currentBoard.Collectors[_row, _col] = info;

            }

            DrawButton();
        }
        /// <summary>
        /// SecondLevelMode holds the jelly layer count as text. A value that int.Parse rejects is
        /// logged and treated as 1.
        /// </summary>
        private void SetJelly()
        {
            string firstMode = _currentEditor.SecondLevelMode;
            if (string.IsNullOrEmpty(firstMode)) return;

            int layer = 1;

            try
            {
                layer = int.Parse(firstMode);
            }
            catch
            {
                Debug.LogError("Cannot parse layer number");
                layer = 1;
            }

            SetJelly(_row, _col, layer);
        }

        /// <summary>
        /// Toggles the behind-board blocker at the given cell, which need not be this button's
        /// cell. The closing DrawButton redraws only this button. isBaseBlocker selects the
        /// base-blocker type that hidden objects use.
        /// </summary>
        private void SetJelly(int row, int col, int layer = 1, bool isBaseBlocker = false)
        {
            BehindBoardPieceInfo info = _currentBoard.BehindBoardPieces[row, col];

            BoardPieceType type = BoardPieceType.MLayeredBehindBoardBlocker;

            if (isBaseBlocker)
                type = BoardPieceType.MLayeredBehindBoardBaseBlocker;

            if (info != null)
                _currentBoard.BehindBoardPieces[row, col] = null;
            else
            {
                info = new BehindBoardPieceInfo(row, col, layer, type, BoardPieceColor.NoColor);
                _currentBoard.BehindBoardPieces[row, col] = info;

            }

            DrawButton();
        }

        /// <summary>
        /// Toggles base-blocker jelly over a hidden object's footprint, which runs from its row
        /// down Height rows and from its column across Width columns. Row 5, Column 2, Width 2 and
        /// Height 3 cover rows 5, 4, 3 and columns 2, 3, six cells in all.
        /// </summary>
        private void SetJelly(HiddenObjectInfo hidden, int layer = 1)
        {
            int row = hidden.Row;
            int col = hidden.Column;

            int width = hidden.Width;
            int height = hidden.Height;

            for (int i = row; i > row - height; i--)
            {
                for (int j = col; j < col + width; j++)
                {
                    SetJelly(i, j, layer,true);

                }
            }

        }

        /// <summary>
        /// Toggles a hidden object anchored at this cell. Its size comes from the editor's width
        /// and height strings and its jelly layers from JellyLayer. Removing it toggles jelly
        /// across the footprint again, so a cell that holds a behind piece loses it and a cell
        /// without one gains one.
        /// </summary>
        private void SetHiddenObject()
        {
            string width = _currentEditor.HiddenObjWidth;
            string height = _currentEditor.HiddenObjHeight;
            int layer = _currentEditor.JellyLayer;
            HiddenObjectInfo info = _currentBoard.HiddenObjects[_row, _col];

            if (string.IsNullOrEmpty(width) || string.IsNullOrEmpty(height))
                return;

            if (info != null)
            {
                _currentBoard.HiddenObjects[_row, _col] = null;
                SetJelly(info, layer);

            }
            else
            {
                int parsedWidth = int.Parse(width);
                int parsedHeight = int.Parse(height);
                // Placement is abandoned with nothing changed if any footprint cell lacks a slot
                // or is invisible. This checks the same row-down, column-across region that
                // SetJelly(hidden) covers.
                for (int i = 0; i < parsedHeight; i++)
                {
                    for (int j = 0; j < parsedWidth; j++)
                    {
                        
                        if (_currentBoard.Slots[_row - i, _col + j] == null || _currentBoard.Slots[_row - i, _col + j].Invisible == true)
                            return;
                    }
                }

                if (parsedWidth == 0 && parsedHeight == 0)
                    info = new HiddenObjectInfo(_row, _col, regionID: _currentEditor.CurrentRegionId);
                else
                {
                    info = new HiddenObjectInfo(_row, _col, parsedWidth, parsedHeight, _currentEditor.CurrentRegionId);
                    _currentBoard.HiddenObjects[_row, _col] = info;
                }

                SetJelly(info, layer);
                
            }

            Events.Instance.Raise(new BoardChangesEvent());

        }

       

        /// <summary>
        /// Places a blocker, overwriting the cell, with its kind named by SecondLevelMode. The
        /// modes listed next also need ThirdLevelMode, as a colour, a layer count or a dual-colour
        /// string.
        /// </summary>
        private void SetBlocker()
        {
            string firstMode = _currentEditor.SecondLevelMode;
            string thirdMode = _currentEditor.ThirdLevelMode;

            if (string.IsNullOrEmpty(firstMode)) return;


            string[]  needThirdMode = new[]{ "MLayeredImmovable", "MLayeredMovable", "ColorWheel", "ColorChangingBlocker", "ColorImmovable", "DualColorMovable" };


            if (needThirdMode.Contains(firstMode) && string.IsNullOrEmpty(thirdMode)) return;

            BoardPieceType type;
            // Both multi-layer modes map to the same type and differ only in the movable flag set
            // below.
            if (firstMode == "MLayeredImmovable" || firstMode == "MLayeredMovable")
                type = BoardPieceType.MultiLayeredBlocker;
            else
                type = (BoardPieceType)Enum.Parse(typeof(BoardPieceType), firstMode);

            BoardPieceColor color = BoardPieceColor.NoColor;
            BoardPieceColor secondColor = BoardPieceColor.RandomColor;
            BoardPieceColor thirdColor = BoardPieceColor.RandomColor;
            if (firstMode == "ColorChangingBlocker" || firstMode == "ColorImmovable")
                color = (BoardPieceColor)Enum.Parse(typeof(BoardPieceColor), thirdMode);
            else if (firstMode == "DualColorMovable")
            {
                LevelEditorManager.Instance.ParseDualColor(thirdMode, out color, out secondColor);
            }
            else if(firstMode == "Binoculars")
            {
                color = LevelEditorManager.Instance.BinocularColor;
            }
            else if(firstMode == "Balloon")
            {
                color = _currentEditor.TriColorSelected[0];
                secondColor = _currentEditor.TriColorSelected[1];
                thirdColor = _currentEditor.TriColorSelected[2];
                // A balloon needs three different colours, and any repeat aborts before the board
                // changes.
                if (color == secondColor || color == thirdColor || secondColor == thirdColor)
                    return;
            }

            int layer = 1;

            // Layer carries a value that depends on the mode: the typed count for layered blockers
            // and colour wheels, 3 for an object creator, 10 for a 2x2 blocker, the region id for
            // a collectible, and the film length for a film canister.
            if (firstMode == "MLayeredImmovable" || firstMode == "MLayeredMovable" || firstMode == "ColorWheel")
                layer = int.Parse(thirdMode);
            else if(firstMode == "ObjectCreator")
                layer = 3;
            else if(firstMode == "TwoByTwoImmovable")
                layer = 10;
            else if (firstMode == "Collectible")
                layer = LevelEditorManager.Instance.CurrentRegionId;
            else if (firstMode == "FilmCanisterBlocker")
                layer = LevelEditorManager.Instance.FilmLength;

            // isInteractable is passed in the argument position that the other BoardPieceInfo
            // calls name matchable.
            bool isInteractable = (firstMode == "ColorChangingBlocker" || firstMode == "Binoculars") ? true : false;

            bool isMovable = (firstMode == "MLayeredMovable" || firstMode == "Collectible" || firstMode == "ColorChangingBlocker" || firstMode == "DualColorMovable" || firstMode == "Binoculars") ? true : false;
            BoardPieceInfo objToCreate = null;

            

            // Read before the assignment below overwrites the cell, so an object creator wraps the
            // piece that stood here.
            if (type == BoardPieceType.ObjectCreator)
                objToCreate = _currentBoard.BoardPieces[_row, _col];

            Side side = Side.Left;
            if (type == BoardPieceType.FilmCanisterBlocker)
                side = LevelEditorManager.Instance.FilmSide;
            else if (type == BoardPieceType.Binoculars)
                side = LevelEditorManager.Instance.BinocularSide;
            _currentBoard.BoardPieces[_row, _col] = new BoardPieceInfo(_row, _col, layer, type, color, isInteractable, isMovable, objToCreate, secondColor, side, thirdColor);

            DrawButton();

            // Multi-cell pieces clear the other cells they occupy and raise BoardChangesEvent,
            // because this button's redraw does not reach them. A 2x2 clears (row, col+1), (row-1,
            // col+1) and (row-1, col).
            if(type == BoardPieceType.TwoByTwoImmovable)
            {
                _currentBoard.BoardPieces[_row, _col + 1] = null;
                _currentBoard.BoardPieces[_row - 1, _col + 1] = null;
                _currentBoard.BoardPieces[_row - 1, _col] = null;
                Events.Instance.Raise(new BoardChangesEvent());
            }
            else if(type == BoardPieceType.FilmCanisterBlocker)
            {
                // A film canister clears one cell per layer toward its side. With layer 3 it
                // clears the cells 1, 2 and 3 steps away, using the GravityUtils row and column
                // offsets for that side.
                for(int i = 1; i <= layer; i++)
                {
                    _currentBoard.BoardPieces[_row + i * GravityUtils.OffsetRow(side), _col + i * GravityUtils.OffsetCol(side)] = null;
                }
                Events.Instance.Raise(new BoardChangesEvent());
            }
            else if(type == BoardPieceType.Balloon)
            {
                // A balloon clears the cell at row + 1, and a goggle clears the cell at col + 1.
                _currentBoard.BoardPieces[_row + 1, _col] = null;
                Events.Instance.Raise(new BoardChangesEvent());
            }
            else if(type == BoardPieceType.Goggle)
            {
                _currentBoard.BoardPieces[_row, _col + 1] = null;
                Events.Instance.Raise(new BoardChangesEvent());
            }

        }

        /// <summary>
        /// Ties this cell to a portal, to that portal's index in the board's portal list and to
        /// whether this cell is the inlet, for the label and for removal.
        /// </summary>
        private class AssociatedPortal
        {
            public PortalInfo Portal;
            public int Index;
            public bool IsInlet;

            public AssociatedPortal(PortalInfo info, int index, bool isInlet)
            {
                Portal = info;
                Index = index;
                IsInlet = isInlet;
            }
        }

    }

   

}
