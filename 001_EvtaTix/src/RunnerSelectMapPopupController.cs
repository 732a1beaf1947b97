/*
 * Runs the character selection popup, which has three views: a character grid, an outfit list and
 * a power list. Init builds filtered character and outfit lists and shows loading text. The grid
 * items are only created when this popup's own TransitionInComplete event arrives. Callbacks
 * queued with AddPostLoadCallback run right after that load. Closing unloads character content,
 * loads data for the current outfit and, once that completes, raises NewCharacterConfirmedEvent if
 * the equipped vehicle changed, then closes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Ninja;
using I2.Loc;
using EvtaTix.Constants;

public class RunnerSelectMapPopupController : PopupController
{
	/// <summary>
	/// The grid is padded to at least this many slots. With 9 visible characters, it shows 9 items
	/// plus 3 "coming soon" items. With 15, it shows 15 items and no padding.
	/// </summary>
	private const int MinimumCharactersDisplayed = 12;
	[SerializeField] private GameObject _characterItemPrefab;
	[SerializeField] private GameObject _outfitItemPrefab;
	[SerializeField] private GameObject _powerItemPrefab;
	[SerializeField] private CharacterGrid _characterGrid;
	[SerializeField] private ScrollRect _outfitScrollRect;
	[SerializeField] private GridLayoutGroup _outfitGrid;
	[SerializeField] private ScrollRect _powerScrollRect;
	[SerializeField] private GridLayoutGroup _powerGrid;
	[SerializeField] private GameObject _outfitRoot;
	[SerializeField] private GameObject _powerRoot;
	[SerializeField] private GameObject _backButton;
	[SerializeField] private Text _characterDescription;
	[SerializeField] private Image _characterCardBanner;
	[SerializeField] private Button _doneButton;
	[SerializeField] private Button _closeButton;
	[SerializeField] private Button[] _powerupButtons;
	[SerializeField] private Text _loadingText;

	/// <summary>
	/// Holds the outfit that was current when the popup opened. On close, it is compared with the
	/// profile's EquippedVehicle.
	/// </summary>
	private string InitialCharacter
	{
		get;
		set;
	}
	private List<string> _characterNames;
	/// <summary>
	/// Maps each non-hidden character to its outfits that are not hidden and that meet the region
	/// criteria.
	/// </summary>
	private Dictionary<string, List<string>> _outfitNames;
	/// <summary>
	/// The character last shown in the outfit view. The powers and outfits tabs reuse it.
	/// </summary>
	private string _viewedCharacter;
	/// <summary>
	/// A multicast delegate that runs once after the next LoadCharacters, then is cleared.
	/// </summary>
	private Action _postLoadCallbacks;
	/// <summary>
	/// True between Init and the first load, and again while closing, because both show the loading
	/// text.
	/// </summary>
	public bool Loading {get{return _loadingText.gameObject.activeInHierarchy;}}

	public override InteractableUIElement Init()
	{
		RegisterInteractableElements(new Selectable[]{_doneButton,_closeButton});
		_loadingText.gameObject.SetActive(true);
		_postLoadCallbacks = null;
		InitialCharacter = SingletonGameObject<CharacterManager>.Instance.GetCurrentOutfit();
		BuildCharacterList();
		_characterGrid.Init();
		Events.Instance.AddListener<CharacterListItemSelectedEvent>(OnCharacterItemSelected);
		if(!SingletonGameObject<GameManager>.Instance.FeatureGates.PowerUpEnabled)
		{
			foreach(Button button in _powerupButtons)
			{
				button.gameObject.SetActive(false);
			}
		}
		Events.Instance.AddListener<PopupEvent>(OnPopupEvent);
		return base.Init();
		
	}

	private void OnPopupEvent(PopupEvent msg)
	{
		// Only this popup's own TransitionInComplete triggers the first grid build.
		if (msg.PopupController == this && msg.Type == PopupEvent.EventType.TransitionInComplete)
		{
			LoadCharacters();
		}
	}

	private void LoadCharacters()
	{
		DisplayCharacters();
		_loadingText.gameObject.SetActive(false);
		// PressedBackToCharacters also calls LoadCharacters, so callbacks added after the first
		// load run on the next return to the grid.
		if(_postLoadCallbacks != null)
		{
			_postLoadCallbacks();
			_postLoadCallbacks = null;
		}
	}

	private void BuildCharacterList()
	{
		_characterNames = new List<string>();
		_outfitNames = new Dictionary<string, List<string>>();
		for(int i = 0; i < SingletonGameObject<CharacterManager>.Instance.CharacterKeys.Count; i++)
		{
			string character = SingletonGameObject<CharacterManager>.Instance.CharacterKeys[i];
			ContentState.Status contentAvailability = SingletonGameObject<CharacterManager>.Instance.GetContentAvailability(character);
			// Hidden characters are skipped entirely, so they get no grid item and no outfit
			// entry.
			if(contentAvailability == ContentState.Status.Hidden)
				continue;
			_characterNames.Add(character);
			List<string> characterOutfits = new List<string>();
			List<string> outfits = SingletonGameObject<CharacterManager>.Instance.GetOutfits(character);
			
			for(int j = 0; j < outfits.Count; j++)
			{
				bool hidden = SingletonGameObject<CharacterManager>.Instance.GetContentAvailability(outfits[j]) == ContentState.Status.Hidden;
				if(!hidden && SingletonGameObject<CharacterManager>.Instance.HasMetRegionCriteria(outfits[j]))
				{
					characterOutfits.Add(outfits[j]);
				}
			}
			_outfitNames[character] = characterOutfits;
		}
	}

	private void DisplayCharacters()
	{
		_characterGrid.Clear();
		_outfitRoot.SetActive(false);
		_powerRoot.SetActive(false);
		_characterGrid.gameObject.SetActive(true);
		_backButton.SetActive(false);
		// The bound is computed once as the larger of the character count and the minimum. Slots
		// past the real characters show "coming soon".
		for(int i = Mathf.Max(_characterNames.Count,MinimumCharactersDisplayed), char_index = 0; char_index < i; char_index++)
		{
			GameObject characterItem = Instantiate(_characterItemPrefab);
			_characterGrid.AddItem(characterItem.transform as RectTransform);
			CharacterListItem li = characterItem.GetComponent<CharacterListItem>();
			if(char_index < _characterNames.Count)
			{	
				li.Setup(_characterNames[char_index]);
			}
			else
			{
				li.DisplayComingSoon();
			}
		}
	}

	private void DisplayOutfits(string characterName)
	{
		_viewedCharacter = characterName;
		// Unity's Destroy takes effect at the end of the frame, so the old items remain children
		// until then.
		ClearListItems(_outfitGrid);
		_outfitRoot.SetActive(true);
		_powerRoot.SetActive(false);
		_characterGrid.gameObject.SetActive(false);
		// Throws if the name has no entry, which is the case for characters skipped as hidden in
		// BuildCharacterList.
		List<string> outfits = _outfitNames[characterName];
		for(int i = 0; i < outfits.Count; i++)
		{
			GameObject outfitItem = Instantiate(_outfitItemPrefab);
			outfitItem.transform.SetParent(_outfitGrid.transform,false);
			CharacterOutfitListItem li = outfitItem.GetComponent<CharacterOutfitListItem>();
			li.Setup(outfits[i]);
		}
		_characterDescription.text = ScriptLocalization.Get(characterName + "_BIO");
		_characterCardBanner.sprite = ContentManager.Instance.GetSprite(characterName+"_TOKEN");
		_backButton.SetActive(true);

		Events.Instance.Raise<SequenceEvent>(new SequenceEvent(){Event = SequenceEvent.EventType.SELECT_SEQUENCE, SequenceIdentifier = "SEQUENCE_OUTFITS"});
	}

	private void DisplayPowers(string characterName)
	{
		ClearListItems(_powerGrid);
		_outfitRoot.SetActive(false);
		_powerRoot.SetActive(true);
		_characterGrid.gameObject.SetActive(false);
		FeatureGates gates = SingletonGameObject<GameManager>.Instance.FeatureGates;
		List<string> disabledPowerUps = SingletonGameObject<GameManager>.Instance.GameVariables.DisabledPassivePowerups;
		// Casts each integer from 0 to 10 to CharacterAbility, giving 11 candidates. An ability is
		// skipped only when passive power-ups are enabled and the variables list it as disabled.
		// With the gate off, all 11 are shown.
		for(int i = 0; i < 11; i++)
		{
			string key = ((CharacterAbility)i).ToString();
			if(gates.PassivePowerUpEnabled && disabledPowerUps != null && disabledPowerUps.Contains(key))
            {
				continue;
            }
            GameObject powerItem = Instantiate(_powerItemPrefab);
			powerItem.transform.SetParent(_powerGrid.transform,false);
			CharacterPowerListItem li = powerItem.GetComponent<CharacterPowerListItem>();
			li.Setup((CharacterAbility)i, _viewedCharacter);
		}
		_backButton.SetActive(true);
	}

	public void PressedBackToCharacters()
	{
		// A normalized y of 1 is the top of a ScrollRect, so both lists reopen scrolled to the
		// top.
		_outfitScrollRect.normalizedPosition = new Vector2(0.5f, 1f);
		_powerScrollRect.normalizedPosition = new Vector2(0.5f, 1f);
		LoadCharacters();
	}

	private void ClearListItems(GridLayoutGroup grid)
	{
		foreach(Transform child in grid.transform)
		{
			Destroy(child.gameObject);
		}
	}

	private void OnCharacterItemSelected(CharacterListItemSelectedEvent ev)
	{
		// A preview selection only focuses the item and raises a sequence event. A full selection
		// opens that character's outfits.
		if(!ev.PreviewOnly)
		{
			DisplayOutfits(ev.Item.CharacterName);
		}
		else
		{
			_characterGrid.SetFocusedItem(ev.Item.transform as RectTransform);
			Events.Instance.Raise<SequenceEvent>(new SequenceEvent(){Event = SequenceEvent.EventType.SEQUENCE_ITEM_CHAR_SELECTED_RUNNER_SELECT_POPUP});
			return;
		}
	}

	public void PressedPowersTab()
	{
		DisplayPowers(_viewedCharacter);
	}

	public void PressedOutfitsTab()
	{
		DisplayOutfits(_viewedCharacter);
	}

	protected override void HandleBackSoftButton ()
	{
		OnCloseButtonPressed();
	}

	public void OnCloseButtonPressed()
	{
		// Disables input and hides every view behind the loading text. It then swaps the loaded
		// character content for the current outfit's data, and NewCharacterDataLoadComplete
		// finishes the close.
		SetInteractablesEnabled(false);
		Events.Instance.RemoveListener<CharacterListItemSelectedEvent>(OnCharacterItemSelected);
		_outfitRoot.SetActive(false);
		_powerRoot.SetActive(false);
		_characterGrid.gameObject.SetActive(false);
		_backButton.SetActive(false);
		_loadingText.gameObject.SetActive(true);
		CharacterContentManager.Instance.UnloadCharacterElements();
		CharacterContentManager.Instance.LoadAllDataForCharacters(new List<string>(){SingletonGameObject<CharacterManager>.Instance.GetCurrentOutfit()}, NewCharacterDataLoadComplete);
	}

	private void NewCharacterDataLoadComplete()
	{
		// The event is raised only when the equipped vehicle differs from the value recorded at
		// Init.
		if(InitialCharacter != SingletonGameObject<PlayerPersistenceManager>.Instance.PlayerProfile.EquippedVehicle)
		{
			Events.Instance.Raise<NewCharacterConfirmedEvent>(new NewCharacterConfirmedEvent(SingletonGameObject<PlayerPersistenceManager>.Instance.PlayerProfile.EquippedVehicle));
		}
		_loadingText.gameObject.SetActive(false);
		ClosePopup();
	}

	public Transform GetCharcterItemTransform(string characterName)
	{
		return _characterGrid.GetItem(characterName).gameObject.transform;
	}

	public Transform GetCharacterItemSelectButtonTransform(string characterName)
	{
		// Each button getter first calls SuppressNextCharacterSelectCheck on the item, then
		// returns the requested button's transform.
		CharacterListItem charItem = _characterGrid.GetItem(characterName).gameObject.GetComponent<CharacterListItem>();
		charItem.SuppressNextCharacterSelectCheck();
		return charItem.GetSelectButtonTransform();
	}

	public Transform GetCharacterItemBuyButtonTransform(string characterName)
	{
		CharacterListItem charItem = _characterGrid.GetItem(characterName).gameObject.GetComponent<CharacterListItem>();
		charItem.SuppressNextCharacterSelectCheck();
		return charItem.GetBuyButtonTransform();
	}

	public Transform GetCharacterItemDetailsButtonTransform(string characterName)
	{
		CharacterListItem charItem = _characterGrid.GetItem(characterName).gameObject.GetComponent<CharacterListItem>();
		charItem.SuppressNextCharacterSelectCheck();
		return charItem.GetDetailsButtonTransform();
	}

	public Transform GetDoneButtonTransform()
	{
		return _doneButton.gameObject.transform;
	}

	/// <summary>
	/// Only the PopupEvent listener is removed here. The item-selected listener is removed in
	/// OnCloseButtonPressed.
	/// </summary>
	public override void OnDestroy()
	{
		Events.Instance.RemoveListener<PopupEvent>(OnPopupEvent);
		base.OnDestroy();
	}

	public void AddPostLoadCallback(Action callback)
	{
		// Callbacks are combined with +=, so several can be queued before loading finishes.
		_postLoadCallbacks += callback;
	}
}
