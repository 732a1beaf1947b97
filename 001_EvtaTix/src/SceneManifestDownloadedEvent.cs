/// <summary>
/// GameEvent that carries the DownloadedBundle given to its constructor in a public, writable
/// field.
/// </summary>
public class SceneManifestDownloadedEvent : GameEvent
{
	public DownloadedBundle Bundle;

	public SceneManifestDownloadedEvent (DownloadedBundle bundle) {
		Bundle = bundle;
	}
}
