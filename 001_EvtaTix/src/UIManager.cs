/*
 * Keeps registries of UI prefabs, instantiates popups, widgets and components from them, and
 * tracks open popups in a list whose last entry is the topmost. Popup controllers are keyed by the
 * simple name of their runtime type, and plain GameObject prefabs by object name, so a type must
 * be registered before it can be opened or added. Opening a popup places it in both the popup list
 * and the raycast-blocker list by priority, and RefreshScrim hands only the newest blocker to
 * ScrimController. Closing reverses this: the popup leaves both lists, raises a close event,
 * restores the board scrim mask from the new top, and is destroyed. A scene load destroys every
 * popup not flagged to persist, and a separate bitmask of block reasons drives
 * ScrimController.BlockInput.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using Redemption;
using EvtaTix.Match.UI;
using EvtaTix.Utilities;
using UnityEngine;
using UnityEngine.SceneManagement;

public class UIManager : SingletonGameObject<UIManager>
{
    /// <summary>
    /// Each value is its own bit, so several holders can combine in one mask: Default plus
    /// Cinematic gives 1 | 2 = 3.
    /// </summary>
    public enum BlockInputType : uint
    {
        Default = 1 << 0,
        Cinematic = 1 << 1,
        FtuePopup = 1 << 2,
        LevelMarker = 1 << 3,
    }

    /// <summary>
    /// How a popup meets the scrim: blocked below a scrim (created if none is up) or left out of it.
    /// </summary>
    public enum ScrimOption
    {
        NoScrim,
        DoNotAddToScrim,
        AddToScrim,
        CreateAndAddToScrim,
    }

    /// <summary>
    /// One bit per block currently held; zero means nothing is blocking input.
    /// </summary>
    private uint _blockInputMask;

    /// <summary>
    /// Keys come from GetType().Name without a namespace, so two controller classes sharing a
    /// simple name collide, and the first one registered wins.
    /// </summary>
    private Dictionary<string, PopupController> _popupPrefabsByTypeName = new Dictionary<string, PopupController>();
    private Dictionary<string, WidgetController> _widgetPrefabsByTypeName = new Dictionary<string, WidgetController>();
    private Dictionary<string, ComponentController> _componentPrefabsByTypeName = new Dictionary<string, ComponentController>();
    private Dictionary<string, GameObject> _gameObjectPrefabsByName = new Dictionary<string, GameObject>();

    public int PopupCount => ActivePopups.Count;
    public TransitionScreen TransitionScreen { get; private set; }

    /// <summary>
    /// The last entry is the topmost popup; GetActivePopup searches from the end and
    /// GetNextRevealedPopup reads the second-to-last entry.
    /// </summary>
    private List<PopupController> ActivePopups { get; set; }
    /// <summary>
    /// Objects the scrim should sit beneath, in stacking order; only the last one is given to
    /// ScrimController at a time.
    /// </summary>
    private List<GameObject> RaycastBlockers { get; set; }

    /// <summary>
    /// Needs GameCanvas to exist already, because this subscribes to its canvas-merge event so the
    /// transition screen stays in front.
    /// </summary>
    public void Init()
    {
        ContentManager.Instance.LoadSharedElements();
        SingletonGameObject<GameCanvas>.Instance.onCanvasMergedInto += OnCanvasMerged;
    }

    /// <summary>
    /// A duplicate type name is logged and ignored, so the first registration keeps the slot until
    /// UnRegisterPopup removes it.
    /// </summary>
    public void RegisterPopup(PopupController popupController)
    {
        string type = popupController.GetType().Name;
        if (_popupPrefabsByTypeName.ContainsKey(type))
        {
            DebugLog.LogError("Registering multiple popups with same type: " + popupController.name);
            return;
        }

        _popupPrefabsByTypeName[type] = popupController;
    }

    /// <summary>
    /// Removes by type name alone, so any instance of the same class clears the entry, not only the
    /// one that was registered.
    /// </summary>
    public void UnRegisterPopup(PopupController popupController)
    {
        string type = popupController.GetType().Name;
        if (_popupPrefabsByTypeName.ContainsKey(type))
        {
            _popupPrefabsByTypeName.Remove(type);
        }
    }

    public void RegisterWidget(WidgetController widgetController)
    {
        string type = widgetController.GetType().Name;
        if (_widgetPrefabsByTypeName.ContainsKey(type))
        {
            DebugLog.LogError("Registering multiple widgets with same type: " + widgetController.name);
            return;
        }

        _widgetPrefabsByTypeName[type] = widgetController;
    }

    public void UnRegisterWidget(WidgetController widgetController)
    {
        string type = widgetController.GetType().Name;
        if (_widgetPrefabsByTypeName.ContainsKey(type))
        {
            _widgetPrefabsByTypeName.Remove(type);
        }
    }

    public void RegisterUIComponent(ComponentController componentController)
    {
        string type = componentController.GetType().Name;
        if (_componentPrefabsByTypeName.ContainsKey(type))
        {
            DebugLog.LogError("Registering multiple ui components with same type: " + componentController.name);
            return;
        }

        _componentPrefabsByTypeName[type] = componentController;
    }

    public void UnRegisterUIComponent(ComponentController componentController)
    {
        string type = componentController.GetType().Name;
        if (_componentPrefabsByTypeName.ContainsKey(type))
        {
            _componentPrefabsByTypeName.Remove(type);
        }
    }

    public void RegisterGameObjectPrefab(GameObject gameObjectPrefab)
    {
        string type = gameObjectPrefab.name;
        if (_gameObjectPrefabsByName.ContainsKey(type))
        {
            DebugLog.LogError("Registering multiple prefabs with same name: " + gameObjectPrefab.name);
            return;
        }

        _gameObjectPrefabsByName[type] = gameObjectPrefab;
    }

    public void UnRegisterGameObjectPrefab(GameObject gameObjectPrefab)
    {
        string type = gameObjectPrefab.name;
        if (_gameObjectPrefabsByName.ContainsKey(type))
        {
            _gameObjectPrefabsByName.Remove(type);
        }
    }

    public T OpenPopup<T>(GameObject root = null, ScrimOption scrimOption = ScrimOption.CreateAndAddToScrim, bool suppressScrimTransition = false) where T : PopupController
    {
        // NoScrim and DoNotAddToScrim both turn off raycast blocking; AddToScrim and
        // CreateAndAddToScrim both turn it on.
        return OpenPopup<T>(root, scrimOption == ScrimOption.NoScrim || scrimOption == ScrimOption.DoNotAddToScrim);
    }

    public T OpenPopup<T>(GameObject root, bool disableRaycastBlocking) where T : PopupController
    {
        string type = typeof (T).Name;
        if (_popupPrefabsByTypeName.ContainsKey(type) == false)
        {
            DebugLog.LogError("Could not find requested Popup controller of type: " + type + ". Do you need to add it to UIManager prefab?");
            return null;
        }

        PopupController controllerPrefab = _popupPrefabsByTypeName[type];

        // This test uses exact type equality, but ClosePopupsOfType uses `is T`, so replacing an
        // open popup also closes any open popups of subclasses of T.
        bool popupAlreadyActive = false;
        foreach (var activePopup in ActivePopups)
        {
            if (activePopup.GetType() == typeof (T))
            {
                popupAlreadyActive = true;
                break;
            }
        }

        // A single-instance popup replaces the copy already open instead of stacking a second one.
        if (controllerPrefab.AllowsMultipleInstances == false && popupAlreadyActive)
        {
            ClosePopupsOfType<T>();
        }

        T controller = Instantiate(controllerPrefab.gameObject).GetComponent<T>();
        // The count is read before the new popup joins the list, so with two popups open the name
        // starts "Popup_2_".
        controller.gameObject.name = "Popup_" + PopupCount + "_" + controller.gameObject.name;
        controller.transform.SetParent(root ? root.transform : SingletonGameObject<GameCanvas>.Instance.GetPopupTransform(), false);

        if (controllerPrefab.SortToFront)
        {
            // Popups that sort to the front sit at z -1000, and all others sit at z -500.
            controller.transform.localPosition = new Vector3(0, 0, -1000); // reverse transform order
        }
        else
        {
            controller.transform.localPosition = new Vector3(0, 0, -500);  // not reverse transform order
        }

        if (disableRaycastBlocking == false)
        {
            // On the board scene, the HUD scrim mask follows the flag of the popup being opened.
            if (SingletonGameObject<GameSceneManager>.Instance.CurrentSceneType == GameSceneManager.SceneType.BoardScene)
            {
                if (controller.ScrimMask)
                {
                    BoardHUD.Instance.EnableScrimMask(true);
                }
                else
                {
                    BoardHUD.Instance.EnableScrimMask(false);
                }
            }

            // This is read before the new popup joins ActivePopups, so it is the previous top
            // popup.
            PopupController topMostPopup = SingletonGameObject<UIManager>.Instance.GetActivePopup<PopupController>();
            SingletonGameObject<ScrimController>.Instance.SetScrimVisibility(!controllerPrefab.InvisibleRaycastBlocking);

            if (topMostPopup != null)
            {
                // if new popup priority is greater than or equal to the current top popup priority
                if (controllerPrefab.Priority >= topMostPopup.Priority)
                {
                    // add new one above the active one
                    RequestRaycastBlocking(controller.gameObject);
                    ActivePopups.Add(controller);
                }
                else
                {
                    // add new one below the active one
                    if (RaycastBlockers.Count > 0)
                    {
                        // Inserting at Count - 1 places the new blocker just before the current
                        // last one: [A, B] becomes [A, new, B]. RefreshScrim is not called here,
                        // so the scrim stays on B.
                        RaycastBlockers.Insert(RaycastBlockers.Count - 1, controller.gameObject);
                    }
                    else
                    {
                        RequestRaycastBlocking(controller.gameObject);
                    }

                    // Count is at least one here because a top popup exists, so this index never
                    // goes negative.
                    ActivePopups.Insert(ActivePopups.Count - 1, controller);
                }
            }
            else
            {
                RequestRaycastBlocking(controller.gameObject);
                ActivePopups.Add(controller);
            }
        }
        else
        {
            // Without raycast blocking the popup is still appended as topmost, but it gets no
            // scrim entry.
            ActivePopups.Add(controller);
        }

        // The event is raised only after both lists are updated, so handlers that query the popup
        // stack see the new popup.
        Events.Instance.Raise(new PopupEvent(controller, PopupEvent.EventType.OpenPopup));

        return controller;
    }

    /// <summary>
    /// Widgets are not tracked after creation; the caller keeps the reference and passes it to
    /// RemoveWidget to destroy it.
    /// </summary>
    public T AddWidget<T>(GameObject root) where T : WidgetController
    {
        if (root == null)
        {
            DebugLog.LogError("Cannot add widget. Widget must be added under container object: " + typeof (T).Name);
            return null;
        }

        string type = typeof (T).Name;
        if (_widgetPrefabsByTypeName.ContainsKey(type) == false)
        {
            DebugLog.LogError("Could not find requested Widget controller of type: " + type + ". Do you need to add it to UIManager prefab?");
            return null;
        }

        WidgetController controllerPrefab = _widgetPrefabsByTypeName[type];
        // Instantiating the component clones its whole GameObject and returns the copy's matching
        // component.
        T controller = Instantiate(controllerPrefab).GetComponent<T>();
        controller.transform.SetParent(root.transform, false);

        return controller;
    }

    /// <summary>
    /// With no root, the new component is left unparented at the scene root.
    /// </summary>
    public T AddComponent<T>(GameObject root = null) where T : ComponentController
    {
        string type = typeof (T).Name;

        if (_componentPrefabsByTypeName.ContainsKey(type) == false)
        {
            DebugLog.LogError("Could not find requested Component controller of type: " + type + ". Do you need to add it to UIManager prefab?");
            return null;
        }

        ComponentController controllerPrefab = _componentPrefabsByTypeName[type];
        T controller = Instantiate(controllerPrefab).GetComponent<T>();

        if (root != null)
        {
            controller.transform.SetParent(root.transform, false);
        }

        return controller;
    }

    public GameObject GetPrefab(string prefabName)
    {
        // A null or empty name returns null without logging; an unknown name logs an error and
        // also returns null.
        if (string.IsNullOrEmpty(prefabName))
        {
            return null;
        }

        if (_gameObjectPrefabsByName.ContainsKey(prefabName) == false)
        {
            DebugLog.LogError("Could not find requested GameObject of name: " + prefabName + ". Do you need to add it to the UIManager?");
            return null;
        }

        return _gameObjectPrefabsByName[prefabName];
    }

    public void ClosePopupsOfType<T>()
    {
        // Matches are gathered first because ClosePopup removes entries from ActivePopups, and
        // changing a list inside its own foreach throws.
        List<PopupController> popupsOfType = new List<PopupController>(1);

        foreach (var popup in ActivePopups)
        {
            if (popup is T)
            {
                popupsOfType.Add(popup);
            }
        }

        foreach (var popup in popupsOfType)
        {
            ClosePopup(popup);
        }
    }

    /// <summary>
    /// Closes every open popup, as the idle tutorials do before they show their own.
    /// </summary>
    public void RemoveAllActivePopups()
    {
        // This iterates over a copy for the same reason, since each ClosePopup shrinks
        // ActivePopups.
        foreach (var popup in new List<PopupController>(ActivePopups))
        {
            ClosePopup(popup);
        }
    }

    private void Awake()
    {
        // Both lists are created here, so no popup or scrim call works before Awake runs.
        RaycastBlockers = new List<GameObject>();
        ActivePopups = new List<PopupController>();

        SceneManager.sceneLoaded += OnSceneLoaded;
    }

    public override void OnDestroy()
    {
        SceneManager.sceneLoaded -= OnSceneLoaded;

        base.OnDestroy();
    }

    /// <summary>
    /// Popups that do not persist are destroyed and their blockers dropped, but no close event is
    /// raised and RefreshScrim is not called.
    /// </summary>
    public void OnSceneLoaded(Scene scene, LoadSceneMode mode)
    {
        List<PopupController> temp = new List<PopupController>();

        for (int i = 0; i < ActivePopups.Count; i++)
        {
            // Entries whose objects were destroyed elsewhere compare equal to null under Unity's
            // operator and are dropped from the rebuilt list.
            if (ActivePopups[i] == null)
            {
                continue;
            }

            if (ActivePopups[i].ShouldPersistBetweenScenes)
            {
                temp.Add(ActivePopups[i]);
            }
            else
            {
                RaycastBlockers.Remove(ActivePopups[i].gameObject);

                Destroy(ActivePopups[i].gameObject);
                ActivePopups[i] = null;
            }
        }

        ActivePopups = temp;
    }

    public void ClosePopup(PopupController popup)
    {
        if (popup == null)
        {
            return;
        }

        // This is read before the popup is removed. When the top popup closes, the result is the
        // popup about to become the new top.
        PopupController nextPopup = SingletonGameObject<UIManager>.Instance.GetNextRevealedPopup();
        if (nextPopup != null && popup != nextPopup && nextPopup is BaseLevelPopupController)
        {
            BaseLevelPopupController level = nextPopup as BaseLevelPopupController;
            level.MoveCharacterRootForward();
        }

        ActivePopups.Remove(popup);
        // Destroy only takes effect at the end of the frame, so detaching first keeps the closing
        // popup out of its parent's hierarchy in the meantime.
        popup.transform.SetParent(null);

        // The close event carries the popup that closed (TutorialManager waits on the offline
        // notice's).
        Events.Instance.Raise(new PopupEvent(popup, PopupEvent.EventType.ClosePopup));

        // Releasing moves the scrim down to the next remaining blocker, or turns it off when none
        // are left.
        ReleaseRaycastBlocking(popup.gameObject);

        // The new top popup, or none at all, decides whether the board HUD keeps its scrim mask.
        if (SingletonGameObject<GameSceneManager>.Instance.CurrentSceneType == GameSceneManager.SceneType.BoardScene)
        {
            PopupController topMostPopup = SingletonGameObject<UIManager>.Instance.GetActivePopup<PopupController>();
            if (topMostPopup != null && topMostPopup.ScrimMask)
            {
                BoardHUD.Instance.EnableScrimMask(true);
            }
            else
            {
                BoardHUD.Instance.EnableScrimMask(false);
            }
        }

        Destroy(popup.gameObject);
    }

    public void RemoveWidget(WidgetController widget)
    {
        if (widget == null)
        {
            return;
        }

        widget.transform.SetParent(null);
        Destroy(widget.gameObject);
    }

    private void OnCanvasMerged()
    {
        // Later siblings draw on top in Unity UI, so this keeps the transition screen above
        // anything added by the merge.
        if (TransitionScreen != null)
        {
            TransitionScreen.transform.SetAsLastSibling();
        }
    }

    public bool IsPopupActive<T>()
    {
        foreach (var activePopup in ActivePopups)
        {
            if (activePopup is T)
            {
                return true;
            }
        }

        return false;
    }

    public PopupController GetNextRevealedPopup()
    {
        if (ActivePopups.Count == 0)
        {
            return null;
        }

        // With one popup open the index is -1, so nothing is revealed and null is returned.
        int index = ActivePopups.Count - 2;
        if (index < 0)
        {
            return null;
        }

        return ActivePopups[index];
    }

    public T GetActivePopup<T>() where T : PopupController
    {
        // The search runs from the end so the most recently stacked popup of type T wins.
        for (int i = ActivePopups.Count - 1; i >= 0; i--)
        {
            if (ActivePopups[i] is T)
            {
                return (T)ActivePopups[i];
            }
        }

        return null;
    }

    /// <summary>
    /// Each BlockInputType is a separate bit, so different systems can each hold a block. Blocking
    /// twice with the same type is a no-op and needs only one unblock.
    /// </summary>
    /// <summary>
    /// True while any system holds an input block.
    /// </summary>
    public bool BlockingInput
    {
        get { return _blockInputMask != 0; }
    }

    /// <summary>
    /// A bit that is already set returns early. Otherwise the bit is added and ScrimController is
    /// asked to block input.
    /// </summary>
    public void BlockAllInput(BlockInputType blockType = BlockInputType.Default)
    {
        var mask = (uint) blockType;
        if ((_blockInputMask & mask) != 0)
        {
            return;
        }

        _blockInputMask |= mask;
        SingletonGameObject<ScrimController>.Instance.BlockInput(true);
    }

    public void UnBlockAllInput(BlockInputType blockType = BlockInputType.Default)
    {
        var mask = (uint) blockType;
        if ((_blockInputMask & mask) != 0)
        {
            // XOR runs only when the bit is set, so here it clears the bit. Example: mask 3 after
            // unblocking Cinematic becomes 1, and input stays blocked until Default is also
            // released.
            _blockInputMask ^= mask;
        }

        // The Exists check lets this run during shutdown, after ScrimController may already be
        // gone.
        if (_blockInputMask == 0 && SingletonGameObject<ScrimController>.Exists)
        {
            SingletonGameObject<ScrimController>.Instance.BlockInput(false);
        }
    }

    public void RequestRaycastBlocking(GameObject blockBelowObject)
    {
        RaycastBlockers.Add(blockBelowObject);
        RefreshScrim();
    }

    public void ReleaseRaycastBlocking(GameObject blockBelowObject)
    {
        // The object is taken off the scrim before it leaves the list, because RefreshScrim only
        // clears objects still in RaycastBlockers.
        SingletonGameObject<ScrimController>.Instance.RemoveScrimObject(blockBelowObject, true);
        RaycastBlockers.Remove(blockBelowObject);
        RefreshScrim();
    }

    private void RefreshScrim()
    {
        // Destroyed blockers equal null under Unity's comparison and are purged before the scrim
        // is rebuilt.
        RaycastBlockers.RemoveAll(x => x == null);

        foreach (var blocker in RaycastBlockers)
        {
            // Every listed blocker is removed first, so after the next step the scrim holds only
            // the newest one.
            SingletonGameObject<ScrimController>.Instance.RemoveScrimObject(blocker, true);
        }

        if (RaycastBlockers.Count > 0)
        {
            // Add just the most recent
            SingletonGameObject<ScrimController>.Instance.EnableScrim(new[] {RaycastBlockers.Last()}, false);
        }

        // If the scrim's own object list is empty afterwards, the scrim itself is turned off.
        if (SingletonGameObject<ScrimController>.Instance.IsScrimObjectListEmpty)
        {
            SingletonGameObject<ScrimController>.Instance.DisableScrim(false);
        }
    }

    public bool IsBlockingRaycast()
    {
        // Reports ScrimController's input-block state, not whether RaycastBlockers has entries.
        return SingletonGameObject<ScrimController>.Instance.InputBlocked;
    }
}

/// <summary>
/// A plain serializable set of camera-shake settings, editable in the Unity inspector; nothing in
/// UIManager reads it.
/// </summary>
[Serializable]
public class CameraShakeParams
{
    public float magnitude;
    public float roughness;
    public float fadeIn;
    public float fadeOut;
    public float duration;
}
