/*
 * An immutable notification payload giving a kind, a player's name and Facebook id, and a message
 * template.
 */
using System;

public class FlyByNotificationEvent : GameEvent
{
    /// <summary>
    /// The parameter type is the nested Type enum, not System.Type, because the nested name hides
    /// the imported one.
    /// </summary>
    public FlyByNotificationEvent(Type type, string playerName, string facebookId, MessageTemplate template)
    {
        NotificationType = type;
        PlayerName = playerName;
        FacebookId = facebookId;
        MessageTemplate = template;
    }

    #region Properties

    public enum Type
    {
        LevelNumber = 10,
        CommonBuildable = 20,
        LastBuildable = 30,
    }

    public Type NotificationType { get; private set; }
    public string PlayerName { get; private set; }
    public string FacebookId { get; private set; }
    public MessageTemplate MessageTemplate { get; private set; }

    #endregion
}
