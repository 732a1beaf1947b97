/*
 * Records analytics for one UI panel across its lifetime and keeps a list of child controls that
 * can be enabled or disabled together. Init raises an Init event, sends a "show" event and sets
 * the refresh flag. On the next LateUpdate, the flag makes the class attach click-counting
 * listeners to the child Buttons and ListViewItems. Resize callbacks from list views set the flag
 * again, so new items also get listeners. Each click appends the item's name to clickCounters.
 * OnDestroy removes the listeners, writes toggle states and the recorded clicks into MetricsMap,
 * and sends "hide".
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;
using System.Reflection;
using UIWidgets;
using EvtaTix;
using EvtaTix.LevelEditor;
using EvtaTix.Utilities;

public class InteractableUIElement : MonoBehaviour
{
    /// <summary>
    /// Clicked item names in click order, capped by CountItemClicks and read only in OnDestroy.
    /// </summary>
    private List<string> clickCounters = new List<string>();
    /// <summary>
    /// Static, so it is shared by every instance and keyed by the UI element itself. A setup run
    /// can therefore remove the listener that an earlier run added to the same element. Entries
    /// leave only through RemoveAnalyticsListeners.
    /// </summary>
    private static Dictionary<UIBehaviour, UnityAction> _clickCountActions = new Dictionary<UIBehaviour, UnityAction>();
    private Dictionary<string, object> _metricsMap;
    private bool _initialized = false;
    /// <summary>
    /// Consumed once per LateUpdate, so several refresh requests in one frame cause a single
    /// listener rebuild.
    /// </summary>
    private bool _needsRefresh = false;
    private List<Selectable> _interactableElements = new List<Selectable>();

    public Dictionary<string, object> MetricsMap
    {
        get
        {
            // Built on first use and never rebuilt, so "show" and "hide" share one dictionary. In
            // edit mode it stays null.
            if (_metricsMap == null && !LevelEditorManager.IsEditMode)
            {
                _metricsMap = AnalyticsManager.BuildCommonMetricsDictionary();
            }

            return _metricsMap;
        }
    }

    public bool HasInitialized { get { return _initialized; } }
    /// <summary>
    /// It is super important to call this method on creation.
    /// It is acting as awake and so if you need another init method, you need to call that as well 
    /// If you want to do stuff before this class's awake this method can be overridden, but please always call base.Init() ASAP.
    /// </summary>
    public virtual InteractableUIElement Init()
    {
        // Edit mode returns without setting _initialized, so no listeners, events or tracking
        // happen.
        if (LevelEditorManager.IsEditMode)
        {
            return this;
        }

        if (_initialized)
        {
            DebugLog.LogError("Trying to call Init() more than once for an InteractableUIElement: " + gameObject.name);
            return this;
        }

        _initialized = true;
        // Listener setup waits until the next LateUpdate instead of running here.
        _needsRefresh = true;

        // Registering this gameobject's ListView instances
        ListViewBase[] listViews = gameObject.GetComponentsInChildren<ListViewBase>(true);

        // Registering user override callbacks
        foreach (ListViewBase listView in listViews)
        {
            // Each list view's resize schedules a refresh, so items created later also get click
            // listeners.
            UIListViewCustomRegister register = listView.gameObject.GetComponent<UIListViewCustomRegister>();
            if (register != null)
                register.RegisterListResizeCallback(ActivateRefresh);
            else
                DebugLog.LogError("InteractableUIElement::Init() : No UIListViewCustomRegister found on " + listView.name);
        }

        Events.Instance.Raise(new InteractableUIElementEvent(this, InteractableUIElementEvent.EventType.Init));

        // Track when it initializes
        TrackUIEvent("show");

        return this;
    }

    public virtual void Refresh()
    {
        ActivateRefresh();
    }

    private void ActivateRefresh()
    {
        _needsRefresh = true;
    }

    private void AddAnalyticsListeners()
    {

        Button[] buttons = GetComponentsInChildren<Button>(true);
        ListViewItem[] listViewItems = GetComponentsInChildren<ListViewItem>(true);
        // Buttons come first and list items after them, and this order decides which duplicate
        // gets which numeric suffix.
        UIBehaviour[] list = new UIBehaviour[buttons.Length + listViewItems.Length];
        buttons.CopyTo(list, 0);
        listViewItems.CopyTo(list, buttons.Length);


        SetupListenersForElementList(list);
    }


    /// <summary>
    /// Get the item's onClick event, or null if it has none
    /// </summary>
    private UnityEvent GetOnClickMember(UIBehaviour item)
    {
        return GetDuckTypedMember<UnityEvent>(item, "onClick"); ;
    }


    /// <summary>
    /// Get the menu item's name
    /// </summary>
    private string GetUIItemName(UIBehaviour item)
    {
        // For components this reads the GameObject name through the "name" property, and falls
        // back to the type name if that is missing. For example, "Btn_ShopPopup" becomes "shop".
        string name = GetDuckTypedMember<string>(item, "name");

        if (name == null)
            return CleanupType(item.GetType().Name);

        return CleanupType(name);
    }


    /// <summary>
    /// Getting Fields and Properties from an object
    /// </summary>
    private T GetDuckTypedMember<T>(object item, string memberName) where T : class
    {
        // GetMember returns public members with this name, so zero matches or several matches
        // (overloads) give null.
        MemberInfo[] members = item.GetType().GetMember(memberName);
        if (members.Length != 1)
        {
            return null;
        }
        else
        {
            T member = default(T);

            switch (members[0].MemberType)
            {
                case MemberTypes.Field:
                    // A value that is not a T yields null through "as", and members that are
                    // neither fields nor properties keep the default null.
                    member = ((FieldInfo)members[0]).GetValue(item) as T;
                    break;
                case MemberTypes.Property:
                    member = ((PropertyInfo)members[0]).GetValue(item,null) as T;
                    break;
            }

            return member;
        }
    }

    /// <summary>
    /// Go through all items (UIBehaviours) and setup listener to track unique clicks
    /// </summary>
    private void SetupListenersForElementList(UIBehaviour[] list)
    {
        if (list.Length == 0)
        {
            return;
        }

        // First pass counts each cleaned name, so only names that appear more than once get
        // suffixes.
        Dictionary<string, int> nameCounters = new Dictionary<string, int>();
        foreach (UIBehaviour item in list)
        {
            string name = GetUIItemName(item) as string;
            if (nameCounters.ContainsKey(name))
            {
                nameCounters[name]++;
            }
            else
            {
                nameCounters[name] = 1;
            }
        }

        Dictionary<string, int> nameCounters2 = new Dictionary<string, int>();
        foreach (UIBehaviour item in list)
        {
            UnityEvent onClick = GetOnClickMember(item);
            if (onClick == null)
            {
                DebugLog.LogWarning("no onClick handler for item of type: " + item.GetType().FullName);
                continue;
            }


            // Collision resolution for player-perceivedly duplicate items (such as in BoosterHUD)
            string name = GetUIItemName(item);
            if (nameCounters[name] > 1)
            {
                if (nameCounters2.ContainsKey(name))
                {
                    nameCounters2[name]++;
                }
                else
                {
                    nameCounters2[name] = 1;
                }
                // For example, three items cleaned to "boost" become "boost01", "boost02" and
                // "boost03" in list order, while a name that appears once stays as it is.
                name = String.Format("{0}{1:D2}", name, nameCounters2[name]);
            }


            // The lambda captures this iteration's local name, so each item reports its own
            // possibly suffixed name.
            UnityAction analyticsAction = () => { CountItemClicks(name); };

            // Removing the action stored by an earlier refresh keeps repeated refreshes from
            // counting one click twice.
            if (_clickCountActions.ContainsKey(item))
            {
                onClick.RemoveListener(_clickCountActions[item]);
            }
            onClick.AddListener(analyticsAction);
            _clickCountActions[item] = analyticsAction;
        }
    }

    private void RemoveAnalyticsListeners()
    {
        // Only elements still in the hierarchy at this point are unhooked and dropped from the
        // static map.
        Button[] buttons = GetComponentsInChildren<Button>(true);
        foreach (Button item in buttons)
        {
            if (_clickCountActions.ContainsKey(item))
            {
                item.onClick.RemoveListener(_clickCountActions[item]);
                _clickCountActions.Remove(item);
            }
        }

        ListViewItem[] listViewItems = GetComponentsInChildren<ListViewItem>(true);
        foreach (ListViewItem item in listViewItems)
        {
            if (_clickCountActions.ContainsKey(item))
            {
                item.onClick.RemoveListener(_clickCountActions[item]);
                _clickCountActions.Remove(item);
            }
        }
    }

    private void LateUpdate()
    {
        if (_needsRefresh)
        {
            // Logs the error but still rebuilds listeners and raises the Refresh event.
            if (!_initialized)
            {
                DebugLog.LogError("Refresh() called before Init() for an InteractableUIElement: " + gameObject.name);
            }

            
            _needsRefresh = false;

            AddAnalyticsListeners();

            Events.Instance.Raise(new InteractableUIElementEvent(this, InteractableUIElementEvent.EventType.Refresh));
        }
    }

    public virtual void OnDestroy()
    {
        // On application quit or in edit mode, the method skips the event, listener cleanup and
        // "hide" tracking entirely.
        if (GameManager.ApplicationQuitting || LevelEditorManager.IsEditMode)
        {
            return;
        }

        if (!_initialized)
        {
            DebugLog.LogError("Destroying UI element that hasn't been initialized. Make sure you call Init on creation. " + gameObject.name);
        }

        Events.Instance.Raise(new InteractableUIElementEvent(this, InteractableUIElementEvent.EventType.OnDestroy));

        // Listeners are removed before the metrics are written, so clicks made during teardown are
        // not counted.
        RemoveAnalyticsListeners();

        // Registering this gameobject's ListView instances
        ListViewBase[] listViews = gameObject.GetComponentsInChildren<ListViewBase>(true);

        // un-Registering user override callbacks
        foreach (ListViewBase listView in listViews)
        {
            UIListViewCustomRegister register = listView.gameObject.GetComponent<UIListViewCustomRegister>();
            if (register != null)
                register.UnregisterListResizeCallback(ActivateRefresh);
        }

        _initialized = false;

        Toggle[] activeToggles = GetComponentsInChildren<Toggle>(true);
        foreach (Toggle toggle in activeToggles)
        {
            // Non-interactable toggles are skipped.
            if (!toggle.interactable)
                continue;

            string cleanToggleName = CleanupType(toggle.name);
            // The value sent is isOn, and non-interactable toggles are left out of
            // the report.
            MetricsMap[cleanToggleName] = toggle.isOn;
        }



        // Only the first ten clicks get their own keys, action01 through action10. action_set
        // joins every recorded click.
        for (int i = 0; i < clickCounters.Count && i < 10; i++)
        {
            string key = String.Format("action{0:D2}", i + 1);
            MetricsMap[key] = clickCounters[i];
        }
        

        if (clickCounters.Count == 0)
        {
            MetricsMap["action_set"] = "none";
        }
        else
        {
            // For example, clicks on "play" then "close" produce "play,close".
            MetricsMap["action_set"] = String.Join(",", clickCounters.ToArray());
        }


        // MetricsMap still holds type, class and level from the "show" call, and only status
        // changes to "hide".
        TrackUIEvent("hide");
    }

    private void TrackUIEvent(string status)
    {
        string name = CleanupType(GetType().Name);
        string type = GetType().Name.ToLower();
        // For example, for a class named ShopPopupController, name becomes "shop" and the
        // lowercased type name "shoppopupcontroller" loses "shop" and "controller", leaving
        // "popup". The event is then "ui_popup_shop".
        type = type.Replace(name, String.Empty).Replace("controller",String.Empty);

        if (type.Length == 0)
        {
            // A class such as ShopController leaves an empty type, which defaults to "popup".
            type = "popup";
        }


        MetricsMap["type"] = type;
        MetricsMap["class"] = name;
        MetricsMap["status"] = status;


        if (this is BaseLevelPopupController)
        {
            BaseLevelPopupController levelPopup = ((BaseLevelPopupController)this);
            // Level popups add their displayed level number as a string.
            MetricsMap["level"] = levelPopup.LevelDisplayNumber.ToString();
        }

        

        string eventName = String.Format("ui_{0}_{1}", type, name);

        AnalyticsManager.TrackUIEvent(eventName, MetricsMap);
    }

    private void CountItemClicks(string name)
    {
        // The check runs before adding, so a count of 50 still accepts one more, and the list
        // holds at most 51 names.
        if (clickCounters.Count > 50)
        {
            return;
        }

        clickCounters.Add(name);
    }

    /// <summary>
    /// The removals are case-sensitive and run before lowercasing, so "popup" in lower case is
    /// kept. Removal is by substring, so "TabletPopup" becomes "let".
    /// </summary>
    private string CleanupType(string type)
    {
        string clean = type.Replace("Popup", String.Empty);
        clean = clean.Replace("Tab", String.Empty);
        clean = clean.Replace("HUD", String.Empty);
        clean = clean.Replace("Widget", String.Empty);
        clean = clean.Replace("Controller", String.Empty);
        clean = clean.Replace("Btn_", String.Empty);
        clean = clean.Replace("Tog_", String.Empty);
        clean = clean.ToLower();

        return clean;
    }

    /// <summary>
    /// This can be called by derived classes to specify Selectables to grey-out when using the blocking widget
    /// </summary>
    protected void RegisterInteractableElements(params Selectable[] elements)
    {
        foreach (Selectable element in elements)
        {
            // Null entries and elements already registered are ignored, so each Selectable appears
            // at most once.
            if (element != null && !_interactableElements.Contains(element))
            {
                _interactableElements.Add(element);
            }
        }
    }

    /// <summary>
    /// Set the value on all of the registered interactable Selectable elements
    /// </summary>
    public void SetInteractablesEnabled(bool enable)
    {
        // Only elements registered through RegisterInteractableElements are affected.
        foreach (Selectable w in _interactableElements)
        {
            // somehow we can get here with a destroyed object that hasn't been set to null
            if (w == null) continue;

            w.interactable = enable;
        }
    }
}
