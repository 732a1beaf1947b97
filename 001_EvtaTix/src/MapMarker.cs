/*
 * Keeps a map marker's interactivity in line with its state. RefreshState asks the GameManager's
 * region data whether this MarkerId's dependency is met in the player's current region, and passes
 * Enabled or Disabled to SetState. SetState switches the colliders cached in Awake. Subclasses can
 * override RefreshState and SetState to add states or react to changes. The dot-marker and
 * collider-expansion helpers work on serialized references and on those same cached colliders.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using EvtaTix.Utilities;

/// <summary>
/// Base for map markers. It registers itself with the map geometry manager and re-evaluates its
/// state whenever the player's inventory changes, or a sequence asks for it. A tap on it goes to the
/// map (MapController.OnMarkerClicked).
/// </summary>
public abstract class MapMarker : MonoBehaviour, IPointerClickHandler
{
    public static readonly string LAYER_NAME    = "MapMarker";

    /// <summary>
    /// Invalid is value 0, the default of _currentState, so the first SetState call with any other
    /// state always counts as a change.
    /// </summary>
    public enum State
    {
        Invalid         = 0,
        Disabled        = 1,
        Enabled         = 2,
        Completed       = 3,
    }

    [SerializeField]
    protected int                   _markerId;
    public int MarkerId
    {
        get { return _markerId; }
        set { _markerId = value; }
    }

    [SerializeField]
    protected float                 _splineDistance;
    public float SplineDistance
    {
        get { return _splineDistance; }
        set { _splineDistance = value; }
    }

    [SerializeField]
    protected float                 _characterSplineDistance;
    public float CharacterSplineDistance
    {
        get { return _characterSplineDistance; }
        set { _characterSplineDistance = value; }
    }

    [SerializeField]
    private float                   _timeToNextMarkerOffset;
    public float TimeToNextMarkerOffset
    {
        get { return _timeToNextMarkerOffset; }
        set { _timeToNextMarkerOffset = value; }
    }

    private State                  _currentState;
    public State CurrentState
    {
        get { return _currentState; }
    }

    //Expanded state items
    //Active height 
    [SerializeField]
    private float _colliderActiveHeight = 9.0f;
    [SerializeField]
    //Y center 
    private float _colliderActiveCenterY = 3.0f;

    public Trigger[] DotMarkers;
    public bool DisableMoveAnim = false;
 
    /// <summary>
    /// Cached once in Awake from active children, since GetComponentsInChildren skips inactive
    /// ones; SetState and SetColliderExpandedState only touch these.
    /// </summary>
    private Collider[] _inputColliders;

    public virtual void Awake()
    {
        SingletonGameObject<MapGeometryManager>.Instance.RegisterMapMarker(this);

        Events.Instance.AddListener<PlayerInventoryUpdatedEvent>(OnPlayerInventoryUpdated, false);
        Events.Instance.AddListener<SequenceEvent>(OnSequenceEvent, false);

        _inputColliders = this.GetComponentsInChildren<Collider>();
        if(_inputColliders.Length == 0)
        {
            DebugLog.LogError("Level marker does not have collider - it will not be interactable! " + gameObject.name);
        }
    }

    protected virtual void OnDestroy()
    {
        Events.Instance.RemoveListener<PlayerInventoryUpdatedEvent>(OnPlayerInventoryUpdated);
        Events.Instance.RemoveListener<SequenceEvent>(OnSequenceEvent);
    }

    private void OnPlayerInventoryUpdated(PlayerInventoryUpdatedEvent e)
    {
        RefreshState();
    }

    private void OnSequenceEvent(SequenceEvent e)
    {
        if (e.Event == SequenceEvent.EventType.SEQUENCE_ITEM_REFRESH_MAP_MARKER && e.RefreshMarkerID == MarkerId)
        {
            RefreshState();
        }
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        SingletonGameObject<MapController>.Instance.OnMarkerClicked(this);
    }

    /// <summary>
    /// The base rule only yields Enabled or Disabled; Completed and any other outcome must come
    /// from an override.
    /// </summary>
    protected virtual void RefreshState()
    {
        if (SingletonGameObject<GameManager>.Instance.RegionDataManager.IsMarkerDependencyMet(SingletonGameObject<PlayerPersistenceManager>.Instance.CurrentRegion.DataId, MarkerId))
        {
            SetState(State.Enabled);
        }
        else
        {
            SetState(State.Disabled);
        }
    }

    /// <summary>
    /// Returns false and leaves the colliders alone when the state is unchanged, so overrides can
    /// check the result and react only to real transitions. Colliders stay on for every state
    /// except Disabled, including Invalid and Completed.
    /// </summary>
    protected virtual bool SetState(State state)
    {
        if (state == _currentState)
        {
            return false;
        }

        _currentState = state;

        foreach (var inputCollider in _inputColliders)
        {
            inputCollider.enabled = (_currentState != State.Disabled);
        }

        return true;
    }

    public void EnableDotMarkers(bool activate = false)
    {
        // The foreach casts each Trigger to SpriteSwapTrigger, so every DotMarkers entry must be
        // one or the cast throws InvalidCastException. With activate true each dot swaps its
        // sprite through ActivateTrigger; otherwise it is only set Enabled, which turns its
        // collider on.
        foreach (SpriteSwapTrigger dotMarker  in DotMarkers)
        {
            if (activate)
            {
                dotMarker.ActivateTrigger();
			}
            else
            {
                dotMarker.CurrentState = Trigger.State.Enabled;
			}
        }
    }

    public void SetColliderExpandedState(bool state)
    {
        // Only CapsuleColliders change: expanded uses the serialized height and center Y (9 and 3
        // by default), collapsed resets to height 1 centered at the origin; other collider types
        // are left as they are.
        foreach (var inputCollider in _inputColliders)
        {
            bool isCapsuleCollider = inputCollider is CapsuleCollider;
            if (isCapsuleCollider)
            {
                CapsuleCollider capsuleCollider = inputCollider as CapsuleCollider;
                if (state)
                {
                    capsuleCollider.height = _colliderActiveHeight;
                    capsuleCollider.center = new Vector3(0, _colliderActiveCenterY, 0);
                }
                else
                {
                    capsuleCollider.height = 1;
                    capsuleCollider.center = Vector3.zero;
                }
            }
        }
    }
}
