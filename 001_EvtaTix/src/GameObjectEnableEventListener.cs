/*
 * Subscribes to GameObjectEnableEvent for the component's lifetime. It toggles a configured root
 * object when the event names this object.
 */
using UnityEngine;

public class GameObjectEnableEventListener : MonoBehaviour
{
    #region Serializable fields

    [SerializeField]
    private GameObject _root;

    [SerializeField]
    private bool _checkForClone;

    #endregion

    #region Event Handling Methods

    private void Awake()
    {
        Events.Instance.AddListener<GameObjectEnableEvent>(OnGameObjectEnableEvent);
    }

    private void OnDestroy()
    {
        // Unsubscribing here keeps the hub from calling into a destroyed component.
        Events.Instance.RemoveListener<GameObjectEnableEvent>(OnGameObjectEnableEvent);
    }

    private void OnGameObjectEnableEvent(GameObjectEnableEvent eventMessage)
    {
        var name = eventMessage.GameObjectName;
        // Instantiated copies get a "(Clone)" suffix, so an event naming "Door" must match an
        // object called "Door(Clone)".
        if (_checkForClone)
        {
            name += "(Clone)";
        }
        if (name == gameObject.name)
        {
            _root.SetActive(eventMessage.Enable);
        }
    }

    #endregion
}
