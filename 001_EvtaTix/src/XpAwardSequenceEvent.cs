using UnityEngine;

/// <summary>
/// Asks XpAwardComponent to start or stop the XP award sequence, and tells when it started and
/// finished.
/// </summary>
public class XpAwardSequenceEvent : GameEvent
{
    public enum EventType
    {
        RequestStart,
        RequestStop,
        Started,
        Finished
    }

    public EventType SequenceEvent;
    public GameObject StarGameObject;
}
