/*
 * Shows the boost state of the selected idle runner as one progress bar per multiplier level, plus
 * a multiplier label and a button. Selecting a runner resets every bar to zero and records the
 * runner's ID; update and multiplier events for other runners are ignored. A multiplier change
 * picks the config with the matching value, fills the bars below it, empties the bars above it and
 * swaps the button sprite, then writes the label. A counter update tweens the current level's bar
 * toward the normalised progress and makes the button non-interactable at max.
 */
#region

using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

#endregion

public class IdleRunnerBoostCounterControl : MonoBehaviour
{
    [System.Serializable]
    private class BoostMultiplierConfig
    {
        /// <summary>
        /// The multiplier level this entry stands for, matched by GetMultiplierConfig.
        /// </summary>
        public int MultilplierValue;
        public Slider ProgressBar;
        public Sprite ButtonSprite;
    }

    [SerializeField] private List<BoostMultiplierConfig> _multiplierConfig;
    [SerializeField] private Text _boostMultiplierText;
    [SerializeField] private Button _button;
    [SerializeField] private Image _buttonBgImage;

    /// <summary>
    /// Null until a multiplier change matches a config; while it is null, UpdateUI only logs an
    /// error.
    /// </summary>
    private BoostMultiplierConfig _currentConfig;
    /// <summary>
    /// The highest MultilplierValue in the list, computed in Awake; it starts at 0, so an empty
    /// list leaves it at 0.
    /// </summary>
    private int _maxBoosterMultiplier;
    
    private readonly int PULSE = Animator.StringToHash("Pulse");
    [SerializeField] private float _barFillSpeed = 0.1f;
    private string _currentRunnerId = string.Empty;
    
    private void Init(string runnerId)
    {
        //reset everything
        foreach(BoostMultiplierConfig info in _multiplierConfig)
        {
            info.ProgressBar.value = 0;
        }
        
        _currentRunnerId = runnerId;
        
        IdleRunner runner = SingletonGameObject<GameManager>.Instance.IdleModeManager.GetRunnerById(_currentRunnerId);
        if (runner != null)
        {
        }
    }

    private void UpdateUI(int value, int minValue, int maxvalue, bool atMax)
    {
        if (_currentConfig != null)
        {
            // For value 15, min 10 and max 30, the result is 5/20 = 0.25; values outside the range
            // clamp to 0 or 1.
            float normalised = Mathf.Clamp((float)(value - minValue) / (float)(maxvalue - minValue), 0, 1);
            
            // The tween runs from the bar's current value over _barFillSpeed seconds.
            LeanTween.value(_currentConfig.ProgressBar.gameObject, _currentConfig.ProgressBar.value, normalised, _barFillSpeed).setOnUpdate((v) =>
            {
                _currentConfig.ProgressBar.value = v;
            });
            
            _button.interactable = !atMax;
        }
        else
        {
            Debug.LogError("No valid 'BoostMultiplierConfig' found for current boost multiplier");
        }
    }

    private void UpdateMultiplier(int value)
    {
        _currentConfig = GetMultiplierConfig(value);
        if(_currentConfig != null)
        {
            // Walks levels 1 to the highest configured value. For value 3, bars 1 and 2 are set
            // full and higher bars empty, while bar 3 is left to UpdateUI.
            for(int i = 1; i <= _maxBoosterMultiplier; ++i)
            {
                if(i != value)
                {
                    BoostMultiplierConfig config = GetMultiplierConfig(i);
                    config.ProgressBar.value = i < value ? 1 : 0;
                }
            }
            
            _buttonBgImage.sprite = _currentConfig.ButtonSprite;
        }
        
        // The label is written even when no config matches the value.
        _boostMultiplierText.text = $"x{value}";
    }
    
    private void HandleIdleRunnerControlSelectEvent(IdleRunnerControl.SelectEvent e)
    {
        Init(e.RunnerId);
    }

    private void HandleIdleRunnerBoostCounterUpdateEvent(IdleRunnerBoostCounter.UpdateEvent e)
    {
        if (e.RunnerId == _currentRunnerId)
        {
            UpdateUI(e.Value, e.MinValue, e.MaxValue, e.AtMax);
        }
    }

    private void HandleMultiplierChangedEvent(IdleRunnerBoostCounter.MultiplierChangedEvent e)
    {
        if (e.RunnerId == _currentRunnerId)
        {
            UpdateMultiplier(e.BoostMultiplier);
        }
    }
    
    private BoostMultiplierConfig GetMultiplierConfig(int multiplier)
    {
        // List.Find returns the first match, or null when none matches.
        return _multiplierConfig.Find(other => other.MultilplierValue == multiplier);
    }
    
    // Mono Functions
    private void Awake()
    {
        foreach(BoostMultiplierConfig info in _multiplierConfig)
        {
            _maxBoosterMultiplier = Mathf.Max(_maxBoosterMultiplier, info.MultilplierValue);
        }
        
        Events.Instance.AddListener<IdleRunnerControl.SelectEvent>(HandleIdleRunnerControlSelectEvent);
        Events.Instance.AddListener<IdleRunnerBoostCounter.UpdateEvent>(HandleIdleRunnerBoostCounterUpdateEvent);
        Events.Instance.AddListener<IdleRunnerBoostCounter.MultiplierChangedEvent>(HandleMultiplierChangedEvent);
    }

    private void OnDestroy()
    {
        Events.Instance.RemoveListener<IdleRunnerControl.SelectEvent>(HandleIdleRunnerControlSelectEvent);
        Events.Instance.RemoveListener<IdleRunnerBoostCounter.UpdateEvent>(HandleIdleRunnerBoostCounterUpdateEvent);
        Events.Instance.RemoveListener<IdleRunnerBoostCounter.MultiplierChangedEvent>(HandleMultiplierChangedEvent);
    }
}
