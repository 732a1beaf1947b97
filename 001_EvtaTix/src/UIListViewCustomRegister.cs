using UnityEngine;

public class UIListViewCustomRegister : MonoBehaviour
{
    /// <summary>
    /// Multicast delegate: every registered callback runs on each resize.
    /// </summary>
    private System.Action _listResizedCallback;

    /// <summary>
    /// Call when the list is going to be resized
    /// </summary>
    /// <param name="resizeCallback">Callback method to turn off auto refresh</param>
    public void RegisterListResizeCallback(System.Action resizeCallback)
    {
        // Registering the same method twice makes it run twice; each unregister removes one copy.
        _listResizedCallback += resizeCallback;
    }

    /// <summary>
    /// Call after the list has been resized, so we can turn auto refresh back on
    /// </summary>
    /// <param name="resizeCallback">Callback method to restore auto refresh</param>
    public void UnregisterListResizeCallback(System.Action resizeCallback)
    {
        _listResizedCallback -= resizeCallback;
    }

    public void RunResizeCallbacks()
    {
        // Null once every callback has been unregistered.
        if (_listResizedCallback != null)
        {
            _listResizedCallback();
        }
    }
}
