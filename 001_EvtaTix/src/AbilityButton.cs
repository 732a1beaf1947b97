/*
 * Drives the match's power button entirely through the shared Events bus, and also defines the
 * power and scrim events it uses. Awake registers five handlers and OnDestroy removes the same
 * five. Two flags hold its state: _boostAvailable is set by a full-charge event and cleared by a
 * restart or a non-booster target selection, while _isActivated is toggled by OnPressed. When a
 * charge is available, pressing alternates between activating and deactivating. Activation creates
 * a Booster, raises the select and activate events and starts sounds; deactivation raises the
 * deselect and deactivate events and stops the loop.
 */
using UnityEngine;
using UnityEngine.UI;
using EvtaTix.Match.Core;
using EvtaTix.Match.UI;
using EvtaTix.Enumerations;
using EvtaTix.Constants;
using EvtaTix.LevelEditor;

/// <summary>
/// OnPressed raises this on both activation and deactivation, but sets PowerType only when
/// activating.
/// </summary>
public class PowerupActivatedEvent : GameEvent
{
	public enum UpdateEvent
	{
		POWER_ACTIVATED = 0,
		POWER_DEACTIVATED = 1,
	}

	public PowerupActivatedEvent.UpdateEvent Event{ get; set; }
	public BoosterType PowerType;
}

public class PowerupTargetSelectedEvent : GameEvent
{
	public bool IsBooster;

	public PowerupTargetSelectedEvent(bool isBooster)
	{
		this.IsBooster = isBooster;
	}
}

/// <summary>
/// IncludePowerMeter chooses between scrimming only _powerUpHolder and scrimming the button, its
/// sprite holder and the BoardHUD power effects.
/// </summary>
public class ScrimAbilityButtonEvent : GameEvent
{
	public bool IsScrimmed;
	public bool IncludePowerMeter;

	public ScrimAbilityButtonEvent(bool scrim, bool includePowerMeter = false)
	{
		this.IsScrimmed = scrim;
		this.IncludePowerMeter = includePowerMeter;
	}
}

public class PowerFullyChargedEvent : GameEvent
{

}

public class AbilityButton : MonoBehaviour
{
	[SerializeField] Button _thisButton;
	[SerializeField] Animator _thisButtonAnim;
	[SerializeField] GameObject _spriteHolder;
	[SerializeField] GameObject _powerUpHolder;

	 // indicates step after button has been pressed to determine if the icon spot should get scrimmed or not
	bool _isActivated = false;

	UnityEngine.UI.Image _spriteImage;
	/// <summary>
	/// Gates OnPressed unless PowerDebugMode is on; it is only ever set true by
	/// OnPowerFullyCharged.
	/// </summary>
	bool _boostAvailable;
	/// <summary>
	/// Set on activation and passed on as SelectedBooster; cleared on deactivation.
	/// </summary>
	Booster _activeBooster = null;

	void Awake()
	{
		this._boostAvailable = false;

		Events.Instance.AddListener<AbilityButtonEnabledEvent>(onButtonEnabled);
		Events.Instance.AddListener<PowerupTargetSelectedEvent>(onTargetSelected);
		Events.Instance.AddListener<PowerFullyChargedEvent>(OnPowerFullyCharged);
		Events.Instance.AddListener<ScrimAbilityButtonEvent>(OnScrimAbilityButton);
        Events.Instance.AddListener<RestartEvent>(ResetAbilityButton);

		_spriteImage = _spriteHolder.GetComponent<Image>();
	}

	void OnDestroy()
	{
		Events.Instance.RemoveListener<AbilityButtonEnabledEvent>(onButtonEnabled);
		Events.Instance.RemoveListener<PowerupTargetSelectedEvent>(onTargetSelected);
		Events.Instance.RemoveListener<PowerFullyChargedEvent>(OnPowerFullyCharged);
		Events.Instance.RemoveListener<ScrimAbilityButtonEvent>(OnScrimAbilityButton);
        Events.Instance.RemoveListener<RestartEvent>(ResetAbilityButton);

		// The Exists check avoids reaching for an AudioManager during teardown when none is
		// present, while still stopping the loop started by OnPressed.
		if (SingletonGameObject<AudioManager>.Exists)
		{
			SingletonGameObject<AudioManager>.Instance.StopSound( AudioIdentifier.POWER_ACTIVATED_LOOP );
		}
	}

	void Start ()
	{
		// Outside edit mode with power-ups gated off, only the icon is hidden and the sprite
		// lookup is skipped; the button and its listeners stay live.
		if (!LevelEditorManager.IsEditMode && !SingletonGameObject<GameManager>.Instance.FeatureGates.PowerUpEnabled)
		{
			this._spriteImage.gameObject.SetActive(false);
			return;
		}

		// The sprite is looked up by the enum member's name, so each BoosterType needs content
		// under that exact string.
		BoosterType currentBooster = this.GetBooster();

		// get matching sprite for the current booster
		Sprite sprite = ContentManager.Instance.GetSprite(currentBooster.ToString());
		// If no sprite matches, the image keeps whatever sprite it already had.
		if (this._spriteImage != null && sprite != null)
		{
			this._spriteImage.sprite = sprite;
		}
	}

    /// <summary>
    /// Clearing both flags means a new PowerFullyChargedEvent is needed before a press does
    /// anything again.
    /// </summary>
    public void ResetAbilityButton(RestartEvent ev)
    {
        this._boostAvailable = false;
        this._isActivated = false;

		if (this._thisButtonAnim != null)
		{
			this._thisButtonAnim.SetTrigger( "Off" );
		}
    }

	public void OnPressed()
	{
		BoosterType currentBooster = this.GetBooster();
        // Debug mode lets presses work without a full charge.
        bool debugMode = SingletonGameObject<CharacterManager>.Exists && SingletonGameObject<CharacterManager>.Instance.PowerDebugMode;

        // give this priority
        if (SingletonGameObject<CharacterManager>.Instance.IsPassivePowerupEnabled)
        {
            return;
        }

        // An INVALID booster, or no charge outside debug mode, makes the press a no-op.
        if (currentBooster != BoosterType.INVALID && (this._boostAvailable || debugMode) ) 
		{
			// activated state
			if ( !this._isActivated )
			{
				// First press activates; the next press on the same charge takes the else branch
				// and deactivates.
				this._isActivated = true;

				this._activeBooster = Booster.Create(currentBooster, false);

				if (this._thisButtonAnim != null)
				{
					this._thisButtonAnim.SetTrigger( "Activated" );
				}

				Events.Instance.Raise(new BoosterUIEvent{ 
					Event = BoosterUIEvent.UpdateEvent.BOOSTER_BUTTON_SELECTED, 
					Booster = currentBooster, 
					SelectedBooster = this._activeBooster, 
					Enabled = true });

				Events.Instance.Raise(new PowerupActivatedEvent{ PowerType = currentBooster, Event = PowerupActivatedEvent.UpdateEvent.POWER_ACTIVATED});
				AudioIdentifier powerBurstId = AudioIdentifier.POWER_ACTIVATED_BURST;
				SingletonGameObject<AudioManager>.Instance.PlaySound( powerBurstId );
				// The loop call is given the burst clip's length, timing it off the burst.
				SingletonGameObject<AudioManager>.Instance.PlaySound( AudioIdentifier.POWER_ACTIVATED_LOOP, SingletonGameObject<AudioManager>.Instance.GetSoundLength( powerBurstId ), true );
			}
			else
			{
				// not activated anymore
				this._isActivated = false;
				this._activeBooster = null;

				if (this._thisButtonAnim != null)
				{
					this._thisButtonAnim.SetTrigger( "Ready" );
				}

				SingletonGameObject<AudioManager>.Instance.StopSound( AudioIdentifier.POWER_ACTIVATED_LOOP );

				Events.Instance.Raise(new BoosterUIEvent{ 
					Event = BoosterUIEvent.UpdateEvent.BOOSTER_BUTTON_DESELECTED });

				// The deactivation event carries no PowerType, so it keeps its default value.
				Events.Instance.Raise(new PowerupActivatedEvent{ Event = PowerupActivatedEvent.UpdateEvent.POWER_DEACTIVATED});
			}
		}
	}

	public void onTargetSelected(PowerupTargetSelectedEvent ev)
	{
		// Only a non-booster selection consumes the charge and turns the button off; a booster
		// selection leaves both flags as they are.
		if (!ev.IsBooster)
		{
			this._boostAvailable = false;
			this._isActivated = false;

			if (this._thisButtonAnim != null)
			{
				this._thisButtonAnim.SetTrigger( "Off" );
			}

			SingletonGameObject<AudioManager>.Instance.StopSound( AudioIdentifier.POWER_ACTIVATED_LOOP );
		}
	}

	void OnPowerFullyCharged (PowerFullyChargedEvent ev)
	{
		// A full charge always re-arms the button in the not-activated state, even if it was
		// activated before.
		this._isActivated = false;
		this._boostAvailable = true;
		
		if (this._thisButtonAnim != null)
		{
			this._thisButtonAnim.SetTrigger( "Ready" );
		}
		
		SingletonGameObject<AudioManager>.Instance.PlaySound( AudioIdentifier.POWER_FILLED );
	}

	public void onButtonEnabled(AbilityButtonEnabledEvent ev)
	{
		// While activated, the interactable state changes only when ForceSetEnabled is set.
		if ( !this._isActivated || ev.ForceSetEnabled )
		{
			this._thisButton.interactable = ev.ButtonEnabled;
		}
	}

	void OnScrimAbilityButton (ScrimAbilityButtonEvent ev)
	{
		if (ev.IsScrimmed)
		{
			if ( ev.IncludePowerMeter )
			{
				SingletonGameObject<ScrimController>.Instance.AddScrimObject( this._powerUpHolder );
			}
			else
			{
				SingletonGameObject<ScrimController>.Instance.AddScrimObject( gameObject );
				SingletonGameObject<ScrimController>.Instance.AddScrimObject( this._spriteHolder );
				SingletonGameObject<ScrimController>.Instance.AddScrimObjects( BoardHUD.Instance.PowerButtonEffects );
			}

		}
		else
		{
			if ( ev.IncludePowerMeter )
			{
				SingletonGameObject<ScrimController>.Instance.RemoveScrimObject( this._powerUpHolder, true );
			}
			else
			{
				SingletonGameObject<ScrimController>.Instance.RemoveScrimObject( gameObject, true );
				SingletonGameObject<ScrimController>.Instance.RemoveScrimObject( this._spriteHolder, true );
				SingletonGameObject<ScrimController>.Instance.RemoveScrimObjects( BoardHUD.Instance.PowerButtonEffects, true );
			}
		}
	}

    public BoosterType GetBooster()
    {
        // Resolved from the current character on every call, so Start and each press see whichever
        // character is current at that moment.
        CharacterAbility currentPower = SingletonGameObject<CharacterManager>.Instance.GetCurrentCharacterPower();
        BoosterType currentBooster = SingletonGameObject<CharacterManager>.Instance.GetBoosterTypeForAbility(currentPower);

		return currentBooster;
    }
}
