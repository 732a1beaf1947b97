/// <summary>
/// Game event whose Loaded flag says whether loading has finished.
/// </summary>
public class LoadingEvent : GameEvent
{
    public bool Loaded;
}
