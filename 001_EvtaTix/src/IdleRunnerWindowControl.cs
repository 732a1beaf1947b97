/*
 * Runs the idle-mode runner scene shown in a window. Start loads the default parallax background,
 * places it under its parent and sets up its runner lane with the coin and obstacle prefabs, the
 * background speed and the render camera's target texture. A SelectEvent from a runner card swaps
 * the lane's model for the chosen runner and starts it running. UpdateState runs at start, after a
 * swap and on an idle chest reset; it disables the background and shows the idol while the chest
 * needs a reset.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class IdleRunnerWindowControl : MonoBehaviour
{
    /// <summary>
    /// One inspector row pairing a boost value with the parallax speed multiplier for it.
    /// </summary>
    [System.Serializable]
    public class BoostSpeedMultiplier
    {
        public int BoostValue;
        public float ParallaxSpeedMultiplier;
    }

    [SerializeField]
    private RectTransform _parallaxBackgroundParent;
    [SerializeField]
    private List<BoostSpeedMultiplier> _boostSpeedConfig;
    [SerializeField]
    private Camera _runnerRenderCamera;
    [SerializeField]
    private RectTransform _runnerModelParent;
    [SerializeField]
    private GameObject _idol;
    [SerializeField]
    private GameObject _coinPrefab;
    [SerializeField]
    private GameObject _obstaclePrefab;
    [SerializeField]
    private string _defaultBackgroundId = string.Empty;
    [SerializeField]
    private float _defaultSpeedMultiplier = 1;

    private ParallaxBackground _parallaxBackground;
    private IdleRunnerModelControl _runnerModel;

    private void Init()
    {
        LoadBackground(_defaultBackgroundId);
        UpdateState();
    }
    
    private void LoadBackground(string id)
    {
        // An unknown id only logs an error and leaves _parallaxBackground null, so AddRunner then
        // ignores selections.
        if (ContentManager.Instance.ContainsItemId(id))
        {
            var entry = ContentManager.Instance.GetItem(id);
            
            //Load the background asset
            GameObject background = Instantiate(entry.Model);
            if (background != null)
            {
                //Get the parallax background & set it up
                _parallaxBackground = background.GetComponent<ParallaxBackground>();
                if (_parallaxBackground != null)
                {
                    //Assign background to the correct parent in the window & reset position/scale
                    var rect = _parallaxBackground.GetComponent<RectTransform>();
                    if (rect != null)
                    {
                        // Passing false keeps the prefab's local values under the new parent;
                        // position and scale are then reset so it sits at the parent's origin at
                        // unit scale.
                        rect.SetParent(_parallaxBackgroundParent, false);
                        rect.localPosition = Vector3.zero;
                        rect.localScale = Vector3.one;
                    }

                    // The lane gets the background's own speed and the texture the runner camera
                    // renders into.
                    if (_parallaxBackground.RunnerLane != null)
                    {
                        //Init the runner lane
                        _parallaxBackground.RunnerLane.Init(_coinPrefab, _obstaclePrefab, _parallaxBackground.Speed, _runnerRenderCamera.targetTexture);
                    }
                    else
                    {
                        Debug.LogErrorFormat("'RunnerLane' has not been assigned in parallax background '{0}'", id);
                    }
                }
                else
                {
                    Debug.LogErrorFormat("Failed to find 'ParallaxBackground' component in background '{0}'", id);
                }
            }
        }
        else
        {
            Debug.LogErrorFormat("Failed to find background '{0}' in ContentManager", id);
        }
    }

    private void HandleIdleRunnerControlSelectEvent(IdleRunnerControl.SelectEvent e)
    {
        if (!string.IsNullOrEmpty(e.RunnerId))
        {
            AddRunner(e.RunnerId);
        }
    }

    private void HandleIdleChestResetPendingEvent(IdleChest.ResetEvent e)
    {
        UpdateState();
    }

    private float GetSpeedMultiplierForBoostValue(int boostValue)
    {
        if (_boostSpeedConfig != null && _boostSpeedConfig.Count > 0)
        {
            // The first entry whose BoostValue matches wins; a null or empty list, or no match,
            // falls back to 1, so an entry {2, 1.5} gives 1.5 for boost 2 and 1 for boost 3.
            var speedConfig = _boostSpeedConfig.Find(o => o.BoostValue == boostValue);
            if (speedConfig != null)
            {
                return speedConfig.ParallaxSpeedMultiplier;
            }
        }

        return 1;
    }
    
    /// <summary>
    /// Reselecting the runner already in the lane does nothing, as does any selection made before a
    /// background with a lane exists; UpdateState runs only when that check passes.
    /// </summary>
    private void AddRunner(string id)
    {
        //Check we're not already using the selected runner
        if (_parallaxBackground != null
            && _parallaxBackground.RunnerLane != null
            && !string.IsNullOrEmpty(id)
            && _parallaxBackground.RunnerLane.RunnerId != id)
        {
            //Verify the idle runner exists
            var idleRunner = SingletonGameObject<GameManager>.Instance.IdleModeManager.GetRunnerById(id);
            if (idleRunner != null)
            {
                //Calculate speed multiplier
                float multiplier = _defaultSpeedMultiplier;
                // The same multiplier goes to the background here and to Run below, so the scroll
                // speed and the run animation speed use one value.
                _parallaxBackground.SetSpeedMultiplier(multiplier);
                
                //Remove old
                if (_runnerModel != null)
                {
                    Destroy(_runnerModel.gameObject);
                    _runnerModel = null;

                    // The lane is cleared before the new model is made, so if creation fails it
                    // holds no runner rather than the destroyed one.
                    _parallaxBackground.RunnerLane.SetRunner(string.Empty, 0);
                }
                
                //Create new
                _runnerModel = CreateRunner(id);
                // Only on success does the lane take the runner's id and its remaining seconds to
                // the next coin.
                if (_runnerModel != null)
                {
                    //Assign id to lane
                    _parallaxBackground.RunnerLane.SetRunner(idleRunner.ID, idleRunner.TimeLeftToCollectCoin);
                    
                    //Start running
                    _runnerModel.Run(multiplier);
                }
            }

            UpdateState();
        }
    }

    private IdleRunnerModelControl CreateRunner(string id)
    {
        var entry = ContentManager.Instance.GetItem(id);
        if (entry != null)
        {
            if (entry.Model != null)
            {
                // After logging, this returns null when the entry has no model or the model lacks
                // an IdleRunnerModelControl, and such an instance is destroyed.
                var model = Instantiate(entry.Model);
                var control = model.GetComponent<IdleRunnerModelControl>();
                if (control != null)
                {
                    var rect = model.GetComponent<RectTransform>();
                    if (rect != null)
                    {
                        // Parented with world values kept, so the local position, rotation and
                        // scale are reset afterwards to put the model at the parent's origin.
                        rect.SetParent(_runnerModelParent);
                        rect.localPosition = Vector3.zero;
                        rect.localRotation = Quaternion.identity;
                        rect.localScale = Vector3.one;
                    }
                
                    return control;
                }
                else
                {
                    Debug.LogErrorFormat("Runner model prefab for '{0}' doesn't have a 'IdleRunnerModelControl' component", id);
                    Destroy(model);
                }
            }
            else
            {
                Debug.LogErrorFormat("Runner content item entry '{0}' doesn't have a Model", id);
            }
        }

        return null;
    }
    
    private void UpdateState()
    {
        var idleModeManager = SingletonGameObject<GameManager>.Instance.IdleModeManager;
        // Skipped until the idle mode manager exists and reports Ready.
        if (idleModeManager != null && idleModeManager.Ready)
        {
            // While the chest needs a reset, the parallax component is disabled and the idol is
            // shown; a later reset event flips both back.
            _parallaxBackground.enabled = !idleModeManager.IdleChest.NeedsReset;
            _idol.gameObject.SetActive(idleModeManager.IdleChest.NeedsReset);
        }
    }

    private void Awake()
    {
        Events.Instance.AddListener<IdleRunnerControl.SelectEvent>(HandleIdleRunnerControlSelectEvent);
        Events.Instance.AddListener<IdleChest.ResetEvent>(HandleIdleChestResetPendingEvent);
    }

    private void Start()
    {
        // Called in Start, after Awake has registered the select and reset listeners.
        Init();
    }

    private void OnDestroy()
    {
        Events.Instance.RemoveListener<IdleRunnerControl.SelectEvent>(HandleIdleRunnerControlSelectEvent);
        Events.Instance.RemoveListener<IdleChest.ResetEvent>(HandleIdleChestResetPendingEvent);
    }
}
