using System;
using UnityEngine;

/// <summary>
/// The loading screens shown over a scene change (its children, by name). While one loads or shows,
/// the map ignores the campsite button; HideLoadingScreen takes the named screen down.
/// </summary>
public class LoadingGroupManager : SingletonGameObject<LoadingGroupManager>
{
    public bool IsLoading { get; private set; }

    public bool IsShowing { get; private set; }

    public void HideLoadingScreen(string screenName, Action onHidden)
    {
        Transform screen = transform.Find(screenName);
        if (screen != null)
        {
            screen.gameObject.SetActive(false);
        }

        IsLoading = false;
        IsShowing = false;
        if (onHidden != null)
        {
            onHidden();
        }
    }
}
