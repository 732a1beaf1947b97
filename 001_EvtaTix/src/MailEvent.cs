/*
 * A mail state change: a kind, a hash id and the affected message ids, all stored as public
 * fields.
 */
using System.Collections.Generic;

public class MailEvent : GameEvent {

    #region Properties

    public enum Type
    {
        Fetched,
        Consumed,
        SocialLivesConsumed,
        Populated,
        Deleted
    }

    #endregion

    #region Instance variables

    public int HashId;

    public Type EventType;

    public List<string> MessageIds;

    #endregion

}
