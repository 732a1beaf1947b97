using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The map's slide-out panel: a tab button and a widget per tab (map, journal, quests, inventory,
/// inbox), one widget shown at a time under the panel's header.
/// </summary>
public class SocialPanelController : SingletonGameObject<SocialPanelController>
{
    /// <summary>
    /// Deep links name a tab in lower case ("social/inbox"); the order is that of the tab buttons
    /// and widgets below.
    /// </summary>
    public enum SocialPanelTabs
    {
        Map,
        Journal,
        Quest,
        Inventory,
        Inbox
    }

    public Text HeaderText;

    [SerializeField]
    private GameObject _panelRoot;

    [SerializeField]
    private SocialPanelTabIconButton[] _tabs;

    [SerializeField]
    private WidgetController[] _widgets;

    private bool _isOpen;
    private SocialPanelTabs _activeTab;

    public bool IsOpen()
    {
        return _isOpen;
    }

    public void OpenPanel(SocialPanelTabs tab)
    {
        _isOpen = true;
        _panelRoot.SetActive(true);
        SelectTab(tab);
    }

    /// <summary>
    /// The tab buttons stand on the panel's edge: a click opens the panel on that tab.
    /// </summary>
    public void OnTabClick(SocialPanelTabIconButton button)
    {
        OpenPanel((SocialPanelTabs)Enum.Parse(typeof(SocialPanelTabs), button.TabName));
    }

    /// <summary>
    /// Shows the tab's widget, initialised afresh, and hides the others.
    /// </summary>
    public void SelectTab(SocialPanelTabs tab)
    {
        _activeTab = tab;
        for (int i = 0; i < _widgets.Length; i++)
        {
            _widgets[i].gameObject.SetActive(i == (int)tab);
        }

        GetActiveWidgetController().Init();
        Events.Instance.Raise(new MapHUDEvent { EventType = MapHUDEvent.Type.SOCIAL_PANEL_TAB_SELECTED, TabSelected = tab });
    }

    public void ClosePanel()
    {
        _isOpen = false;
        _panelRoot.SetActive(false);
        Events.Instance.Raise(new SocialPanelClosedEvent());
    }

    public WidgetController GetActiveWidgetController()
    {
        return _widgets[(int)_activeTab];
    }

    public SocialPanelTabIconButton GetTab(SocialPanelTabs tab)
    {
        return _tabs[(int)tab];
    }
}
