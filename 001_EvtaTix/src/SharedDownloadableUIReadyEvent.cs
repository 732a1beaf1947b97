/// <summary>
/// Adds no members to GameEvent, so it carries only what that base type holds.
/// </summary>
public class SharedDownloadableUIReadyEvent : GameEvent
{
}
