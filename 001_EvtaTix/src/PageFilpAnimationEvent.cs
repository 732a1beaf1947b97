/// <summary>
/// Holds a page flip direction, up or down, raised by ScrapbookAnimationEventListener.
/// </summary>
public class PageFilpAnimationEvent : GameEvent
{
    #region Properties

    public enum Type
    {
        PageUp,
        PageDown
    }

    #endregion

    #region Instance variables

    public Type EventType;

    #endregion
}
