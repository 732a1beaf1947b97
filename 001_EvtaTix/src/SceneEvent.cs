/// <summary>
/// A scene progress notice: either a board scene load is beginning or a level was loaded.
/// </summary>
public class SceneEvent : GameEvent
{
    public enum EventType
    {
        BOARD_SCENE_LOAD_BEGIN,
        LEVEL_WAS_LOADED,
    }

    public EventType Event { get; set; }
}
