/// Event to generalize events regarding InteractableUIElement.
public class InteractableUIElementEvent : GameEvent
{
    #region Properties

    public enum EventType
    {
        /// The associated InteractableUIElement is being initialized.
        Init,

        /// The associated InteractableUIElement is being closed and destroyed, probably as a
        /// result of a back button event.
        OnDestroy,

        /// The associated InteractableUIStrip has been requested to refresh itself, perhaps due to
        /// changes to state of the InteractableUIElements within.
        Refresh,
    }

    /// <summary>
    /// Interactable is fixed at construction but Type stays writable, so one instance can be raised
    /// again for another phase.
    /// </summary>
    public InteractableUIElement Interactable { get; private set; }
    public EventType Type { get; set; }

    #endregion

    #region Constructors and initializers

    public InteractableUIElementEvent(InteractableUIElement interactable, EventType type)
    {
        Interactable = interactable;
        Type = type;
    }

    #endregion
}
