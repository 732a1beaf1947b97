/*
 * Keeps FTUE enumeration entries shared across maps in a single dictionary, filled from a
 * downloaded asset bundle. _sharedContentLoaded makes LoadSharedDownloadableElements load only
 * once, until ResetSystem unloads the entries and clears the flag. GetFTUENumber reads the loaded
 * entries.
 */
using EvtaTix.LevelEditor;
using EvtaTix.Utilities;
using System.Collections.Generic;

/// <summary>
/// This manager will handle shared FTUE Content
/// Shared content includes enumerations referenced by multiple maps
/// </summary>
public class FTUESharedContentManager : BaseContentManager<FTUEEnumerationEntry>
{
    #region Variables
    /// <summary>
    /// Enumeration Elements referenced via ids
    /// </summary>
    private Dictionary<string, FTUEEnumerationEntry> _sharedEnumerationDict;
    /// <summary>
    /// True only after a bundle load succeeded; every later load attempt overwrites it.
    /// </summary>
    private bool _sharedContentLoaded;
    #endregion

    #region Static Variables/Functions
    public static FTUESharedContentManager Instance
    {
        get
        {
            if (SingletonGameObject<GameManager>.Exists)
            {
                return SingletonGameObject<GameManager>.Instance.FTUESharedContentManager;
            }
            if (LevelEditorManager.IsEditMode)
            {
                return SingletonGameObject<LevelEditorManager>.Instance.FTUESharedContentManager;
            }
            DebugLog.LogError("Missing FTUESharedContentManager class...");
            return null;
        }
    }
    #endregion

    #region Abstract Implementation 
    protected override void Initialize()
    {
        _sharedEnumerationDict = new Dictionary<string, FTUEEnumerationEntry>();
        _allContent.Add(_sharedEnumerationDict);
    }

    /// <summary>
    /// Clearing the flag lets the next LoadSharedDownloadableElements call load the bundle again.
    /// </summary>
    protected override void ResetSystem()
    {
        UnloadElements(_sharedEnumerationDict);
        _sharedContentLoaded = false;
    }

    protected override bool LoadAssetBundleContent(Dictionary<string, FTUEEnumerationEntry> dict, string path, UnityEngine.AssetBundle bundle = null)
    {
        bool success = false;
        if (GameManager.UseLocalAssetBundlesInEditor)
        {

        }
        else if (bundle != null)
        {
            FTUEEnumerationCollection ftueEnumerationCollection = bundle.LoadAsset<FTUEEnumerationCollection>(path);
            if (ftueEnumerationCollection == null)
            {
                DebugLog.LogError("Error unpacking asset bundle - " + path);
            }
            else
            {
                success = LoadFromContentCollection(ftueEnumerationCollection, dict);
            }
        }

        // A failed load sets the flag to false, so the next request tries again.
        _sharedContentLoaded = success;
        return success;
    }
    #endregion

    /// <summary>
    /// Once content has loaded, it returns true without touching the given bundle.
    /// </summary>
    public bool LoadSharedDownloadableElements(string bundlepath, UnityEngine.AssetBundle bundle = null)
    {
        if(_sharedContentLoaded)
        {
            return true;
        }
        return LoadAssetBundleContent(_sharedEnumerationDict, bundlepath, bundle);
    }

    /// <summary>
    /// Returns the entry's Number for the given ID, or logs and returns null when the ID is not
    /// loaded.
    /// </summary>
    public string GetFTUENumber(string ftueId)
    {
        FTUEEnumerationEntry entry = GetItem(ftueId);
        if(entry != null)
        {
            return entry.Number;
        }
        DebugLog.LogError("ERROR: Cannot find FTUE ID: " + ftueId);
        return null;
    }
}
