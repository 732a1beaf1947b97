/*
 * Holds the first-time-user-experience entries in two dictionaries: static entries loaded once
 * from Resources when the manager is built, and entries for one region at a time. A region's
 * content comes from a downloaded asset bundle if a URL was registered for its name through
 * LoadDownloadedRegionSpecificElements, and otherwise from the app-bundled Resources table.
 * LoadRegionSpecificFTUE always unloads the current region before loading another, and
 * _regionFTUEContentLoaded names the region the dictionary belongs to. Every load path goes
 * through LoadFromContentCollection, which links each entry's trigger back to the entry's ItemID.
 */
using EvtaTix.LevelEditor;
using EvtaTix.Utilities;
using System.Collections.Generic;

public class FTUEContentManager : BaseContentManager<FTUEItemEntry>
{
    #region Variables
    /// <summary>
    /// Dictionary of a region's FTUE Elements referenced via ids
    /// </summary>
    private Dictionary<string, FTUEItemEntry> _regionFTUEElementsDict;
    /// <summary>
    /// Dictionary of Static FTUE Elements referenced via ids
    /// </summary>
    private Dictionary<string, FTUEItemEntry> _staticFTUEElementsDict;
    /// <summary>
    /// Maps a region content name to the bundle URL it was registered with; the first URL given for
    /// a name is kept.
    /// </summary>
    private Dictionary<string, string> _regionSpecificContentPaths;
    /// <summary>
    /// Name of the region whose entries the region dictionary holds or is loading; empty after an
    /// unload.
    /// </summary>
    private string _regionFTUEContentLoaded;

    private struct BundledContentInfo
    {
        public string path;
        public bool isStatic;
    }

    // Keys are asset file names matched against contentName; entries with isStatic false load
    // only on request as region content. Filled where it is declared: Initialize runs from the
    // base constructor, before this class's constructor body, and reads it.
    private Dictionary<string, BundledContentInfo> _appBundledContentPaths = new Dictionary<string, BundledContentInfo>
    {
        { "map_r1_jungle_ftue.asset", new BundledContentInfo { path = "Redemption/FTUEContent/Map_R1_Jungle_FTUE", isStatic = false } },
        { "noregion_ftue.asset", new BundledContentInfo { path = "Redemption/FTUEContent/NoRegion_FTUE", isStatic = true } },
    };
    #endregion

    #region Static Variables/Functions
    /// <summary>
    /// Prefers the GameManager's copy, falls back to the level editor's copy in edit mode, and
    /// otherwise logs and returns null, so callers must handle null.
    /// </summary>
    public static FTUEContentManager Instance
    {
        get
        {
            if (SingletonGameObject<GameManager>.Exists)
            {
                return SingletonGameObject<GameManager>.Instance.FTUEContentManager;
            }
            if (LevelEditorManager.IsEditMode)
            {
                return SingletonGameObject<LevelEditorManager>.Instance.FTUEContentManager;
            }
            DebugLog.LogError("Missing FTUEContentManager class...");
            return null;
        }
    }
    #endregion

    public FTUEContentManager()
    {
    }

    #region Abstract Implementation 
    protected override void Initialize()
    {
        _regionFTUEElementsDict = new Dictionary<string, FTUEItemEntry>();
        _staticFTUEElementsDict = new Dictionary<string, FTUEItemEntry>();
        _regionSpecificContentPaths = new Dictionary<string, string>();

        // Registering both dictionaries hands them to the base class's shared content list.
        _allContent.Add(_regionFTUEElementsDict);
        _allContent.Add(_staticFTUEElementsDict);

        LoadStaticBundledFTUE();
    }

    protected override void ResetSystem()
    {
        UnloadRegionSpecificFTUE();
    }

    /// <summary>
    /// After a successful base load, each entry that has a trigger is told the ItemID it belongs
    /// to. The loop covers the whole dictionary, so entries already there are visited again.
    /// </summary>
    protected override bool LoadFromContentCollection(ContentCollection<FTUEItemEntry> contentCollection, Dictionary<string, FTUEItemEntry> dict)
    {
        bool success = base.LoadFromContentCollection(contentCollection, dict);
        if (success)
        {
            foreach (var pair in dict)
            {
                if(pair.Value.Trigger != null)
                {
                    pair.Value.Trigger.SetSequenceToTrigger(pair.Value.ItemID);
                }
            }
        }
        return success;
    }

    /// <summary>
    /// Returns true only when a bundle is passed in, the editor flag is off, the asset at path
    /// loads as an FTUEContentCollection and the collection load succeeds.
    /// </summary>
    protected override bool LoadAssetBundleContent(Dictionary<string, FTUEItemEntry> dict, string path, UnityEngine.AssetBundle bundle = null)
    {
        bool success = false;
        if (GameManager.UseLocalAssetBundlesInEditor)
        {
        }
        else if (bundle != null)
        {
            FTUEContentCollection ftueContentCollection = bundle.LoadAsset<FTUEContentCollection>(path);
            if (ftueContentCollection == null)
            {
                DebugLog.LogError("Error unpacking asset bundle - " + path);
            }
            else
            {
                success = LoadFromContentCollection(ftueContentCollection, dict);
            }
        }

        return success;
    }
    #endregion

    /// <summary>
    /// Only records where the region's bundle lives and always returns true. The bundle itself is
    /// fetched later, by LoadRegionSpecificFTUE.
    /// </summary>
    public bool LoadDownloadedRegionSpecificElements(string contentName, string bundleUrl, UnityEngine.AssetBundle bundle = null)
    {
        if (!_regionSpecificContentPaths.ContainsKey(contentName))
        {
            _regionSpecificContentPaths.Add(contentName, bundleUrl);
        }
        return true;
    }

    /// <summary>
    /// Only entries flagged isStatic are loaded here; region entries from the same table wait for
    /// LoadRegionSpecificFTUE.
    /// </summary>
    private void LoadStaticBundledFTUE()
    {
        FTUEContentCollection ftueContentCollection;
        foreach (var pair in _appBundledContentPaths)
        {
            var contentInfo = pair.Value;
            if (contentInfo.isStatic)
            {
                ftueContentCollection = UnityEngine.Resources.Load<FTUEContentCollection>(contentInfo.path);
                LoadFromContentCollection(ftueContentCollection, _staticFTUEElementsDict);
            }
        }
    }

    public void LoadRegionSpecificFTUE(string contentName)
    {
        if (_regionFTUEContentLoaded == contentName)
        {
            return; //Already loaded
        }

        // Unloads before loading, so the region dictionary never mixes entries from two regions.
        UnloadRegionSpecificFTUE();

        // A registered download URL takes precedence over the app-bundled table. For example,
        // "map_r1_jungle_ftue.asset" with no URL registered loads at once from Resources, while a
        // name found in neither table leaves nothing loaded.
        if (!_regionSpecificContentPaths.ContainsKey(contentName))
        {
            if (_appBundledContentPaths.ContainsKey(contentName))
            {
                FTUEContentCollection ftueContentCollection = UnityEngine.Resources.Load<FTUEContentCollection>(_appBundledContentPaths[contentName].path);
                LoadFromContentCollection(ftueContentCollection, _regionFTUEElementsDict);
                _regionFTUEContentLoaded = contentName;
            }
            return;
        }

        // Set before the load starts and even if it fails, so a later request for the same name
        // returns early and does not retry.
        _regionFTUEContentLoaded = contentName;
        // The bundle load may finish after this method returns, so the region dictionary can still
        // be empty right after the call. A load that finishes after another region was requested
        // leaves the dictionary to that region.
        GameManager.Instance.Caching.LoadLatestAssetBundle(_regionSpecificContentPaths[contentName], (assetBundle) =>
        {
            if (_regionFTUEContentLoaded == contentName)
            {
                // The content name doubles as the asset's name inside the bundle.
                LoadAssetBundleContent(_regionFTUEElementsDict, contentName, assetBundle);
            }
            // Unload(false) frees the bundle's data but keeps the assets already loaded from it.
            assetBundle.Unload(false);
        },
        () =>
        {
            DebugLog.LogError("Error loading map specific bundle: " + _regionSpecificContentPaths[contentName]);
        });
    }

    /// <summary>
    /// Each entry's trigger releases its asset before the dictionary goes to the base unload.
    /// </summary>
    protected override void UnloadElements(Dictionary<string, FTUEItemEntry> dict)
    {
        foreach(var item in dict.Values)
        {
            if(item != null && item.Trigger != null)
            {
                item.Trigger.UnloadAsset();
            }
        }
        base.UnloadElements(dict);
    }

    public void UnloadRegionSpecificFTUE()
    {
        // Unloading is skipped for an empty dictionary, but the loaded name is still cleared, so a
        // later request for the same region loads it again.
        if (_regionFTUEElementsDict != null && _regionFTUEElementsDict.Count > 0)
        {
            UnloadElements(_regionFTUEElementsDict);
        }
        _regionFTUEContentLoaded = string.Empty;
    }

    public bool ItemExists(string itemId)
    {
        return ContainsItemId(itemId);
    }

    /// <summary>
    /// Visits only the region entries; the static entries are left out.
    /// </summary>
    public void IterateFTUEElements(System.Action<string, FTUEItemEntry> itemMethod)
    {
        foreach(var element in _regionFTUEElementsDict)
        {
            itemMethod.Invoke(element.Key, element.Value);
        }
    }
}
