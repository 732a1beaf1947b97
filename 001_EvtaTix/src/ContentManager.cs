/*
 * Keeps one lookup of content entries, keyed by their content key. The entries come from
 * collections loaded from Resources, from an asset bundle that is already downloaded, or from a
 * streaming-assets bundle loaded asynchronously. Each load path records the asset name in
 * _loadedContentByName, so a later load of the same name returns early. It then hands the
 * collection to LoadFromContentCollection, which copies the entries into _allContent. Unloading
 * goes back through the same name to drop the entries and, where one exists, unload the bundle. An
 * application restart clears both dictionaries, and the non-generic subclass adds named UI content
 * and one-time prefab registration with UIManager.
 */
using Pantheon;
using EvtaTix.Utilities;
using System.Collections.Generic;
using UnityEngine;

public class ContentManager<ContentEntryType, CollectionType>
    where ContentEntryType : ContentEntry
    where CollectionType : ContentCollection<ContentEntryType>
{
    /// <summary>
    /// Pairs a loaded collection with the bundle it came from; LoadedAssetBundle is null when the
    /// collection came from Resources.
    /// </summary>
    public class LoadedContent
    {
        public AssetBundle LoadedAssetBundle;
        public CollectionType ContentCollection;
    }

    /// <summary>
    /// Holds the merged entries of all loaded collections, keyed by ContentKey; a later collection
    /// with the same key replaces the earlier entry.
    /// </summary>
    protected Dictionary<string, ContentEntryType> _allContent;
    /// <summary>
    /// Keyed by the asset name a load used, not by entry keys; the presence of a name here is what
    /// makes repeated loads of it return early.
    /// </summary>
    protected Dictionary<string, LoadedContent> _loadedContentByName;

    public ContentManager()
    {
        _allContent = new Dictionary<string, ContentEntryType>();
        _loadedContentByName = new Dictionary<string, LoadedContent>();

        // Each instance subscribes on its own, so a restart clears every manager that was built.
        Events.Instance.AddListener<ApplicationRestartEvent>(OnAppRestart);
    }

    public bool VerboseLog
    {
        get
        {
            return false;
        }
    }

    public void DebugInfoIfVerbose(string s)
    {
        if (VerboseLog)
        {
        }
    }

    public void OnAppRestart(ApplicationRestartEvent msg)
    {
        ClearAllContent();
    }

    public void LoadFromDownloadedAssetBundle(AssetBundle assetBundle, string assetName)
    {
        if (assetBundle == null)
        {
            EvtaTix.Utilities.DebugLog.LogError("Loading null bundle");
            return;
        }

        // The name is checked before the bundle's asset is read, so a second call with the same
        // name leaves the existing entries untouched.
        if (IsAssetBundleLoaded(assetName))
        {
            EvtaTix.Utilities.DebugLog.LogWarning($"LoadFromDownloadedAssetBundle already loaded, skipping: {assetName}");
            return;
        }

        // The cast throws InvalidCastException if the asset has another type, while an asset that
        // is not found comes back as null and passes the cast.
        CollectionType content = (CollectionType)assetBundle.LoadAsset(assetName);
        if (content == null)
        {
            EvtaTix.Utilities.DebugLog.LogError($"Failed to load content collection from asset: {assetBundle.name} {assetName}");
        }
        // The name is registered even when content is null, so later loads of it return early;
        // LoadFromContentCollection then logs the null and adds nothing.
        RegisterLoadedAssetBundle(assetName, assetBundle, content);

        LoadFromContentCollection(content);
    }

    private void ClearAllContent()
    {
        // Each collection gets UnloadContent before its bundle is unloaded; Unload(true) also
        // destroys the objects loaded from the bundle, so entries taken from it must not be used
        // afterwards.
        foreach (var item in _loadedContentByName)
        {
            if (item.Value.ContentCollection != null)
            {
                item.Value.ContentCollection.UnloadContent();
            }
            if (item.Value.LoadedAssetBundle != null)
            {
                item.Value.LoadedAssetBundle.Unload(true);
            }
        }
        // Both dictionaries are emptied together, so no name stays marked as loaded without its
        // entries.
        _allContent.Clear();
        _loadedContentByName.Clear();
    }

    public void LoadFromResources(string assetName)
    {
        if (assetName == null)
        {
            return;
        }

        // Drops everything from the first dot on: "Region1UI.asset" becomes "Region1UI", and
        // "a.b.c" becomes "a".
        assetName = assetName.Split('.')[0];

        // Unlike the streaming path, the name is not lowercased here, so these keys keep their
        // case.
        if (IsAssetBundleLoaded(assetName))
        {
            return;
        }

        //Never loads from resource if UseLocalAssetBundlesInEditor is true
        //Otherwise the game elements would end up being doubly initialized and throw duplicate item errors
        if (GameManager.UseLocalAssetBundlesInEditor)
        {
            return;
        }
        const string RootFolder = "Content/";
        string resourceString = RootFolder + assetName;
        // Resources.Load returns null when nothing is at Content/<name>, and the as cast also
        // gives null for an object of another type. Both cases are logged by
        // LoadFromContentCollection and still registered below.
        UnityEngine.Object assetLoadingHandle = Resources.Load(resourceString);
        LoadFromContentCollection(assetLoadingHandle as CollectionType);
        RegisterLoadedAssetBundle(assetName, null, assetLoadingHandle as CollectionType);
    }

    public void LoadFromStreamingAssetBundle(string folder, string assetName)
    {
        // Lowercased so the key matches the lookup in UnloadAssetBundleContent, which lowercases
        // its path as well.
        assetName = assetName.ToLower();

        if (IsAssetBundleLoaded(assetName))
        {
            EvtaTix.Utilities.DebugLog.LogWarning($"LoadFromStreamingAssetBundle already loaded, skipping: {assetName}");
            return;
        }

        //Never loads from streaming asset if UseLocalAssetBundlesInEditor is true
        //Otherwise the game elements would end up being doubly initialized and throw duplicate item errors
        if (GameManager.UseLocalAssetBundlesInEditor)
        {
            return;
        }
             
        string assetPath = folder + "/" + assetName;
        // The load finishes later. The name is registered only inside the callback, after both the
        // bundle and its asset are found, so a failed load leaves the name free for another try.
        SingletonGameObject<StreamingAssetsManager>.Instance.LoadStreamingAssetBundleAsync(
            assetPath,
            delegate (AssetBundle loadedAssetBundle) {
                if(loadedAssetBundle == null)
                {
                    EvtaTix.Utilities.DebugLog.LogError($"LoadFromStreamingAssetBundle failed to load from file: {assetPath}");
                    return;
                }
                CollectionType content = (CollectionType)loadedAssetBundle.LoadAsset(assetName);
                if (content == null)
                {
                    EvtaTix.Utilities.DebugLog.LogError($"LoadFromStreamingAssetBundle failed to load content: {assetName} from: {assetPath}");
                    return;
                }
                RegisterLoadedAssetBundle(assetName, loadedAssetBundle, content);

                LoadFromContentCollection(content); 
            }
        );
    }

    /// <summary>
    /// On a duplicate key the first registration is kept and the new bundle is not recorded here.
    /// </summary>
    private void RegisterLoadedAssetBundle(string key, AssetBundle assetBundle, CollectionType contentCollection)
    {
        if (_loadedContentByName.ContainsKey(key))
        {
            EvtaTix.Utilities.DebugLog.LogError($"Registering loaded asset bundle that's already been loaded: {key} {assetBundle}");
            return;
        }

        _loadedContentByName[key] = new LoadedContent
        {
            LoadedAssetBundle = assetBundle,
            ContentCollection = contentCollection
        };
    }

    private bool IsAssetBundleLoaded(string key)
    {
        return _loadedContentByName.ContainsKey(key);
    }

    /// <summary>
    /// Finds only names that were registered in lowercase. The entries are removed first, the
    /// bundle is unloaded only when UseLocalAssetBundlesInEditor is off, and the name is dropped
    /// last so it can be loaded again.
    /// </summary>
    protected void UnloadAssetBundleContent(string path)
    {
        path = path.ToLower();
        if (!IsAssetBundleLoaded(path))
        {
            EvtaTix.Utilities.DebugLog.LogError($"UnloadAssetBundleContent without loaded data: {path}");
            return;
        }

        UnloadContentCollection(_loadedContentByName[path].ContentCollection);
        if (!GameManager.UseLocalAssetBundlesInEditor)
        {
            _loadedContentByName[path].LoadedAssetBundle.Unload(true);
        }
        _loadedContentByName.Remove(path);
    }

    /// <summary>
    /// LoadFromContentCollection is used when the content is being loaded from already initialize content.
    /// This method registers every entry of the content collection with the content manager.
    /// </summary>
    /// <param name="contentCollection">The content collection.</param>
    public void LoadFromContentCollection(CollectionType contentCollection)
    {
        if (contentCollection == null)
        {
            EvtaTix.Utilities.DebugLog.LogError("Trying to load from null content collection");
            return;
        }

        // A MinClientVersion of 0 or less turns the check off. For example, MinClientVersion 120
        // on build 118 skips the whole collection, with no entries, no events and no
        // OnContentAdded; on build 120 it loads.
        if (contentCollection.MinClientVersion > 0 &&
            SingletonGameObject<GameManager>.Instance.ClientBuildNumber < contentCollection.MinClientVersion)
        {
            // Skip content that require higher client version
            return;
        }

        foreach (ContentEntryType entry in contentCollection.ContentItems)
        {
            // Null entries and empty keys are skipped one at a time, and the rest of the
            // collection still loads.
            if (entry == null || string.IsNullOrEmpty(entry.ContentKey))
            {
                EvtaTix.Utilities.DebugLog.LogError("Content or Content ID null... Skipping item...");
                continue;
            }

            if (ContainsItemId(entry.ContentKey))
            {
                EvtaTix.Utilities.DebugLog.LogWarning("Content Manager: Duplicate key detected: " + entry.ContentKey + ". Will override content.");
            }

            // The last write wins, so the order of loads decides which duplicate stays. A
            // UIContentLoadedEvent is then raised for each entry as it is stored, duplicates
            // included.
            _allContent[entry.ContentKey] = entry;

            // Notify UI that new content has been loaded
            Events.Instance.Raise(new UIContentLoadedEvent { ContentID = entry.ContentKey });
        }

        // Called once, after all entries are in _allContent, so anything it triggers can already
        // look them up.
        contentCollection.OnContentAdded();
    }

    /// <summary>
    /// Removes by key, not by instance: if another collection later replaced a key, that replacing
    /// entry is removed too. Keys that are not present are passed over.
    /// </summary>
    protected void UnloadContentCollection(CollectionType content)
    {
        foreach (ContentEntryType entry in content.ContentItems)
        {
            if (!_allContent.ContainsKey(entry.ContentKey))
            {
                continue;
            }

            _allContent.Remove(entry.ContentKey);
        }
    }

    /// <summary>
    /// A miss logs an error and returns null rather than throwing, so callers have to check for
    /// null.
    /// </summary>
    public ContentEntryType GetItem(string itemId)
    {
        if (!ContainsItemId(itemId))
        {
            EvtaTix.Utilities.DebugLog.LogError("Could not find Item Entry for requested Id: " + itemId);
            return null;
        }
        return _allContent[itemId];
    }

    public bool ContainsItemId(string itemId)
    {
        return _allContent.ContainsKey(itemId);
    }

    /// <summary>
    /// Returns an empty string when the id is missing or the entry is not an ItemEntry; otherwise
    /// ItemName is used as the localization key.
    /// </summary>
    public string GetLocalizedName(string itemId)
    {
        string localizedName = string.Empty;
        ItemEntry item = GetItem(itemId) as ItemEntry;
        if (item != null)
        {
            localizedName = LocalizationManager.GetString(item.ItemName);
        }

        return localizedName;
    }

    public string GetLocalizedPluralName(string itemId)
    {
        string localizedPluralName = string.Empty;
        ItemEntry item = GetItem(itemId) as ItemEntry;
        if (item != null)
        {
            // The plural key is ItemName with "_Plural" appended, so "Coin" looks up
            // "Coin_Plural".
            localizedPluralName = LocalizationManager.GetString(item.ItemName + "_Plural");
        }

        return localizedPluralName;
    }

    public void LoadSoundElements()
    {
        // Clears all content this manager holds, not only sound, before loading the current
        // region's sound content; with no current region the manager stays empty.
        ClearAllContent();

        RegionData currentRegionData = SingletonGameObject<PlayerPersistenceManager>.Instance.CurrentRegion;
        if(currentRegionData == null)
        {
            return;
        }
        string soundContentAssetBundleName = GameSceneManager.GetSoundContentAssetBundleName(currentRegionData.SceneName);
        LoadFromResources(soundContentAssetBundleName);
    }

    /// <summary>
    /// Unlike LoadSoundElements, existing content is kept and only added to.
    /// </summary>
    public void LoadUIElements()
    {
        RegionData currentRegionData = SingletonGameObject<PlayerPersistenceManager>.Instance.CurrentRegion;
        if (currentRegionData == null)
        {
            return;
        }
        string uiContentAssetBundleName = GameSceneManager.GetUIContentAssetBundleName(currentRegionData.SceneName);
        LoadFromResources(uiContentAssetBundleName);
    }

    /// <summary>
    /// The collection must be a UIContentCollection: for any other type the as cast gives null and
    /// the first loop throws. Popups, widgets, components and plain prefabs are registered with
    /// UIManager in that order.
    /// </summary>
    public void LoadPopupControllers(CollectionType contentCollection)
    {
        foreach (PopupController c in (contentCollection as UIContentCollection).PopupPrefabs)
        {
            SingletonGameObject<UIManager>.Instance.RegisterPopup(c);
        }

        foreach (WidgetController c in (contentCollection as UIContentCollection).WidgetPrefabs)
        {
            SingletonGameObject<UIManager>.Instance.RegisterWidget(c);
        }

        foreach (ComponentController c in (contentCollection as UIContentCollection).ComponentPrefabs)
        {
            SingletonGameObject<UIManager>.Instance.RegisterUIComponent(c);
        }

        foreach (GameObject go in (contentCollection as UIContentCollection).GameObjectPrefabs)
        {
            SingletonGameObject<UIManager>.Instance.RegisterGameObjectPrefab(go);
        }
    }

    /// <summary>
    /// Returns null for a missing id or an entry that is not an ItemEntry.
    /// </summary>
    public GameObject GetModel(string itemId)
    {
        GameObject model = null;
        ItemEntry item = GetItem(itemId) as ItemEntry;
        if(item != null)
        {
            model = item.Model;
        }

        return model;
    }

    /// <summary>
    /// As with GetModel, returns null for a missing id or an entry that is not an ItemEntry.
    /// </summary>
    public Sprite GetSprite(string itemId)
    {
        Sprite sprite = null;
        ItemEntry item = GetItem(itemId) as ItemEntry;
        if (item != null)
        {
            sprite = item.ItemSprite;
        }

        return sprite;
    }

    /// <summary>
    /// The callback must not add or remove content, since changing a Dictionary while enumerating
    /// it throws InvalidOperationException.
    /// </summary>
    public void IterateElements(System.Action<string, ContentEntry> itemMethod)
    {
        foreach(var item in _allContent)
        {
            itemMethod(item.Key, item.Value);
        }
    }
}

/// <summary>
/// The UI content: items with their names, sprites and models, and the popup, widget and component
/// prefabs that UIManager opens. The shared content is loaded at start, the region, board and
/// tutorial content as the player reaches them.
/// </summary>
public class ContentManager : ContentManager<ItemEntry, UIContentCollection>
{
    private const string SharedContentName = "SharedUI";
    private const string TutorialContentName = "TutorialUI";
    /// <summary>
    /// Board content names are this prefix plus the region id, so region 3 gives "BoardUI_Region3";
    /// UnloadBoardElements finds them by this prefix.
    /// </summary>
    private const string BoardContentPrefix = "BoardUI_Region";

    /// <summary>
    /// Holds the content names whose prefabs have already been given to UIManager. Nothing here
    /// clears it, so prefabs are registered at most once per name for the life of this manager.
    /// </summary>
    private readonly HashSet<string> _prefabsRegistered = new HashSet<string>();

    /// <summary>
    /// Returns null when there is no GameManager and the level editor is not in edit mode.
    /// </summary>
    public static ContentManager Instance
    {
        get
        {
            // Prefers the GameManager's instance and falls back to the level editor's.
            if (SingletonGameObject<GameManager>.Exists)
            {
                return SingletonGameObject<GameManager>.Instance.ContentManager;
            }

            if (EvtaTix.LevelEditor.LevelEditorManager.IsEditMode)
            {
                return SingletonGameObject<EvtaTix.LevelEditor.LevelEditorManager>.Instance.ContentManager;
            }

            return null;
        }
    }

    public void LoadSharedElements()
    {
        LoadElementsWithPrefabs(SharedContentName);
    }

    public void LoadTutorialElements()
    {
        LoadElementsWithPrefabs(TutorialContentName);
    }

    public void LoadBoardElements(int regionId)
    {
        LoadElementsWithPrefabs(BoardContentPrefix + regionId);
    }

    /// <summary>
    /// Drops the entries of every board content loaded; the prefabs stay registered.
    /// </summary>
    public void UnloadBoardElements()
    {
        // The keys are copied first because removing from a Dictionary while enumerating its keys
        // throws. Only the entries and the name are dropped and no bundle is unloaded, so the name
        // can be loaded from Resources again.
        foreach (string key in new List<string>(_loadedContentByName.Keys))
        {
            if (!key.StartsWith(BoardContentPrefix))
            {
                continue;
            }

            if (_loadedContentByName[key].ContentCollection != null)
            {
                UnloadContentCollection(_loadedContentByName[key].ContentCollection);
            }
            _loadedContentByName.Remove(key);
        }
    }

    /// <summary>
    /// Loads the region's UI content without registering its prefabs, and returns quietly when the
    /// id has no region data.
    /// </summary>
    public void ReloadRegionSpecificMapUIElements(int regionId)
    {
        RegionData regionData = SingletonGameObject<GameManager>.Instance.RegionDataManager.GetDataById(regionId);
        if (regionData != null)
        {
            LoadFromResources(GameSceneManager.GetUIContentAssetBundleName(regionData.SceneName));
        }
    }

    /// <summary>
    /// Registers the popups of the region's UI content, once.
    /// </summary>
    public void ReloadRegionSpecificPopupElements(int regionId)
    {
        RegionData regionData = SingletonGameObject<GameManager>.Instance.RegionDataManager.GetDataById(regionId);
        if (regionData != null)
        {
            LoadElementsWithPrefabs(GameSceneManager.GetUIContentAssetBundleName(regionData.SceneName));
        }
    }

    /// <summary>
    /// Loads a UI content resource and registers its prefabs with UIManager the first time.
    /// </summary>
    private void LoadElementsWithPrefabs(string contentName)
    {
        // Prefabs are registered only if the load left a non-null collection under this exact
        // name. With UseLocalAssetBundlesInEditor set, LoadFromResources returns early, so nothing
        // is registered unless the name was loaded some other way.
        LoadFromResources(contentName);

        LoadedContent loaded;
        if (!_prefabsRegistered.Contains(contentName)
            && _loadedContentByName.TryGetValue(contentName, out loaded) && loaded.ContentCollection != null)
        {
            LoadPopupControllers(loaded.ContentCollection);
            // Marked only after registration, so a later reload, such as one after
            // UnloadBoardElements, adds the entries again but not the prefabs.
            _prefabsRegistered.Add(contentName);
        }
    }
}
