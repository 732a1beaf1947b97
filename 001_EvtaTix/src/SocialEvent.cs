/*
 * A social request notice with a single kind, plus a separate event carrying updated social graph
 * data.
 */
using System.Collections.Generic;

public class SocialEvent : GameEvent
{

    #region Properties

    public enum Type
    {
        ReceivedRequests,
    }

    #endregion

    #region Instance variables

    public Type EventType;

    #endregion
}

public class SocialGraphUpdateEvent : GameEvent
{
    public List<SocialGraphData> GraphData;
}
