/*
 * Shows only the renderers under this object whose position falls inside the board mask's bounds,
 * widened by BoundsScalerFactor, and hides the rest. Start caches the widened bounds and the
 * renderer list and subscribes to game events. Those events re-gather the list when children may
 * have changed, and switch a continuous-refresh flag on or off. Update re-tests every cached
 * renderer each frame while a board session exists and either that flag is set or the board is in
 * the Matching state.
 */
using UnityEngine;

using EvtaTix.Match.Core;

public class BoardViewportRenderer : MonoBehaviour
{
    public Renderer BoardMaskRenderer;

    private Bounds _boardBounds;
    private Renderer[] _allRenderers;
    private BoardManager _currentBoardManager;

    /// <summary>
    /// Fraction of the mask's size added to it: size (10, 8, 0) with 0.2 expands by (2, 1.6, 0) to
    /// (12, 9.6, 0), growing each side by half that amount.
    /// </summary>
    public float BoundsScalerFactor;

    private bool _refreshEnabled = false;

	void Start ()
    {
        if (SingletonGameObject<BoardManager>.Instance != null)
        {
            _currentBoardManager = SingletonGameObject<BoardManager>.Instance;
        }

        if (BoardMaskRenderer != null)
        {
            _boardBounds = BoardMaskRenderer.bounds;
            _boardBounds.Expand(_boardBounds.size * BoundsScalerFactor);

            RefreshRenderers();

            Events.Instance.AddListener<SpriteMaskUpdateEvent>(OnNewGameObject , false);
            Events.Instance.AddListener<RestartEvent>(OnRestart , false);
        }
        else
        {
            EvtaTix.Utilities.DebugLog.LogError("Cannot setup viewport render due to missing board instance or sprite");
        }

        Events.Instance.AddListener<LevelEvent>(HandleLevelEvent, false);
        Events.Instance.AddListener<BoardStateEvent>(HandleBoardEvent, false);

        // Default GetComponentsInChildren skips inactive objects and includes this object's own
        // renderers, so children activated later are only tested after an event handler re-gathers
        // the list.
        _allRenderers = GetComponentsInChildren<Renderer>();

        _refreshEnabled = false;
    }

    void OnDestroy()
    {
        Events.Instance.RemoveListener<SpriteMaskUpdateEvent>(OnNewGameObject);
        Events.Instance.RemoveListener<RestartEvent>(OnRestart);
        Events.Instance.RemoveListener<LevelEvent>(HandleLevelEvent);
        Events.Instance.RemoveListener<BoardStateEvent>(HandleBoardEvent);
    }

    void Update()
    {
        if(_currentBoardManager.CurrentSession == null)
        {
            return;
        }

        // Outside Matching and without the flag, renderers keep whatever enabled state the last
        // refresh gave them.
        if (_refreshEnabled || _currentBoardManager.IsBoardInState<Matching>())
        {
            RefreshRenderers();
        }
    }

    private void RefreshRenderers()
    {
        if (_allRenderers == null || _allRenderers.Length == 0)
        {
            return;
        }

        foreach (Renderer renderer in _allRenderers)
        {
            if (renderer != null)
            {
                Vector3 pos = renderer.transform.position;

                Vector3 flattenedPos = new Vector3(pos.x, pos.y, 0.0f); // This is to make sure we just test x and y only and ignore z as that affects the ability for the bounds to contain the test


                // Because Contains also checks z, the flattened point passes only when the bounds'
                // z range includes 0.
                if (_boardBounds.Contains(flattenedPos))
                {
                    renderer.enabled = true;
                }
                else
                {
                    renderer.enabled = false;
                }
            }
        }
    }

    private void OnNewGameObject(SpriteMaskUpdateEvent msg)
    {
        if (msg.EventType == SpriteMaskUpdateEvent.Type.Silhouette)
        {
            _allRenderers = GetComponentsInChildren<Renderer>();
            RefreshRenderers();
		}
    }

    private void OnRestart(RestartEvent msg)
    {
        _allRenderers = GetComponentsInChildren<Renderer>();
        RefreshRenderers();
    }

    private void HandleLevelEvent(LevelEvent ev)
    {
        if (ev.Type == LevelEvent.EventType.AreaCompleted ||
            ev.Type == LevelEvent.EventType.FollowCollectible)
        {
            _allRenderers = GetComponentsInChildren<Renderer>();
            // Area completions and collectible-follow moves turn continuous refreshing on until a
            // MULTI_BOARD_DONE_SCROLLING or PRE_LEVEL_SEQUENCE_COMPLETED board event turns it off.
            _refreshEnabled = true;
        }
    }

    private void HandleBoardEvent(BoardStateEvent ev)
    {
        if (ev.Event == BoardStateEvent.StateEvent.MULTI_BOARD_DONE_SCROLLING)
        {
            _refreshEnabled = false;
        }
        else if (ev.Event == BoardStateEvent.StateEvent.PRE_LEVEL_SEQUENCE_COMPLETED)
        {
            _refreshEnabled = false;
        }
        else if (ev.Event == BoardStateEvent.StateEvent.ENTER_STATE && ev.CurrentStateType == typeof(Init))
        {
            _allRenderers = GetComponentsInChildren<Renderer>();
            _refreshEnabled = true;
        }
    }
}
