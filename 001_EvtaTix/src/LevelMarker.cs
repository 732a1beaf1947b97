using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A level's marker on the map. Its state follows the player's progress: Completed once the level is
/// won, Enabled when the marker it depends on is completed, Disabled before; each state shows its own
/// object, and the marker shows the level's display number. A level won for the first time sends its
/// energy from its marker to the map's energy meter, which tells the map when its bar has filled
/// (LevelMarkerAnimationCompleteEvent), for the character to go on to the next marker.
/// </summary>
public class LevelMarker : MapMarker
{
    [SerializeField] private Text _displayNumber;
    [SerializeField] private GameObject _disabledState;
    [SerializeField] private GameObject _enabledState;
    [SerializeField] private GameObject _completedState;

    public override void Awake()
    {
        base.Awake();
        Events.Instance.AddListener<PreTransitionToNextMarker>(OnPreTransitionToNextMarker);
    }

    protected override void OnDestroy()
    {
        Events.Instance.RemoveListener<PreTransitionToNextMarker>(OnPreTransitionToNextMarker);
        base.OnDestroy();
    }

    private void OnPreTransitionToNextMarker(PreTransitionToNextMarker e)
    {
        if (e.finishedMapMarkerId != MarkerId)
        {
            return;
        }

        // The meter lifts the block once its bar has filled.
        SingletonGameObject<UIManager>.Instance.BlockAllInput(UIManager.BlockInputType.LevelMarker);
        FindObjectOfType<MapEnergyMeter>().EnergyTransferStep1(transform.position);
    }

    private void Start()
    {
        LevelMarkerData data = GetMarkerData();
        if (data != null && _displayNumber != null)
        {
            _displayNumber.text = data.DisplayNumber.ToString();
        }

        RefreshState();
    }

    private LevelMarkerData GetMarkerData()
    {
        return SingletonGameObject<PlayerPersistenceManager>.Instance.CurrentRegion.GetRegionMarkerData(MarkerId) as LevelMarkerData;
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

        if (_disabledState != null) _disabledState.SetActive(state == State.Disabled);
        if (_enabledState != null) _enabledState.SetActive(state == State.Enabled);
        if (_completedState != null) _completedState.SetActive(state == State.Completed);
        return true;
    }
}
