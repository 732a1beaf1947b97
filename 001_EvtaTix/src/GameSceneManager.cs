using System;
using System.Collections.Generic;
using EvtaTix.Utilities;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Loads the game's scenes: the start-up scene, the map scene of a region and the board. Map scenes
/// are registered per region while the region data loads; a scene that ships with the build counts
/// as cached, any other one is a downloadable bundle that DownloadManager fetches.
/// </summary>
public class GameSceneManager : SingletonGameObject<GameSceneManager>
{
    public enum SceneType
    {
        Startup,
        AssetBundleMap,
        MapScene,
        BoardScene
    }

    public const string StartupSceneName = "Startup";
    public const string BoardSceneName = "BoardScene";
    /// <summary>
    /// The generic game mode's top screen, which the level editor's board loads: its sessions have no
    /// region (they play as the first region, whose top screen it is).
    /// </summary>
    private const string GenericModeTopScreenName = "GenericModeTopScreen";
    private const string SharedDownloadableUIBundleName = "shareddownloadableui";
    private const string SharedFTUEAssetName = "FTUEEnumerations";
    private const string LanguagesAssetBundleName = "languages";

    /// <summary>
    /// Map scenes that ship with the build, as the build settings list them.
    /// </summary>
    [SerializeField] private List<string> _bundledMapScenes = new List<string>();

    private readonly Dictionary<string, RegionData> _mapScenesByName = new Dictionary<string, RegionData>();
    private SceneType _loadingSceneType;

    public SceneType CurrentSceneType { get; private set; }

    /// <summary>
    /// Runs after a scene loaded through LoadScene has finished loading.
    /// </summary>
    public event Action<SceneType> OnSceneLoadedAction;

    private void Awake()
    {
        SceneManager.sceneLoaded += OnSceneLoaded;
    }

    public override void OnDestroy()
    {
        SceneManager.sceneLoaded -= OnSceneLoaded;
        base.OnDestroy();
    }

    public void LoadInitialStartup()
    {
        LoadScene(SceneType.Startup);
    }

    public void LoadScene(SceneType sceneType)
    {
        string sceneName;
        switch (sceneType)
        {
            case SceneType.Startup:
                sceneName = StartupSceneName;
                break;
            case SceneType.BoardScene:
                sceneName = BoardSceneName;
                Events.Instance.Raise(new SceneEvent { Event = SceneEvent.EventType.BOARD_SCENE_LOAD_BEGIN });
                break;
            default:
                RegionData region = SingletonGameObject<PlayerPersistenceManager>.Instance.CurrentRegion;
                if (region == null)
                {
                    DebugLog.LogError("No current region to load the map scene of");
                    return;
                }
                sceneName = region.SceneName;
                sceneType = _bundledMapScenes.Contains(sceneName) ? SceneType.MapScene : SceneType.AssetBundleMap;
                break;
        }

        _loadingSceneType = sceneType;
        SceneManager.LoadScene(sceneName);
    }

    public void LoadHighestAvailableMapScene()
    {
        RegionDataManager regionDataManager = SingletonGameObject<GameManager>.Instance.RegionDataManager;
        regionDataManager.CalculateHighestUnlockedRegionId();
        LoadMapSceneIfAvailable(regionDataManager.GetHighestUnlockedRegionId());
    }

    public void LoadCurrentMapScene(bool reloadContent)
    {
        LoadScene(SceneType.MapScene);
    }

    /// <summary>
    /// Makes the region current and loads its map scene. Returns false when the region is unknown,
    /// disabled or its scene is not on this device; regionId 0 stands for the highest unlocked
    /// region. A scene not on the device yet is downloaded first (DownloadManager shows the
    /// download's progress), and the map loads once it is there.
    /// </summary>
    public bool LoadMapSceneIfAvailable(int regionId = 0)
    {
        RegionDataManager regionDataManager = SingletonGameObject<GameManager>.Instance.RegionDataManager;
        if (regionId == 0)
        {
            regionId = regionDataManager.GetHighestUnlockedRegionId();
        }

        RegionData regionData = regionDataManager.GetDataById(regionId);
        if (regionData == null || !regionData.Enabled)
        {
            DebugLog.LogWarning("Region not available: " + regionId);
            return false;
        }

        if (!IsDownloadableSceneCached(regionData.SceneName))
        {
            DebugLog.LogWarning("Map scene not downloaded yet: " + regionData.SceneName);
            SingletonGameObject<DownloadManager>.Instance.AssertContentAvailableLocally(
                new List<string> { GetMapSceneAssetBundleUrl(regionData.SceneName) },
                I2.Loc.ScriptLocalization.Get(regionData.Name),
                () => LoadMapSceneIfAvailable(regionId),
                null);
            return false;
        }

        SingletonGameObject<PlayerPersistenceManager>.Instance.SetCurrentRegion(regionId);
        LoadScene(SceneType.MapScene);
        return true;
    }

    /// <summary>
    /// Registers a region's map scene with DownloadManager: a scene of the build is registered as
    /// cached, any other one has its bundle manifest fetched.
    /// </summary>
    public void RegisterMapScene(RegionData regionData)
    {
        _mapScenesByName[regionData.SceneName] = regionData;

        string url = GetMapSceneAssetBundleUrl(regionData.SceneName);
        if (_bundledMapScenes.Contains(regionData.SceneName))
        {
            DownloadedBundle bundle = new DownloadedBundle(regionData.SceneName, regionData.DataId);
            bundle.BundledWithBuild = true;
            bundle.CurrentState = DownloadedBundle.State.Cached;
            SingletonGameObject<DownloadManager>.Instance.AddExistingBundle(url, bundle);
        }
        else if (!SingletonGameObject<DownloadManager>.Instance.IsBundleRegistered(url))
        {
            SingletonGameObject<DownloadManager>.Instance.AddNewBundle(url, regionData.SceneName, DownloadManager.AssetType.Scene, regionData.DataId);
        }
    }

    public bool IsDownloadableSceneCached(string sceneName)
    {
        return _bundledMapScenes.Contains(sceneName)
            || SingletonGameObject<DownloadManager>.Instance.IsBundleCached(GetMapSceneAssetBundleUrl(sceneName));
    }

    /// <summary>
    /// Loads the current region's game mode top screen over the board and returns its scene name,
    /// for the board to unload.
    /// </summary>
    public string LoadGameModeTopScreen()
    {
        if (EvtaTix.LevelEditor.LevelEditorManager.IsEditMode)
        {
            SceneManager.LoadSceneAsync(GenericModeTopScreenName, LoadSceneMode.Additive);
            return GenericModeTopScreenName;
        }

        RegionData region = SingletonGameObject<PlayerPersistenceManager>.Instance.CurrentRegion;
        if (region == null || region.TopScreens == null || region.TopScreens.Length == 0)
        {
            DebugLog.LogError("Current region defines no top screen");
            return string.Empty;
        }

        string sceneName = region.TopScreens[0];
        SceneManager.LoadSceneAsync(sceneName, LoadSceneMode.Additive);
        return sceneName;
    }

    /// <summary>
    /// Brings the shared downloadable UI bundle up to date and loads the shared FTUE data from it,
    /// then raises SharedDownloadableUIReadyEvent. A failed download is reported by GameCaching.
    /// </summary>
    public void UpdateSharedUIAssetBundle()
    {
        SingletonGameObject<GameManager>.Instance.Caching.LoadLatestAssetBundle(SharedDownloadableUIBundleName,
            delegate (AssetBundle assetBundle)
            {
                FTUESharedContentManager.Instance.LoadSharedDownloadableElements(SharedFTUEAssetName, assetBundle);
                Events.Instance.Raise(new SharedDownloadableUIReadyEvent());
            },
            delegate
            {
                DebugLog.LogError("Error loading shared UI asset bundle");
            });
    }

    public static string GetUIContentAssetBundleName(string sceneName)
    {
        return sceneName + "_UIContent";
    }

    public static string GetSoundContentAssetBundleName(string sceneName)
    {
        return sceneName + "_SoundContent";
    }

    public static string GetRemoteLanguagesAssetBundleUrl()
    {
        return LanguagesAssetBundleName;
    }

    public static string GetMapSceneAssetBundleUrl(string sceneName)
    {
        return sceneName.ToLower();
    }

    /// <summary>
    /// Only loads started by LoadScene change the current scene type; additive loads such as the
    /// top screen leave it.
    /// </summary>
    private void OnSceneLoaded(Scene scene, LoadSceneMode mode)
    {
        if (mode == LoadSceneMode.Additive)
        {
            return;
        }

        CurrentSceneType = _loadingSceneType;

        if (CurrentSceneType == SceneType.MapScene || CurrentSceneType == SceneType.AssetBundleMap)
        {
            ContentManager.Instance.ReloadRegionSpecificPopupElements(SingletonGameObject<PlayerPersistenceManager>.Instance.CurrentRegion.DataId);
            SingletonGameObject<GameManager>.Instance.SoundContentManager.LoadSoundElements();
        }

        Events.Instance.Raise(new SceneEvent { Event = SceneEvent.EventType.LEVEL_WAS_LOADED });
        if (CurrentSceneType == SceneType.BoardScene)
        {
            Events.Instance.Raise(new SceneTypeLoadEvent { Event = SceneTypeLoadEvent.EventType.BOARD });
        }
        else if (CurrentSceneType != SceneType.Startup)
        {
            Events.Instance.Raise(new SceneTypeLoadEvent { Event = SceneTypeLoadEvent.EventType.MAP });
        }

        if (OnSceneLoadedAction != null)
        {
            OnSceneLoadedAction(CurrentSceneType);
        }
    }
}
