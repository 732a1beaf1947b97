/// <summary>
/// Reports screen dimensions as integer width and height values.
/// </summary>
public class ScreenEvent : GameEvent
{
    public int ScreenWidth { get; set; }

    public int ScreenHeight { get; set; }
}
