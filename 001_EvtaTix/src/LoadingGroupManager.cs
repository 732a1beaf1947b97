using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// The loading screen shown between scenes, by the name of the transition it covers.
/// </summary>
public class LoadingGroupManager : SingletonGameObject<LoadingGroupManager>
{
    public bool IsLoading { get; private set; }

    public bool IsShowing { get; private set; }

    /// <summary>
    /// Hides the named transition's screen after the delay, then calls onHidden.
    /// </summary>
    public void HideLoadingScreen(string transitionName, Action onHidden, float delay)
    {
        StartCoroutine(HideAfter(onHidden, delay));
    }

    private IEnumerator HideAfter(Action onHidden, float delay)
    {
        yield return new WaitForSeconds(delay);
        IsLoading = false;
        IsShowing = false;
        if (onHidden != null)
        {
            onHidden();
        }
    }
}
