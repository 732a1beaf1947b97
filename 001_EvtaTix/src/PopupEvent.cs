/// <summary>
/// A popup lifecycle notice. It names the controller and the phase, and keeps the popup count read
/// when the event is built.
/// </summary>
public class PopupEvent : GameEvent
{
    #region Properties

    public enum EventType
    {
        OpenPopup,
        ClosePopup,
        TransitionIn,
        TransitionOut,
        TransitionInComplete
    }

    public PopupController PopupController { get; private set; }
    public int PopupCountRemaining { get; private set; }
    public EventType Type { get; set; }

    #endregion

    #region Constructors and initializers

    public PopupEvent(PopupController controller, EventType type)
    {
        PopupController = controller;
        // The count is read here, at construction, so it reflects UIManager's state at the moment
        // the raiser builds the event.
        PopupCountRemaining = UIManager.Instance.PopupCount;
        Type = type;
    }

    #endregion
}
