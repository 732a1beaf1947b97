/*
 * Holds one asset bundle's name, region, lifecycle state and loaded AssetBundle. DownloadManager
 * makes the state changes, and the helpers here decide whether the bundle is available locally and
 * handle unloading.
 */
using UnityEngine;

public class DownloadedBundle
{
    /// <summary>
    /// Callers assign states directly; this class enforces no order of transitions.
    /// </summary>
    public enum State
    {
        Uninitialized, // Begin
        Error,
        Downloading,
        NeedsDownload, // Called with Bundle manifest
        LoadingFromCache,
        Cached, // Called when download OR cached load is completed
        Ready,
        InMemory,
    }
    
    public DownloadedBundle(string contentName)
    {
        ContentName = contentName;
        CurrentState = State.Uninitialized;
        BundledWithBuild = false;
    }

    public DownloadedBundle(string contentName, int regionId) : this(contentName)
    {
        RegionId = regionId;
    }

    public string ContentName { get; set; }

    public State CurrentState { get; set; }

    public AssetBundle AssetBundle { get; private set; }

    public bool UIContentLoaded { get; set; }
    
    public bool FTUEContentLoaded { get; set; }
    
    public bool BundledWithBuild { get; set; }
    
    public int RegionId { get; set; }

    /// <summary>
    /// Leaves the state at Ready; DownloadManager then sets InMemory.
    /// </summary>
    public void SetCachedBundle(AssetBundle assetBundle) {
        CurrentState = State.Ready;
        AssetBundle = assetBundle;
    }

    /// <summary>
    /// LoadingFromCache counts as local, so DownloadManager does not start a download while a cache
    /// load runs.
    /// </summary>
    public bool IsAvailableLocally()
    { 
        return CurrentState == State.InMemory ||
               CurrentState == State.Ready ||
               CurrentState == State.Cached ||
               CurrentState == State.LoadingFromCache;
    }
    
    /// <summary>
    /// Custom check for whether or not bundle download is allowed
    /// </summary>
    public virtual bool IsDownloadAllowed()
    {
        return true;
    }
    
    /// <summary>
    /// Unloads the cached asset bundle.
    /// </summary>
    public void Unload()
    {
        // Unload(false) frees the bundle but keeps assets already loaded from it; the state is not
        // changed here, and callers set it.
        if (AssetBundle != null)
        {
            AssetBundle.Unload(false);
            AssetBundle = null;
        }
    }
}
