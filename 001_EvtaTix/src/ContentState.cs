/// <summary>
/// Whether a character's or outfit's content can be offered: Available, Unavailable (shown as coming
/// soon) or Hidden (left out of the runner select).
/// </summary>
public class ContentState
{
    public enum Status
    {
        Available,
        Unavailable,
        Hidden
    }
}
