/*
 * Runs one guided tutorial step on the match board from a TutorialData record. Begin builds the
 * visuals first: an animated hand over the configured pieces, an arrow over a HUD element, a text
 * popup and extra arrows. It pushes the chosen objects onto the scrim's active layer, blocks
 * input, and then subscribes to the one game event that matches the pass condition. When that
 * event arrives with the expected details, or the continue button is clicked, PassTutorial tears
 * everything down and raises TutorialCompletedEvt. Cleanup must undo exactly what Begin and
 * SetupTutorial created, including the listener, the scrim entries and the input block.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using EvtaTix;
using EvtaTix.Match;
using EvtaTix.Match.Core;
using EvtaTix.Match.UI;
using UnityEngine;

public class Tutorial
{
    /// <summary>
    /// Decides which player action completes the tutorial. ClickContinue has no event listener and
    /// relies only on the popup button calling OnContinueClicked.
    /// </summary>
    public enum PassCondition
    {
        ClickContinue,
        MovePiece,
        DoubleTapPiece,
        SelectBooster,
        ApplyBooster
    }

    /// <summary>
    /// Resource names passed to Resources.Load when the hand and arrow prefabs are created.
    /// </summary>
    private const string HAND_UI = "FTUE_Hand";
    private const string ARROW_UI = "FTUE_Arrow";
    private const string FTUE_UI_LAYER = "FTUEUI";
    /// <summary>
    /// Fraction of the arrow child's rect height that is used when shifting an arrow below its
    /// target point.
    /// </summary>
    private const float UI_HEIGHT_PERCENTAGE = 0.9f;
    /// <summary>
    /// Seconds for one hand slide from the start piece to the end piece before it jumps back and
    /// repeats.
    /// </summary>
    private const float HAND_ANIM_DURATION = 1.3f;

    private TutorialData _data;
    private GameObject _hand = null;
    private GameObject _arrow = null;
    private TutorialPopupController _popUp = null;
    /// <summary>
    /// Every object added to the scrim, kept so Cleanup can remove exactly the same set.
    /// </summary>
    private List<GameObject> _highlightObjects = new List<GameObject>();
    /// <summary>
    /// Extra arrow instances built from AdditionalUiNames. They are destroyed in Cleanup and are
    /// also added to the highlight set.
    /// </summary>
    private List<GameObject> _additionalUiObjects = new List<GameObject>();
    private Camera _tutCam = null;
    private Canvas _gameCanvas = null;

    public Tutorial(TutorialData tutData, Camera tutCam)
    {
        _data = tutData;
        _tutCam = tutCam;
        _gameCanvas = SingletonGameObject<GameCanvas>.Instance.gameObject.GetComponent<Canvas>();
    }

    public int TutorialId { get { return _data.TutorialId; } }
    public int NextTutorialId { get { return _data.NextTutorialId; } }
    public PassCondition TutPassCondition { get { return _data.PassCondition; }}
    public BoosterType BoosterType { get { return _data.BoosterType; } }
    /// <summary>
    /// Set only when the matching coordinate in the data has a non-negative x, so it stays null
    /// otherwise.
    /// </summary>
    public BoardBaseObject StartPiece { get; private set; }
    public BoardBaseObject EndPiece { get; private set; }
    /// <summary>
    /// Copied from the data in SetupTutorial, or (-1, -1) when the data's x is negative.
    /// </summary>
    public Vector2 ScarabExclusionRows { get; private set; }
    public Vector2 ScarabExclusionCols { get; private set; }

    /// <summary>
    /// SetupTutorial must be called before subscribing, so that StartPiece and EndPiece are already
    /// assigned when SpecialPieceDoubleTappedEvtHandler compares against them. Each case here must
    /// match the RemoveListener case in Cleanup.
    /// </summary>
    public void Begin()
    {
        SetupTutorial();

        switch (_data.PassCondition)
        {
            case PassCondition.MovePiece:
                Events.Instance.AddListener<MovePieceTutorialSuccessEvt>(MovePieceTutorialSuccessEvtHandler);
                break;
            case PassCondition.DoubleTapPiece:
                Events.Instance.AddListener<SpecialPieceDoubleTappedEvt>(SpecialPieceDoubleTappedEvtHandler);
                break;
            case PassCondition.SelectBooster:
                Events.Instance.AddListener< BoosterUIEvent > (BoosterUIEventHandler);
                break;
            case PassCondition.ApplyBooster:
                Events.Instance.AddListener<BoosterEvent>(BoosterUsedEventHandler);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Collects the tile parents, hand, arrow and booster button that are to stay visible above the
    /// scrim, then hands them to HighlightElements in one batch at the end.
    /// </summary>
    private void SetupTutorial()
    {
        List<GameObject> gameObjects = new List<GameObject>();
        // A negative x is the data's "no piece" marker, since both coordinates default to (-1,
        // -1).
        if (_data.StartPieceCoord.x >= 0)
        {
            StartPiece = BoardManager.Instance.CurrentBoard.GetPiece((int)_data.StartPieceCoord.x, (int)_data.StartPieceCoord.y);
            gameObjects.Add(StartPiece.CachedTransform.parent.gameObject);
        }

        if (_data.EndPieceCoord.x >= 0)
        {
            EndPiece = BoardManager.Instance.CurrentBoard.GetPiece((int)_data.EndPieceCoord.x, (int)_data.EndPieceCoord.y);
            gameObjects.Add(EndPiece.CachedTransform.parent.gameObject);
        }

        // The hand appears only when both pieces exist. Different pieces give a looping slide from
        // start to end, and one piece used as both gives a tap animation.
        if (StartPiece != null && EndPiece != null)
        {
            _hand = AddUIObjectAtPoint(HAND_UI, MathsUtils.WorldToScreen(_gameCanvas, StartPiece.transform.position), Vector2.zero, true);
            if (StartPiece != EndPiece)
            {
                MoveHandTween();
            }
            else
            {
                TapHandTween();
            }
            gameObjects.Add(_hand);
        }

        if (_data.ArrowPointObject != null)
        {
            // The target has to resolve to a HUD object here, because its RectTransform height is
            // read on the next line.
            GameObject arrowObject = FindArrowPointObject(_data.ArrowPointObject);
            // Moves the anchor down by half the target's rect height, and AddUIObjectAtPoint then
            // drops the arrow further by its own height.
            Vector2 offset = new Vector2(0, -arrowObject.GetComponent<RectTransform>().rect.height / 2);
            _arrow = AddUIObjectAtPoint(ARROW_UI, MathsUtils.WorldToScreen(_gameCanvas, arrowObject.transform.position), offset, true, true);
            ArrowTween();
            gameObjects.Add(arrowObject);
            gameObjects.Add(_arrow);
        }

        if (_data.TextboxLocKey != null)
        {
            Action buttonAction = null;
            // The button callback is wired when ClickContinue is the pass condition or when
            // ForceContinueBtn is set, so a continue button can also end other kinds of tutorial.
            if(_data.PassCondition == PassCondition.ClickContinue || _data.ForceContinueBtn)
            {
                buttonAction = OnContinueClicked;
            }

            SetupPopup(_data.TextboxPosition, buttonAction);
        }

        // Gives the player one in-level booster when none is available, so the button the tutorial
        // asks them to select can be used. Refresh is called after the quantity changes.
        if(_data.BoosterType != BoosterType.INVALID && _data.PassCondition == PassCondition.SelectBooster)
        {
            int activeBoosterAmount = SingletonGameObject<GameManager>.Instance.LevelSessionData.GetAvailableInLevelBoosterQuantity(_data.BoosterType);
            if (activeBoosterAmount == 0)
            {
                SingletonGameObject<GameManager>.Instance.LevelSessionData.AddAvailableBoosterQuantity(_data.BoosterType, 1);
            }
            BoosterButtonComponent boosterButtton = BoardHUD.Instance.GetBoosterButtonComponent(_data.BoosterType);
            boosterButtton.Refresh();
            gameObjects.Add(boosterButtton.gameObject);
        }

        if(_data.AdditionalUiNames != null)
        {
            // Every entry becomes an ARROW_UI instance whatever its name. AdditionalUiCoords, and
            // AdditionalUiRots when present, are indexed with the same i and must be at least as
            // long as AdditionalUiNames.
            for(int i = 0; i < _data.AdditionalUiNames.Length; i++)
            {
                GameObject additionalUiObj = AddUIObjectAtPoint(ARROW_UI, 
                    GetBoardScreenPoint(_data.AdditionalUiCoords[i], null), Vector2.zero, false, false);
                if(_data.AdditionalUiRots != null)
                {
                    // Rotates around the screen-facing Z axis by the given number of degrees.
                    additionalUiObj.transform.rotation = Quaternion.AngleAxis(_data.AdditionalUiRots[i], Vector3.forward);
                }
                _additionalUiObjects.Add(additionalUiObj);
            }
        }

        // Any negative x collapses to (-1, -1), so callers only need to test for a negative value.
        if (_data.ExclusionRow.x >= 0)
        {
            ScarabExclusionRows = _data.ExclusionRow;
        }
        else
        {
            ScarabExclusionRows = new Vector2(-1, -1);
        }
        if (_data.ExclusionCol.x >= 0)
        {
            ScarabExclusionCols = _data.ExclusionCol;
        }
        else
        {
            ScarabExclusionCols = new Vector2(-1, -1);
        }

        HighlightElements(gameObjects.ToArray());
    }

    /// <summary>
    /// Cleanup runs before the event is raised, so this tutorial's listener, overlays and input
    /// block are gone before completion handlers run.
    /// </summary>
    public void PassTutorial()
    {
        Cleanup();
        Events.Instance.Raise(new TutorialCompletedEvt() { completedTutorial = this });
    }

    void Cleanup()
    {
        switch (_data.PassCondition)
        {
            case PassCondition.MovePiece:
                Events.Instance.RemoveListener<MovePieceTutorialSuccessEvt>(MovePieceTutorialSuccessEvtHandler);
                break;
            case PassCondition.DoubleTapPiece:
                Events.Instance.RemoveListener<SpecialPieceDoubleTappedEvt>(SpecialPieceDoubleTappedEvtHandler);
                break;
            case PassCondition.SelectBooster:
                Events.Instance.RemoveListener<BoosterUIEvent>(BoosterUIEventHandler);
                break;
            case PassCondition.ApplyBooster:
                Events.Instance.RemoveListener<BoosterEvent>(BoosterUsedEventHandler);
                break;
            default:
                break;
        }

        // Gives back to the scrim the same objects that HighlightElements added.
        if(_highlightObjects != null)
        {
            SingletonGameObject<ScrimController>.Instance.RemoveGameObjectsFromScrim(_highlightObjects.ToArray(), false);
            _highlightObjects.Clear();
        }

        if (_hand != null)
        {
            UnityEngine.Object.Destroy(_hand);
        }

        if(_arrow != null)
        {
            UnityEngine.Object.Destroy(_arrow);
        }

        if (_popUp != null)
        {
            _popUp.CloseMessagePopup(null);
        }

        if(_additionalUiObjects.Count > 0)
        {
            foreach(GameObject go in _additionalUiObjects)
            {
                GameObject.Destroy(go);
            }
            _additionalUiObjects.Clear();
        }
        // Releases the input block set at the end of HighlightElements.
        SingletonGameObject<ScrimController>.Instance.BlockInput(false);
    }

    /// <summary>
    /// Maps a fixed key to a board HUD object: "goal" gives the objectives' parent, "star" gives
    /// the star bar and "move" gives the moves UI. Any other name returns null.
    /// </summary>
    private GameObject FindArrowPointObject(string name)
    {
        GameObject go = null;
        if(name == "goal")
        {
            go = SingletonGameObject<BoardManager>.Instance.BoardHUD.ObjectivesGameObject.transform.parent.gameObject;
        }
        else if(name == "star")
        {
            go = SingletonGameObject<BoardManager>.Instance.BoardHUD.StarBar.transform.gameObject;
        }
        else if(name == "move")
        {
            go = SingletonGameObject<BoardManager>.Instance.BoardHUD.MovesUI;
        }
        return go;
    }

    private void SetupPopup(Vector2 offSetPercent, Action buttonAction = null)
    {
        _popUp = SingletonGameObject<UIManager>.Instance.OpenPopup<TutorialPopupController>();
        // Whether the popup shows a button depends only on ClickContinue. ForceContinueBtn affects
        // only the callback passed in.
        bool needButton = (TutPassCondition == PassCondition.ClickContinue);
        _popUp.Setup(null, _data.TextboxLocKey, buttonAction, needButton);
        // The popup is placed in the popup transform's local space, with TextboxPosition read as
        // board-relative fractions.
        _popUp.GetComponent<RectTransform>().anchoredPosition = GetBoardScreenPoint(offSetPercent, SingletonGameObject<GameCanvas>.Instance.GetPopupTransform().GetComponent<RectTransform>());
    }

    /// <summary>
    /// Treats x and y as fractions of the board's Width and Height measured from the board centre.
    /// For example, (0.5, -0.25) on an 8 by 10 board gives centre + (4, -2.5), keeping the centre's
    /// z. The result is then converted to a point in rect, or in canvas space when rect is null.
    /// </summary>
    private Vector2 GetBoardScreenPoint(Vector3 offSetPercent, RectTransform rect)
    {
        float width = SingletonGameObject<BoardManager>.Instance.CurrentBoard.Width;
        float height = SingletonGameObject<BoardManager>.Instance.CurrentBoard.Height;
        Vector3 boardCenter = SingletonGameObject<BoardManager>.Instance.BoardCenterPosition;

        Vector3 worldPoint = new Vector3(boardCenter.x + offSetPercent.x * width, boardCenter.y + offSetPercent.y * height, boardCenter.z);
        return MathsUtils.WorldToScreen(_gameCanvas, worldPoint, rect);
    }

    /// <summary>
    /// Snaps the hand back to the start piece on every cycle and re-runs itself on completion, so
    /// the slide repeats without end.
    /// </summary>
    private void MoveHandTween()
    {
        _hand.transform.position = StartPiece.transform.position;
        LeanTween.move(_hand, EndPiece.transform.position, HAND_ANIM_DURATION).setEase(LeanTweenType.easeOutQuint).setOnComplete(MoveHandTween);
    }

    private void TapHandTween()
    {
        _hand.GetComponent<Animator>().SetTrigger("Tap");
    }

    /// <summary>
    /// Moves the arrow up 0.5 world units over one second, then down 0.5 from wherever that move
    /// ended, and then starts again. The net drift per cycle is zero.
    /// </summary>
    private void ArrowTween()
    {
        LeanTween.move(_arrow, _arrow.transform.position + new Vector3(0, 0.5f, 0), 1).setEase(LeanTweenType.easeInSine).setOnComplete(() =>
        {
            LeanTween.move(_arrow, _arrow.transform.position + new Vector3(0, -0.5f, 0), 1).setEase(LeanTweenType.easeInOutSine).setOnComplete(ArrowTween);
        });
    }

    /// <summary>
    /// Adds to the given objects any extra pieces and board features switched on by the data flags,
    /// sends the whole list to the scrim, records it and then blocks input.
    /// </summary>
    private void HighlightElements(GameObject[] gameObjects)
    {
        List<GameObject> inputList = new List<GameObject>(gameObjects);

        if(_data.AdditionalHighlightPiecesCoord != null)
        {
            foreach(Vector2 coord in _data.AdditionalHighlightPiecesCoord)
            {
                // Each highlighted piece is represented by its transform's parent, the tile
                // container, as elsewhere in this class.
                BoardBaseObject boardPiece = SingletonGameObject<BoardManager>.Instance.CurrentBoard.GetPiece((int)coord.x, (int)coord.y);
                inputList.Add(boardPiece.CachedTransform.parent.gameObject);
            }
        }

        if(_data.HighLightGrass)
        {
            IEnumerable<BoardBaseObject> backPieces = SingletonGameObject<BoardManager>.Instance.CurrentBoard.GetAllPieceOnBehindBoardPieces();
            foreach(BoardBaseObject backPiece in backPieces)
            {
                GameObject tileParent = backPiece.CachedTransform.parent.gameObject;
                inputList.Add(tileParent);
            }
        }

        if(_data.HighLightStatue)
        {
            List<HiddenObject> hiddenObjects = new List<HiddenObject>();
            SingletonGameObject<BoardManager>.Instance.CurrentBoard.GetAllHiddenObjects(hiddenObjects);

            foreach(HiddenObject hiddenObject in hiddenObjects)
            {
                GameObject container = hiddenObject.gameObject;
                inputList.Add(container);
            }
        }

        if(_data.HighLightBottom)
        {
            // The collector grid can have empty cells, and those are skipped.
            Collector[,] collectorList = SingletonGameObject<BoardManager>.Instance.CurrentBoard.Collectors;
            int numOfRow = collectorList.GetLength(0);
            int numOfCol = collectorList.GetLength(1);
            for(int i = 0; i < numOfRow; i++)
            {
                for(int j = 0; j < numOfCol; j++)
                {
                   Collector curr = collectorList[i, j];
                    if(curr != null)
                    {
                        GameObject collector = curr.CachedTransform.gameObject;
                        inputList.Add(collector);
                    }
                }
            }
        }

        if(_data.HighLightPortal)
        {
            IEnumerable<Portal> portals = SingletonGameObject<BoardManager>.Instance.CurrentBoard.GetAllPortals();
            foreach(Portal portal in portals)
            {
                // For portals only the renderer object is lifted, not the whole portal.
                inputList.Add(portal.PortalRenderer);
            }
        }

        if(_data.HighLightIce)
        {
            IEnumerable<BoardBaseObject> icePieces = SingletonGameObject<BoardManager>.Instance.CurrentBoard.GetAllCagedPieces();
            foreach(BoardBaseObject icePiece in icePieces)
            {
                GameObject tileParent = icePiece.CachedTransform.parent.gameObject;
                inputList.Add(tileParent);
            }
        }

        if(_data.HighLightRiver)
        {
            IEnumerable<Conveyor> currentBelts = SingletonGameObject<BoardManager>.Instance.CurrentBoard.GetAllVisibleConveyorBelts();
            foreach(Conveyor curr in currentBelts)
            {
                GameObject beltParent = curr.gameObject;
                inputList.Add(beltParent);
            }
        }

        if(_data.HighLightBoardPieceType != BoardPieceType.NONE)
        {
            //try and find any pieces
            IEnumerable<BoardBaseObject> pieces = SingletonGameObject<BoardManager>.Instance.CurrentBoard.FindAllVisiblePieces(_data.HighLightBoardPieceType);
            foreach(BoardBaseObject boardPiece in pieces)
            {
                GameObject piece = boardPiece.CachedTransform.parent.gameObject;
                inputList.Add(piece);
            }
        }

        // The extra arrows need to be highlighted as well, or they would be hidden under the
        // scrim.
        if(_additionalUiObjects.Count > 0)
        {
            foreach(GameObject go in _additionalUiObjects)
            {
                inputList.Add(go);
            }
        }

        SingletonGameObject<ScrimController>.Instance.AddGameObjectsToActiveScrimLayer(inputList.ToArray());
        _highlightObjects.AddRange(inputList);
        SingletonGameObject<ScrimController>.Instance.BlockInput(true);
        // The hand is moved to the FTUE UI layer after it has been added to the scrim.
        if(_hand != null)
        {
            _hand.layer = LayerMask.NameToLayer(FTUE_UI_LAYER);
        }
    }

    /// <summary>
    /// Instantiates a prefab from Resources, parents it to the board HUD and positions it at
    /// screenPoint + offset. The point is converted into the HUD's local space through the game
    /// canvas's world camera.
    /// </summary>
    GameObject AddUIObjectAtPoint(string objectName, Vector2 screenPoint, Vector2 offset, bool addToFTUELayer = false, bool uiHeightOffset = false)
    {
        GameObject uiObj;
        BoardHUD boardHUD = SingletonGameObject<BoardManager>.Instance.BoardHUD;
        uiObj = (GameObject)GameObject.Instantiate(Resources.Load(objectName));
        boardHUD.AddBoardHUDChild(uiObj);
        Vector2 localPoint;

        var canvas = SingletonGameObject<GameCanvas>.Instance.gameObject.GetComponent<Canvas>();
        var cam = canvas.worldCamera;

        RectTransform boardHUDRect = SingletonGameObject<BoardManager>.Instance.BoardHUD.GetComponent<RectTransform>();

        if(uiHeightOffset)
        {
            // Scales the arrow's child height from reference resolution to actual screen pixels.
            // For example, a 100-unit child gives 90 after UI_HEIGHT_PERCENTAGE; with a 1920
            // reference height and a 960-pixel screen this becomes 45, and offset.y drops by 45.
            Vector2 referenceRes = canvas.GetComponent<UnityEngine.UI.CanvasScaler>().referenceResolution;
            float arrowHeight = uiObj.transform.GetChild(0).GetComponent<RectTransform>().rect.size.y * UI_HEIGHT_PERCENTAGE;
            float newHeight = arrowHeight * (Screen.height / referenceRes.y);
            offset = new Vector2(offset.x, offset.y - newHeight);
        }

        RectTransformUtility.ScreenPointToLocalPointInRectangle(boardHUDRect, (screenPoint + offset), cam, out localPoint);
        RectTransform rectTran = uiObj.GetComponent<RectTransform>();
        rectTran.anchoredPosition = localPoint;

        // Setting transform.parent keeps the world position already reached. The added Canvas
        // makes the object render as its own canvas under the tutorial camera.
        if(addToFTUELayer)
        {
            uiObj.transform.parent = _tutCam.transform;
            uiObj.AddComponent<Canvas>();
        }

        return uiObj;
    }

    /// <summary>
    /// Public, but the guard means it passes the tutorial only under ClickContinue or
    /// ForceContinueBtn. Any other call does nothing.
    /// </summary>
    public void OnContinueClicked()
    {
        if (_data.PassCondition == PassCondition.ClickContinue || _data.ForceContinueBtn)
        {
            PassTutorial();
        }
    }

    void BoosterUIEventHandler(BoosterUIEvent msg)
    {
        // Passes only when the booster button selection event reports enabled and the selected
        // booster is the configured type. Deselection or a different booster is ignored.
        bool isClickedEvt = msg.Event == BoosterUIEvent.UpdateEvent.BOOSTER_BUTTON_SELECTED;
        bool isSelectBooster = _data.PassCondition == PassCondition.SelectBooster;
        if(isSelectBooster && isClickedEvt && msg.Enabled && msg.SelectedBooster.Type == _data.BoosterType)
        {
            PassTutorial();
        }
    }

    void BoosterUsedEventHandler(BoosterEvent msg)
    {
        bool isApplyBooster = _data.PassCondition == PassCondition.ApplyBooster;
        // Only the execution event for the configured booster type counts. Other booster event
        // kinds are ignored.
        bool isBoosterExecution = msg.Event == BoosterEvent.EventType.BOOSTER_EXECUTED;
        if(isApplyBooster && isBoosterExecution && msg.BoosterEventType == _data.BoosterType)
        {
            PassTutorial();
        }
    }

    /// <summary>
    /// Any MovePieceTutorialSuccessEvt passes the tutorial. Checking which pieces were moved is
    /// left to whatever raises it.
    /// </summary>
    void MovePieceTutorialSuccessEvtHandler(MovePieceTutorialSuccessEvt e)
    {
        PassTutorial();
    }

    void SpecialPieceDoubleTappedEvtHandler(SpecialPieceDoubleTappedEvt msg)
    {
        if(msg.SpecialPiece == StartPiece == EndPiece)
        {
            PassTutorial();
        }
    }
}

public class TutorialStartedEvt : GameEvent
{
    public Tutorial startedTutorial { get; set; }
}

/// <summary>
/// Raised by PassTutorial, and carries the finished instance so listeners can read NextTutorialId.
/// </summary>
public class TutorialCompletedEvt : GameEvent
{
    public Tutorial completedTutorial { get; set; }
}

/// <summary>
/// Carries no data, because only its arrival matters to a MovePiece tutorial.
/// </summary>
public class MovePieceTutorialSuccessEvt : GameEvent
{
}
