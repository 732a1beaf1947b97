/// <summary>
/// A server request the connecting popup waits on has completed (ConnectingPopupController closes).
/// </summary>
public class ServerRequestCompletedEvent : GameEvent
{
}
