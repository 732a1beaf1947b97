/*
 * Runs one map-screen tutorial step from a MapTutorialData record. ClickContinuePreBooster steps
 * wait for PrelevelBoosterPoppedEvent, then show a text popup whose exit finishes the step and
 * lift the pre-level popup's booster area above the scrim. ClickUI steps start only when outside
 * code calls BeginTutorial, and point an arrow at a HUD button whose click finishes the step.
 * PassTutorial notifies TutorialManager first, then Cleanup undoes the popup, arrow, sorting
 * override, highlights and listeners.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class MapTutorialData
{
    public int MapTutorialId;
    /// <summary>
    /// Decides both what starts the step and what finishes it.
    /// </summary>
    public MapScreenTutorial.PassCondition MapTutPassCondition;
    /// <summary>
    /// Only "Idle" resolves, through FindArrowPointObject.
    /// </summary>
    public string MapArrowPointObject;
    /// <summary>
    /// False rotates the arrow 180 degrees to point the other way.
    /// </summary>
    public bool MapArrowUp = true;
    public string MapTextboxLocKey;
    /// <summary>
    /// Fractions of the screen size, converted in SetupPopup.
    /// </summary>
    public Vector2 MapTextboxPosition;
}

public class MapScreenTutorial
{
    public int TutId { get; private set; }

    public enum PassCondition
    {
        ClickContinuePreBooster,    
        ClickUI
    }
    private MapTutorialData _data;
    private TutorialPopupController _popUp;
    private GameObject _arrow;
    private GameObject _pointObject;
    private GameObject _iconParent;
    private Image _iconImage;

    private TutorialManager _tutorialManager;
    private MapHUD _mapHud;
    private GameObject _arrowPrefab;
    const string IDLE_ICON_NAME = "Idle";

    /// <summary>
    /// The arrow sits 90 percent of the target's height above it; a 100-unit-tall icon puts it 90
    /// units up.
    /// </summary>
    const float ARROW_OFFSET_PERCENTAGE = 0.9f;
    const float HALF_CIRCLE = 180.0f;

    private List<GameObject> _highlightObjects = new List<GameObject>();

    public MapScreenTutorial(MapTutorialData data, TutorialManager tutorialManager, MapHUD mapHud, GameObject arrow)
    {
        _data = data;
        _tutorialManager = tutorialManager;
        _mapHud = mapHud;
        _arrowPrefab = arrow;

        TutId = data.MapTutorialId;
        Init();
    }

    private void Init()
    {
        // ClickUI steps subscribe to nothing here.
        if (_data.MapTutPassCondition == PassCondition.ClickContinuePreBooster)
        {
            Events.Instance.AddListener<PrelevelBoosterPoppedEvent>(PrelevelBoosterPoppedEventHandler);
        }
    }

    private void PrelevelBoosterPoppedEventHandler(PrelevelBoosterPoppedEvent e)
    {
        BeginTutorial();
    }

    public void BeginTutorial()
    {
        if (_data.MapTutPassCondition == PassCondition.ClickContinuePreBooster)
        {
            SetupPopup();
            HighlightBooster();
        }
        else if (_data.MapTutPassCondition == PassCondition.ClickUI)
        {
            SetupArrow();
        }
    }

    /// <summary>
    /// Needs an active PreLevelPopupController. The tutorial background is shown and lifted
    /// together with the booster buttons' parent. The popup's sorting override is applied next
    /// frame, and Cleanup turns it off on the parent's Canvas.
    /// </summary>
    private void HighlightBooster()
    {
        PreLevelPopupController popup = UIManager.Instance.GetActivePopup<PreLevelPopupController>();
        _iconParent = popup.GetBoosterBtnParent();
        _iconImage = popup.TutorialBackground;
        
        if (_iconImage != null)
        {
            _iconImage.enabled = true;
        }
        HighlightElements(new GameObject[] { _iconParent, _iconImage.gameObject });
        popup.OverrideSortingNextFrame();
    }

    /// <summary>
    /// Unlike the idle tutorial, the manager is notified before Cleanup runs.
    /// </summary>
    private void PassTutorial()
    {
        _tutorialManager.HandleMapTutorialComplete(this);
        Cleanup();
    }

    /// <summary>
    /// Any name other than "Idle" gives null.
    /// </summary>
    private GameObject FindArrowPointObject(string name)
    {
        GameObject objRef = null;
        if(name == IDLE_ICON_NAME)
        {
            objRef = _mapHud.GetButtonByName(name);
        }
        return objRef;
    }

    private void SetupArrow()
    {
        // set up the point to arrow at
        _pointObject = FindArrowPointObject(_data.MapArrowPointObject);
        // The completion listener goes on the first Button found in the target or its children.
        Button button = _pointObject.GetComponentInChildren<Button>();
        button.onClick.AddListener(PassTutorial);

        // create the reference
        _arrow = GameObject.Instantiate(_arrowPrefab);
        _arrow.transform.SetParent(_mapHud.transform, false);

        // set position
        Vector2 posOffset = new Vector2(0.0f, _pointObject.GetComponent<RectTransform>().rect.height * ARROW_OFFSET_PERCENTAGE);
        posOffset += MathsUtils.WorldToScreen(SingletonGameObject<GameCanvas>.Instance.gameObject.GetComponent<Canvas>(), _pointObject.transform.position, _arrow.GetComponent<RectTransform>());
        _arrow.GetComponent<RectTransform>().anchoredPosition = posOffset;

        // set up if flip is needed
        if(!_data.MapArrowUp)
        {
            // Rotates the arrow around the screen's z axis.
            _arrow.transform.rotation = Quaternion.AngleAxis(HALF_CIRCLE, Vector3.forward);
        }     

        //highlight the arrow and the point object
        HighlightElements(new GameObject[] { _arrow, _pointObject});
    }

    private void Cleanup()
    {
        if (_popUp != null)
        {
            _popUp.CloseMessagePopup(null);
        }

        if (_arrow != null)
        {
            GameObject.Destroy(_arrow);
        }

        if (_iconParent != null)
        {
            // Needs a Canvas component on the booster buttons' parent.
            _iconParent.GetComponent<Canvas>().overrideSorting = false;
        }

        if(_iconImage != null)
        {
            _iconImage.enabled = false;
        }
        if(_pointObject != null)
        {
            Button button = _pointObject.GetComponentInChildren<Button>();
            button.onClick.RemoveListener(PassTutorial);
        }

        // Only ClickContinuePreBooster steps subscribed in Init.
        if (_data.MapTutPassCondition == PassCondition.ClickContinuePreBooster)
        {
            Events.Instance.RemoveListener<PrelevelBoosterPoppedEvent>(PrelevelBoosterPoppedEventHandler);
        }

        if(_highlightObjects != null)
        {
            // Input is unblocked once, after every highlighted object is returned.
            SingletonGameObject<ScrimController>.Instance.RemoveGameObjectsFromScrim(_highlightObjects.ToArray(), false);
            _highlightObjects.Clear();
            SingletonGameObject<ScrimController>.Instance.BlockInput(false);
        }
    }

    private void SetupPopup()
    {
        // Unlike idle steps, this popup is added to the scrim. Its exit, with the back button
        // allowed, finishes the step.
        _popUp = UIManager.Instance.OpenPopup<TutorialPopupController>(null, UIManager.ScrimOption.AddToScrim, true);
        _popUp.Setup(null, _data.MapTextboxLocKey, PassTutorial, true, true);

        Vector2 pos = new Vector2(Screen.width * _data.MapTextboxPosition.x, Screen.height * _data.MapTextboxPosition.y);

        Vector2 localScreenPos = Vector2.zero;
        Camera cam = SingletonGameObject<GameCanvas>.Instance.gameObject.GetComponent<Canvas>().worldCamera;
        RectTransformUtility.ScreenPointToLocalPointInRectangle(SingletonGameObject<GameCanvas>.Instance.GetPopupTransform().GetComponent<RectTransform>(), pos, cam, out localScreenPos);
        _popUp.GetComponent<RectTransform>().anchoredPosition = localScreenPos;
        _popUp.AllowExitButton = true;
    }

    private void HighlightElements(GameObject[] gameObjects)
    {
        // Each call blocks input again; Cleanup clears the list and unblocks once.
        SingletonGameObject<ScrimController>.Instance.AddGameObjectsToActiveScrimLayer(gameObjects.ToArray());
        _highlightObjects.AddRange(gameObjects.ToArray());
        SingletonGameObject<ScrimController>.Instance.BlockInput(true);
    }
}
