/// <summary>
/// A registered bundle became available locally (cached or downloaded).
/// </summary>
public class BundleStateChangedEvent : GameEvent
{
    public BundleStateChangedEvent(DownloadedBundle bundle)
    {
        Bundle = bundle;
    }

    public DownloadedBundle Bundle { get; private set; }
}
