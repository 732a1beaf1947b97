/*
 * Drives one in-match booster button: it shows the player's stock for its booster type, and a
 * press either opens the purchase popup or raises a selection event. Init(type, free) must run
 * first, because Init() reads that type to refresh the count, fetch the Button, create the Booster
 * and subscribe to three global events; OnDestroy removes those listeners. Buttons coordinate
 * through BoosterUIEvent: each button's handler compares the event's Booster with its own, so
 * selecting one turns the others off. The BoosterStateOn setter feeds SetState, which swaps the
 * backing sprite and, when an animator is set, starts or stops the looping activation sound.
 */
using System;
using EvtaTix;
using EvtaTix.Core;
using EvtaTix.Enumerations;
using EvtaTix.Match;
using EvtaTix.Match.Core;
using EvtaTix.Store;
using EvtaTix.Utilities;
using UnityEngine;
using UnityEngine.UI;

public class BoosterButtonComponent : ComponentController
{
	#region Inspector Fields
	[SerializeField] private Image _itemImage;
	[SerializeField] private Image _backing;
	[SerializeField] private Sprite[] _backingStates;
	[SerializeField] private Image _plusSignImage;
	[SerializeField] private Image _numberBackingImage;
	[SerializeField] private Text _boosterCountText;
	[SerializeField] private Animator _animator;
	#endregion

	#region Member Data
	private Booster _booster;
	private Button _button;
	private bool _buttonOn = false;

	private BoosterType _boosterType;
	private bool _boosterIsFree = false;
	#endregion

	#region Properties
	public BoosterType BoosterButtonType { get { return _boosterType; } }

	/// <summary>
	/// Assigning the current value again does nothing visible; SetState runs only on a real change,
	/// so the loop sound is not restarted or stopped twice.
	/// </summary>
	public bool BoosterStateOn
	{
		get { return _buttonOn; }
		set
		{
			if (_buttonOn != value)
			{
				SetState(value);
			}
			_buttonOn = value;
		}
	}
	
	private enum BoosterButtonAnimationState
	{
		Selected,
		Deselected
	}
	#endregion

	#region Booster Button Interface
	/// <summary>
	/// The fields are set before Init() because Refresh and Booster.Create inside it read
	/// _boosterType; a free button never shows a count or a plus sign.
	/// </summary>
	public void Init(BoosterType type, bool free = false)
	{
		_boosterIsFree = free;
		_boosterType = type;
		Init();
	}

	public override void Init()
	{
		//  populate with user data
		Refresh();

		//  set up button listener
		_button = gameObject.GetComponent<Button>();
		if (_button == null)
		{
			string error = "Unable to get Button component for gameObject: " + gameObject.name;
			DebugLog.LogError(error);
			throw new Exception(error);
		}

		_booster = Booster.Create(_boosterType);
		_itemImage.sprite = ContentManager.Instance.GetSprite(_boosterType.ToString());

		// _buttonOn starts false, so on a fresh button this assignment never reaches SetState and
		// the backing sprite stays as authored; it only resets a button that was on. The button
		// then stays non-interactable until a BoardHUDUpdateEvent or BoosterUIEvent enables it.
		BoosterStateOn = false;
		EnableButton(false);

		Events.Instance.AddListener<BoosterUIEvent>(BoosterUIEventHandler);
		Events.Instance.AddListener<BoosterEvent>(BoosterEventHandler);
		Events.Instance.AddListener<BoardHUDUpdateEvent>(BoardHUDUpdateEventHandler);
	}

	public void OnBoosterButtonPressed()
	{
		// Presses are ignored while a character power or another booster is resolving, and after
		// the game has ended.
		if (PantheonGameMode.CurrentMode.CharacterPowerInProgress || PantheonGameMode.CurrentMode.BoosterInProgress || PantheonGameMode.CurrentMode.GameIsOver)
		{
			return;
		}

		//  determine if this button has any boosters to use; if not, fire us off to the Store
		int remaining = 0;
		// Level editing counts as 99 in stock, and an active FreeBooster passive power as exactly
		// one, whatever the store balance is.
		if (SingletonGameObject<BoardManager>.Instance.CurrentSession.LevelEditingEnabled)
		{
			remaining = 99;
		}
		else
		{
			string bundleId = GameStoreUtils.GetItemIdForBoosterType(_boosterType);
			if (SingletonGameObject<PassivePower>.Instance.IsPowerActive() && SingletonGameObject<PassivePower>.Instance.Data.Type == PassivePowerType.FreeBooster)
			{
				//  special case for the free booster passive power; if we have one enabled, we have at least one
				remaining = 1;
			}
			else
			{
				remaining = GameStoreData.Instance.GetItemBalance(bundleId);
			}
		}

		// With nothing left, for example a store balance of 0, the press opens the purchase popup
		// instead of selecting.
		if (remaining <= 0)
		{
			SingletonGameObject<UIManager>.Instance.OpenPopup<BoosterPurchasePopupController>().Init(_boosterType);
		}
		else
		{
			// Inside this branch remaining is at least 1, so the && in the raised event always
			// calls ToggleBoosterState, and Enabled is the new toggled state: true on the first
			// press, false on a second press that deselects.
			if (_booster != null)
			{
				_booster.SubtractsInventory = true;
			}

			// Normal flow - just toggle the button, let the board/player handle the rest
			Events.Instance.Raise(new BoosterUIEvent
			{
				Event = BoosterUIEvent.UpdateEvent.BOOSTER_BUTTON_SELECTED,
				Booster = _boosterType,
				SelectedBooster = _booster,
				Enabled = remaining > 0 && ToggleBoosterState()
			});

			// Special case for the free booster passive power; we select the booster on the button but
			// don't bother with subtracting inventory (no booster selected event and update would ever fire)
			if (SingletonGameObject<PassivePower>.Exists && SingletonGameObject<PassivePower>.Instance.IsPowerActive() &&
				SingletonGameObject<PassivePower>.Instance.Data.Type == PassivePowerType.FreeBooster)
			{
				// SubtractsInventory is set back to false only after the event has been raised
				// with this Booster, and then the board's free booster is cleared.
				if (_booster != null)
				{
                    _booster.SubtractsInventory = false;
				}

				SingletonGameObject<BoardManager>.Instance.ClearFreeBooster();
			}
		}
	}

	public void OnDestroy()
	{
		// Listeners come off the same global Events instance they were added to in Init, so a
		// destroyed button stops receiving booster and HUD events.
		Events.Instance.RemoveListener<BoardHUDUpdateEvent>(BoardHUDUpdateEventHandler);
		Events.Instance.RemoveListener<BoosterEvent>(BoosterEventHandler);
		Events.Instance.RemoveListener<BoosterUIEvent>(BoosterUIEventHandler);
		_booster = null;
		_button = null;
		_buttonOn = false;
	}

	public void Refresh()
	{
		// The default BoosterType means Init(type, free) was never called, so the count display is
		// left as authored.
		if (_boosterType == default(BoosterType))
		{
			DebugLog.LogError("Bad booster type on button: " + gameObject.name);
			return;
		}

		string bundleId = GameStoreUtils.GetItemIdForBoosterType(_boosterType);
		int quantity = 0;

		if (SingletonGameObject<BoardManager>.Instance.CurrentSession.LevelEditingEnabled)
		{
			quantity = 99;
		}
		else
		{
			quantity = GameStoreData.Instance.GetItemBalance(bundleId);
		}

		// Example: a balance of 3 shows "3" on the number backing; a balance of 0 hides it and
		// shows the plus sign instead. In level editing the count always reads 99.
		if (_boosterIsFree) {
			_numberBackingImage.gameObject.SetActive(false);
			_plusSignImage.gameObject.SetActive(false);
			_boosterCountText.text = string.Empty;
		} else {
			if (quantity > 0) {
				_numberBackingImage.gameObject.SetActive(true);
				_plusSignImage.gameObject.SetActive(false);
				_boosterCountText.text = quantity.ToString();
			} else {
				_numberBackingImage.gameObject.SetActive(false);
				_plusSignImage.gameObject.SetActive(true);
				_boosterCountText.text = string.Empty;
			}
		}
	}

	/// <summary>
	/// Goes through the property so the visuals follow the change, then returns the new state.
	/// </summary>
	public bool ToggleBoosterState()
	{
		BoosterStateOn = !BoosterStateOn;
		return BoosterStateOn;
	}
	#endregion

	#region Helpers and Event Handling
	private void EnableButton(bool enable) { _button.interactable = enable; }

	private void BoosterUIEventHandler(BoosterUIEvent msg) {
		switch (msg.Event) {

			case BoosterUIEvent.UpdateEvent.BOOSTER_BUTTON_SELECTED:
				// Every button receives this event: the one holding the selected Booster instance
				// takes the event's Enabled flag, and all others switch off, so selecting one
				// button deselects the rest.
				BoosterStateOn = msg.SelectedBooster == _booster ? msg.Enabled : false;
				break;

			case BoosterUIEvent.UpdateEvent.BOOSTER_BUTTON_DESELECTED:
				BoosterStateOn = false;
				break;

			case BoosterUIEvent.UpdateEvent.ENABLE_BOOSTER_BUTTON:
				// Only the button of the matching type becomes interactable, and its GameObject is
				// registered with the ScrimController.
				if (msg.Booster == _boosterType) {
					EnableButton(true);
					SingletonGameObject<ScrimController>.Instance.AddScrimObject(_button.gameObject);
				}
				break;

			default: break;
		}
	}

	private void BoosterEventHandler(BoosterEvent msg)
	{
		// Events for other booster types are ignored.
		if (msg.BoosterEventType != _boosterType) { return; }

		switch( msg.Event )
		{
			case BoosterEvent.EventType.BOOSTER_EXECUTED:
				BoosterStateOn = false;
				// Once the booster has executed, the button is deselected and each graphic's
				// material is cleared; a UI Graphic with a null material renders with Unity's
				// default material.
				_itemImage.material = null;
				_plusSignImage.material = null;
				_numberBackingImage.material = null;
				_boosterCountText.material = null;
				_backing.material = null;
				break;
		}
	}
	
	private void BoardHUDUpdateEventHandler(BoardHUDUpdateEvent msg) {
		switch (msg.Event) {

			// These two cases switch every booster button at once, unlike ENABLE_BOOSTER_BUTTON,
			// which targets a single type.
			case BoardHUDUpdateEvent.UpdateEvent.ENABLE_BOOSTER_BUTTONS:
				EnableButton(true);
				break;

			case BoardHUDUpdateEvent.UpdateEvent.DISABLE_BOOSTER_BUTTONS:
				EnableButton(false);
				break;

			default: break;
		}
	}
	
	private void SetState(bool selected) {

		// The animator trigger names are the enum names, "Selected" and "Deselected"; the looping
		// sound is only touched when an animator is assigned.
		if(_animator != null) {
			BoosterButtonAnimationState buttonAnimationState = selected ? BoosterButtonAnimationState.Selected : BoosterButtonAnimationState.Deselected;
			_animator.SetTrigger(buttonAnimationState.ToString());
			
			if(selected) {
				SingletonGameObject<AudioManager>.Instance.PlaySound(AudioIdentifier.BOOSTER_ACTIVATED_LOOP, 0f, true);
			} else {
				SingletonGameObject<AudioManager>.Instance.StopSound(AudioIdentifier.BOOSTER_ACTIVATED_LOOP);
			}
		}

		// _backingStates needs at least two sprites: index 0 for deselected and index 1 for
		// selected.
		if( selected )
		{
			_backing.sprite = _backingStates[1];
		}
		else
		{
			_backing.sprite = _backingStates[0];
		}
	}
	#endregion
}
