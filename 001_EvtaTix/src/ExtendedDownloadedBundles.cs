/*
 * Subclasses of DownloadedBundle that DownloadManager picks by asset type. Only CharacterBundle
 * changes behaviour, by limiting when its download is allowed.
 */
using EvtaTix.Constants;

public class CharacterBundle : DownloadedBundle
{
    public CharacterBundle(string contentName) : base(contentName) { }

    /// <summary>
    /// Both checks must pass: the region criteria for the upper-cased content name ("abc" is
    /// checked as "ABC"), and completion of the minimum level set for character downloads.
    /// </summary>
    public override bool IsDownloadAllowed()
    {
        if (!SingletonGameObject<CharacterManager>.Instance.HasMetRegionCriteria(ContentName.ToUpper()))
        {
            return false;
        }
        
        if (!SingletonGameObject<PlayerPersistenceManager>.Instance
            .HasPlayerCompletedLevel(Constants.MinLevelIdForCharacterDownload))
        {
            return false;
        }

        return true;
    }
}

public class FTUEAssetBundle : DownloadedBundle
{
    public FTUEAssetBundle(string contentName) : base(contentName) { }
    /// <summary>
    /// Only FTUE and GameMode bundles have the regionId overloads; DownloadManager uses the
    /// single-argument form and sets RegionId afterwards.
    /// </summary>
    public FTUEAssetBundle(string contentName, int regionId) : base(contentName, regionId) { }
}

public class GameModeAssetBundle : DownloadedBundle
{
    public GameModeAssetBundle(string contentName) : base(contentName) { }
    public GameModeAssetBundle(string contentName, int regionId) : base(contentName, regionId) { }
}

/// <summary>
/// A region's map scene, downloaded when the region's scene is not in the build.
/// </summary>
public class MapSceneBundle : DownloadedBundle
{
    public MapSceneBundle(string contentName) : base(contentName) { }
}

public class UIAssetBundle : DownloadedBundle
{
    public UIAssetBundle(string contentName) : base(contentName) { }
}
