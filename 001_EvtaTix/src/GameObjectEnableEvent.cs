/*
 * A request to show or hide the game object with a matching name. Both values are fixed at
 * construction and are exposed only through getters.
 */
using UnityEngine;

public class GameObjectEnableEvent : GameEvent
{
    public GameObjectEnableEvent(bool enable, string gameObjectName)
    {
        _enable = enable;
        _gameObjectName = gameObjectName;
    }

    #region Properties

    public bool Enable
    {
        get { return _enable; }
    }

    public string GameObjectName
    {
        get { return _gameObjectName; }
    }

    #endregion

    #region Field Declarations

    private bool _enable;
    private string _gameObjectName;

    #endregion
}
