using UnityEngine;

/// <summary>
/// A buildable's marker on the map: Completed (the building shown) once the player owns the
/// buildable. Once it is bought, StartBuildableTransition asks the map's sequence for the buildable's
/// cinematic (PlayBuildableCinematic) and, when that cinematic ends, the map moves on from the
/// marker (MapController.PostBuildableBuilt).
/// </summary>
public class BuildableMarker : MapMarker
{
    [SerializeField] private GameObject _unbuiltState;
    [SerializeField] private GameObject _builtState;

    private void Start()
    {
        RefreshState();
    }

    private RegionMarkerData GetMarkerData()
    {
        return SingletonGameObject<PlayerPersistenceManager>.Instance.CurrentRegion.GetRegionMarkerData(MarkerId);
    }

    protected override void RefreshState()
    {
        if (SingletonGameObject<PlayerPersistenceManager>.Instance.CurrentRegion.IsMarkerCompleted(GetMarkerData()))
        {
            SetState(State.Completed);
        }
        else
        {
            base.RefreshState();
        }
    }

    protected override bool SetState(State state)
    {
        if (!base.SetState(state))
        {
            return false;
        }

        if (_unbuiltState != null) _unbuiltState.SetActive(state != State.Completed);
        if (_builtState != null) _builtState.SetActive(state == State.Completed);
        return true;
    }

    public void StartBuildableTransition()
    {
        Events.Instance.AddListener<BuildableCinematicEndedEvent>(OnBuildableCinematicEnded);
        Events.Instance.Raise(new PlayBuildableCinematic { mapMarkerId = MarkerId });
    }

    private void OnBuildableCinematicEnded(BuildableCinematicEndedEvent e)
    {
        Events.Instance.RemoveListener<BuildableCinematicEndedEvent>(OnBuildableCinematicEnded);
        RefreshState();
        SingletonGameObject<MapController>.Instance.PostBuildableBuilt(GetMarkerData(), 0f);
    }

    protected override void OnDestroy()
    {
        Events.Instance.RemoveListener<BuildableCinematicEndedEvent>(OnBuildableCinematicEnded);
        base.OnDestroy();
    }
}
