using UnityEngine;
using System.Collections.Generic;
using EvtaTix.Utilities;
using EvtaTix;
using dLog = EvtaTix.Utilities.DebugLog;

/// <summary>
/// Base class for making sequence items with popup UI.
/// </summary>
public abstract class SequenceItemPopupUI : SequenceItemUI
{
    /// <summary>
    /// Determines whether to show the UI when there are popups visible when the sequence item starts.
    /// The logic for this class is such that it will wait until there are no more popups remaining in the scene to show the UI elements.
    /// While the UI is being blocked, the user can continue input, as long as there are no more popups.
    /// There are some subclasses that it doesn't apply to, like the Intro HUD Items.
    /// </summary>
    [SerializeField]
    private bool _waitForZeroPopups = true;
    [SerializeField]
    private string _localizedTitle;
    [SerializeField]
    private string _localizedTerm;
    /// <summary>
    /// Optional extra elements to show, like a finger.
    /// </summary>
    [SerializeField]
    private string[] _accessoryPrefabs;
    [SerializeField]
    private GameObject _popupRoot;

    protected string LocalizedTerm
    {
        get
        {
            return _localizedTerm;
        }
    }

    protected string LocalizedTitle
    {
        get
        {
            return _localizedTitle;
        }
    }

    private bool _uiDisplayed;
    /// <summary>
    /// Set up the popup UI, this will be where the user would customize the popup however they want.
    /// </summary>
    protected abstract void SetupPopupUI(GameObject popupRoot = null);
    /// <summary>
    /// Removes the popup UI once the item is finished, this will be where the user would do there custom deconstruction
    /// or animation to close the popup.
    /// </summary>
    protected abstract void RemovePopupUI();
    /// <summary>
    /// Set up the controller.
    /// </summary>
    protected abstract void SetupController();
    /// <summary>
    /// A list of the accessory game objects.
    /// </summary>
    private List<GameObject> _accessoryGameObjects = new List<GameObject>();

    /// <summary>
    /// Useful for subclasses that have objects that need to be parented to the controller popup, like a callout bubble that likes to move.
    /// </summary>
    protected virtual Transform GetParentForChildren()
    {
        return null;
    }

    /// <summary>
    /// Override to select objects you want highlighted.
    /// This part is optional.
    /// </summary>
    /// <param name="scrimList"></param>
    /// <returns></returns>
    protected virtual bool AddScrimObjects(List<GameObject> scrimList)
    {
        return false;
    }

    /// <summary>
    /// Post scrim is only called when the scrim has been enabled.
    /// </summary>
    protected virtual void PostScrimEnabled()
    {
    }

    protected SequenceItemPopupUI()
    {
    }

    protected override void Enable()
    {
        // The serialized flag is passed in so that later retries reuse the same setting.
        InitPopupUI(_waitForZeroPopups);
    }

    protected override void Disable()
    {
        // Listeners are removed on disable in case the UI was still waiting for a popup or scene
        // event.
        RemovePopupUI();
        Events.Instance.RemoveListener<PopupEvent>(OnPopupEvents);
        Events.Instance.RemoveListener<SceneEvent>(OnSceneEvents);
    }

    protected void InitPopupUI(bool waitForZeroPopups)
    {
        // The flag is reset so a retry from an event handler shows the UI only once.
        _uiDisplayed = false;
        _waitForZeroPopups = waitForZeroPopups;
        //Wait for the event if the TransitionSceen is not null..Delay popup UI until after Transition screen is destroyed.
        if (SingletonGameObject<UIManager>.Instance.TransitionScreen != null)
        {
            // A transition screen takes priority: setup waits for the level-loaded event, then
            // every check runs again.
            Events.Instance.AddListener<SceneEvent>(OnSceneEvents);
        }
        else if (!waitForZeroPopups || SingletonGameObject<UIManager>.Instance.PopupCount <= 0)
        {
            SetupPopupUI(_popupRoot);
            _uiDisplayed = true;
        }
        else
        {
            // If popups are open and waiting is on, setup retries each time a popup closes.
            Events.Instance.AddListener<PopupEvent>(OnPopupEvents);
        }
    }

    /// <summary>
    /// Since popup UI's in the new UI system are synchronous, we can just wait until the PopupCount == 0
    /// to instantiate the UI since instantiating game objects before all popups are closed will initialize scrims etc.
    /// </summary>
    /// <param name="msg"></param>
    private void OnPopupEvents(PopupEvent msg)
    {
        // The count is checked on every close, since setup must wait until the last popup is gone.
        if (!_uiDisplayed && msg.Type == PopupEvent.EventType.ClosePopup && SingletonGameObject<UIManager>.Instance.PopupCount <= 0)
        {
            Events.Instance.RemoveListener<PopupEvent>(OnPopupEvents);
            InitPopupUI(_waitForZeroPopups);
        }
    }
    /// <summary>
    /// Delay to UI until Transition screen is destroyed.
    /// </summary>
    /// <param name="msg"></param>
    private void OnSceneEvents(SceneEvent msg)
    {
        if (msg.Event == SceneEvent.EventType.LEVEL_WAS_LOADED)
        {
            Events.Instance.RemoveListener<SceneEvent>(OnSceneEvents);
            InitPopupUI(_waitForZeroPopups);
        }
    }

    /// <summary>
    /// General UI Enable method for any popup.
    /// </summary>
    /// <param name="popupController">The popup controller.</param>
    /// <param name="enableInteractables">True if we should enable interactables as default.</param>
    protected void EnableUI(PopupControllerFTUE popupController, bool enableInteractables = true)
    {
        // Setup runs before accessories are created so GetParentForChildren can use the configured
        // controller.
        SetupController();
        Transform parentForChildren = GetParentForChildren();
        // Instantiate accessory prefabs.
        for (int i = 0; i < _accessoryPrefabs.Length; i++)
        {
            string path = _accessoryPrefabs[i];
            GameObject accessoryPrefab = SingletonGameObject<UIManager>.Instance.GetPrefab(path);
            // A null parent puts accessories under the Canvas; see InstanceGameObject.
            InstanceGameObject(accessoryPrefab, parentForChildren);
        }
        //Objects that are added to this list will be animated by the ScrimController
        List<GameObject> scrimObjects = new List<GameObject>();

        bool usesGamepadFocus = AddScrimObjects(scrimObjects);
        // If custom scrim objects were assigned, we do not want to use Gamepad focus.
        // Otherwise, even with the highlights, the user can use the Gamepad to activate buttons behind the popup.
        // We pass no scrim objects if no custom ones were assigned.
        popupController.EnableScrim(usesGamepadFocus ? scrimObjects : null);
        PostScrimEnabled();

        // Init runs after the scrim is set up.
        popupController.Init();
        if (enableInteractables)
        {
            popupController.SetInteractablesEnabled(true);
        }
    }

    /// <summary>
    /// General UI disable method for any popup.
    /// </summary>
    /// <param name="popupController">The popup controller.</param>
    protected void DisableUI(PopupControllerFTUE popupController)
    {
        // Remove the scrim objects, if they exist, on disable same goes for popup controller
        foreach (GameObject go in _accessoryGameObjects)
        {
            // Each accessory is taken off the scrim before it is destroyed.
            SingletonGameObject<ScrimController>.Instance.RemoveScrimObject(go, true);
			if (go != null)
			{
				Destroy(go);
			}
        }
        _accessoryGameObjects.Clear();
        if (popupController != null)
        {
            popupController.SetInteractablesEnabled(false);
        }
    }

    /// <summary>
    /// Instances a prefab and adds it to the list of accessory game objects for proper removal once the item completes.
    /// </summary>
    /// <param name="accessoryPrefab">The prefab to instance.</param>
    /// <param name="parent">The transform parent.</param>
    /// <returns></returns>
    protected GameObject InstanceGameObject(GameObject accessoryPrefab, Transform parent)
    {
        GameObject go;
        try
        {
            go = Instantiate(accessoryPrefab);
        }
        catch
        {
            string str = "Unable to Instantiate the prefab: " + accessoryPrefab.ToString();
            dLog.LogError(str);
            // The failure is logged and rethrown, so a bad prefab name stops the whole UI setup.
            throw new System.Exception(str);
        }
        if (go != null) // Make sure the assignment worked.
        {
            if (parent == null)
            {
                parent = Canvas.transform;
            }
            // False keeps the prefab's local layout instead of its world position.
            go.transform.SetParent(parent, false);

            _accessoryGameObjects.Add(go);
            // add to scrim as well
            SingletonGameObject<ScrimController>.Instance.AddScrimObject(go);
        }
        return go;
    }
}
