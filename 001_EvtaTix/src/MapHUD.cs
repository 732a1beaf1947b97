using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The map screen's HUD: its buttons over the map and the panels they move between, the map
/// (panel 0) and the idle runners (panel 1, where the idle coins spawn). Each move raises
/// PanelChangedEvent, which is also a MapHudPanelChangedEvent for that event's listeners.
/// </summary>
public class MapHUD : MonoBehaviour
{
    public enum Panel
    {
        Map = 0,
        IdleRunners = 1,
        Coins = IdleRunners
    }

    public class PanelChangedEvent : MapHudPanelChangedEvent
    {
        public PanelChangedEvent(int panelIndex) : base(panelIndex)
        {
        }
    }

    private const string IDLE_BUTTON_NAME = "Idle";
    private const string HOME_BUTTON_NAME = "Home";

    [SerializeField]
    private IdlePanelController _idle = null;

    [SerializeField]
    private Button _idleButton = null;

    [SerializeField]
    private Button _homeButton = null;

    [SerializeField]
    private Button _settingsButton = null;

    [SerializeField]
    private MapBuildablePhotoTrail _buildableItemTrail = null;

    public IdlePanelController Idle { get { return _idle; } }
    /// <summary>
    /// The photo that carries a level's rewards to the next buildable after the level.
    /// </summary>
    public MapBuildablePhotoTrail BuildableItemTrail { get { return _buildableItemTrail; } }
    public Button SettingsButton { get { return _settingsButton; } }
    public Panel CurrentPanel { get; private set; }

    /// <summary>
    /// Loads the idle mode's config and the player's idle status, which the idle panel and the
    /// Idle button's badge show once IdleModeManager is ready.
    /// </summary>
    public void Init()
    {
        CurrentPanel = Panel.Map;
        GameManager.Instance.IdleModeManager.LoadLatestData();
        _idle.Init();
        _idleButton.onClick.AddListener(HandleIdleButtonClicked);
        _homeButton.onClick.AddListener(HandleHomeButtonClicked);
    }

    /// <summary>
    /// The HUD button of that name ("Idle" or "Home"), or null.
    /// </summary>
    public GameObject GetButtonByName(string buttonName)
    {
        if (buttonName == IDLE_BUTTON_NAME)
        {
            return _idleButton.gameObject;
        }
        if (buttonName == HOME_BUTTON_NAME)
        {
            return _homeButton.gameObject;
        }
        return null;
    }

    public void SetHomeButtonsInteractive(bool interactive)
    {
        _idleButton.interactable = interactive;
        _homeButton.interactable = interactive;
    }

    public void ShowPanel(Panel panel)
    {
        CurrentPanel = panel;
        var panelChanged = new PanelChangedEvent((int)panel);
        Events.Instance.Raise(panelChanged);
        Events.Instance.Raise<MapHudPanelChangedEvent>(panelChanged);
    }

    private void HandleIdleButtonClicked()
    {
        ShowPanel(Panel.IdleRunners);
    }

    private void HandleHomeButtonClicked()
    {
        ShowPanel(Panel.Map);
    }

    private void OnDestroy()
    {
        _idleButton.onClick.RemoveListener(HandleIdleButtonClicked);
        _homeButton.onClick.RemoveListener(HandleHomeButtonClicked);
    }
}
