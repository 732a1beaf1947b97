using EvtaTix.Match.Core;

/// <summary>
/// Raised by the booster buttons: one selected (with its Booster, enabled or toggled off), all
/// deselected, or one button to enable.
/// </summary>
public class BoosterUIEvent : GameEvent
{
    public enum UpdateEvent
    {
        BOOSTER_BUTTON_SELECTED,
        BOOSTER_BUTTON_DESELECTED,
        ENABLE_BOOSTER_BUTTON
    }

    public UpdateEvent Event { get; set; }

    public BoosterType Booster { get; set; }

    public Booster SelectedBooster { get; set; }

    public bool Enabled { get; set; }
}
