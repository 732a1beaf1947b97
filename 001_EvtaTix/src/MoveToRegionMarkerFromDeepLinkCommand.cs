/// <summary>
/// A deep link's turn in the command queue: on the map of the link's region (the world), moves
/// the camera to the marker the link names; from another region, loads that region's map.
/// </summary>
public class MoveToRegionMarkerFromDeepLinkCommand : CommandQueue.Command
{
    private const float MoveDuration = 1.0f;

    private readonly int _worldId;
    private readonly int _regionId;
    private readonly bool _showUI;

    public MoveToRegionMarkerFromDeepLinkCommand(int worldId, int regionId, bool showUI, int priority) : base(priority)
    {
        _worldId = worldId;
        _regionId = regionId;
        _showUI = showUI;
    }

    public override void Execute()
    {
        if (SingletonGameObject<PlayerPersistenceManager>.Instance.CurrentRegion.DataId != _worldId || !SingletonGameObject<MapController>.Exists)
        {
            SingletonGameObject<GameSceneManager>.Instance.LoadMapSceneIfAvailable(_worldId);
            return;
        }

        SingletonGameObject<MapController>.Instance.MoveCameraToMarkerId(_regionId, MoveDuration, _showUI, false, 0.0f, true, _showUI);
    }
}
