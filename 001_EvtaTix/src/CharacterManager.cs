using System.Collections.Generic;
using EvtaTix.Match.Core;
using EvtaTix.Store;
using UnityEngine;

/// <summary>
/// The player's character on the board: its power, how fast the power charges, and the saved
/// passive power; and the characters the store lists (items tagged CHARACTER), each with its
/// outfits (the character itself and the items tagged OUTFIT named after it), which one the player
/// runs with, in which outfit and with which power (kept on the device).
/// </summary>
public class CharacterManager : SingletonGameObject<CharacterManager>
{
    private const string PassivePowerDataKey = "UserPassivePowerData";
    private const string SelectedCharacterKey = "SelectedCharacter";
    private const string SelectedOutfitKeyPrefix = "SelectedOutfit.";
    private const string SelectedPowerKeyPrefix = "SelectedPower.";

    [SerializeField] private GameObject _characterPrefab = null;
    [SerializeField] private string _selectedCharacter = string.Empty;

    private Dictionary<string, bool> _characterContent = new Dictionary<string, bool>();
    private Dictionary<string, List<string>> _outfitsByCharacter = new Dictionary<string, List<string>>();

    /// <summary>
    /// The characters, in the order the store lists them.
    /// </summary>
    public List<string> CharacterKeys { get; private set; } = new List<string>();

    /// <summary>
    /// Lets powers be used before they are charged.
    /// </summary>
    public bool PowerDebugMode { get; set; }

    /// <summary>
    /// The power is used by the board itself once charged, instead of from its button.
    /// </summary>
    public bool IsPassivePowerupEnabled { get; set; }

    public CharacterAbility CurrentAbility { get; set; }

    /// <summary>
    /// Powers the character charges faster: the pieces needed are divided by the rate.
    /// </summary>
    public Dictionary<CharacterAbility, float> PowerupChargeRate { get; private set; } = new Dictionary<CharacterAbility, float>();

    /// <summary>
    /// The running passive power as PassivePower saves it, kept across restarts.
    /// </summary>
    public string UserPassivePowerData
    {
        get { return PlayerPrefs.GetString(PassivePowerDataKey, string.Empty); }
        set { PlayerPrefs.SetString(PassivePowerDataKey, value); }
    }

    /// <summary>
    /// Which characters' content the server makes available, by content name.
    /// </summary>
    public void SetCharacterContentAvailability(Dictionary<string, bool> characterContent)
    {
        _characterContent = characterContent ?? new Dictionary<string, bool>();
    }

    private void Awake()
    {
        Events.Instance.AddListener<StoreDataUpdatedEvent>(OnStoreDataUpdated);
        if (PlayerPrefs.HasKey(SelectedCharacterKey))
        {
            _selectedCharacter = PlayerPrefs.GetString(SelectedCharacterKey);
        }
    }

    public override void OnDestroy()
    {
        Events.Instance.RemoveListener<StoreDataUpdatedEvent>(OnStoreDataUpdated);
        base.OnDestroy();
    }

    /// <summary>
    /// The store's tags are registered with its data: the characters and their outfits are known.
    /// </summary>
    private void OnStoreDataUpdated(StoreDataUpdatedEvent ev)
    {
        DisplayInventoryManager inventory = SingletonGameObject<GameManager>.Instance.DisplayInventoryManager;
        List<string> outfits = inventory.GetItemsWithTag(InventoryItem.Tag.OUTFIT);
        CharacterKeys = new List<string>(inventory.GetItemsWithTag(InventoryItem.Tag.CHARACTER));
        _outfitsByCharacter.Clear();
        foreach (string character in CharacterKeys)
        {
            List<string> characterOutfits = new List<string> { character };
            characterOutfits.AddRange(outfits.FindAll(outfit => outfit.StartsWith(character + "_")));
            _outfitsByCharacter[character] = characterOutfits;
        }
        CurrentAbility = GetSelectedPower(_selectedCharacter);
        Events.Instance.Raise(new CharactersRetrievedEvent());
    }

    /// <summary>
    /// The character's outfits, the character itself first; none for an unknown name.
    /// </summary>
    public List<string> GetOutfits(string character)
    {
        List<string> outfits;
        return _outfitsByCharacter.TryGetValue(character, out outfits) ? outfits : new List<string>();
    }

    /// <summary>
    /// The outfits the player owns.
    /// </summary>
    public List<string> GetAvailableOutfits(string character)
    {
        return GetOutfits(character).FindAll(outfit => GameStoreData.Instance.GetItemBalance(outfit) > 0);
    }

    /// <summary>
    /// The character an outfit belongs to; the outfit's own name when no character has it.
    /// </summary>
    public string GetCharacterForOutfit(string outfit)
    {
        foreach (KeyValuePair<string, List<string>> character in _outfitsByCharacter)
        {
            if (character.Value.Contains(outfit))
            {
                return character.Key;
            }
        }
        return outfit;
    }

    /// <summary>
    /// Whether the server offers the content: listed true or not listed, it is available; listed
    /// false, it is coming soon.
    /// </summary>
    public ContentState.Status GetContentAvailability(string contentName)
    {
        bool available;
        if (_characterContent.TryGetValue(contentName, out available) && !available)
        {
            return ContentState.Status.Unavailable;
        }
        return ContentState.Status.Available;
    }

    /// <summary>
    /// Content that an event region gives as its reward is offered once the player has won it;
    /// any other content is offered to all.
    /// </summary>
    public bool HasMetRegionCriteria(string contentName)
    {
        RegionDataManager regions = SingletonGameObject<GameManager>.Instance.RegionDataManager;
        foreach (int regionId in regions.GetAllDataIds())
        {
            if (regions.GetDataById(regionId).EventRewardToShow == contentName)
            {
                return GameStoreData.Instance.GetItemBalance(contentName) > 0;
            }
        }
        return true;
    }

    /// <summary>
    /// The asset bundle that holds a character's or outfit's content.
    /// </summary>
    public string GetRemoteCharacterBundleUrl(string contentName)
    {
        return contentName.ToLower();
    }

    /// <summary>
    /// The name of the character the player plays with.
    /// </summary>
    public string GetSelectedCharacter()
    {
        return _selectedCharacter;
    }

    public void SetSelectedCharacter(string character)
    {
        _selectedCharacter = character;
        PlayerPrefs.SetString(SelectedCharacterKey, character);
        CurrentAbility = GetSelectedPower(character);
    }

    /// <summary>
    /// The outfit the character runs in; the character itself until another is chosen.
    /// </summary>
    public string GetSelectedOutfit(string character)
    {
        return PlayerPrefs.GetString(SelectedOutfitKeyPrefix + character, character);
    }

    public void SetSelectedOutfit(string character, string outfit)
    {
        PlayerPrefs.SetString(SelectedOutfitKeyPrefix + character, outfit);
    }

    /// <summary>
    /// The selected character's outfit.
    /// </summary>
    public string GetCurrentOutfit()
    {
        return GetSelectedOutfit(_selectedCharacter);
    }

    /// <summary>
    /// A character's power until the player equips another: the one its prefab carries.
    /// </summary>
    public CharacterAbility GetDefaultCharacterPower(string character)
    {
        GameObject prefab = GetCharacterPrefab(character);
        SplitScreenCharacter runner = prefab != null ? prefab.GetComponent<SplitScreenCharacter>() : null;
        return runner != null ? runner.AbilityPower : default(CharacterAbility);
    }

    public CharacterAbility GetSelectedPower(string character)
    {
        return (CharacterAbility)PlayerPrefs.GetInt(SelectedPowerKeyPrefix + character, (int)GetDefaultCharacterPower(character));
    }

    public void SetSelectedPower(string character, CharacterAbility ability)
    {
        PlayerPrefs.SetInt(SelectedPowerKeyPrefix + character, (int)ability);
        if (character == _selectedCharacter)
        {
            CurrentAbility = ability;
        }
    }

    public CharacterAbility GetCurrentCharacterPower()
    {
        return CurrentAbility;
    }

    public BoosterType GetBoosterTypeForAbility(CharacterAbility ability)
    {
        return (BoosterType)((int)ability + (int)BoosterType.SINGLE_BREAKER);
    }

    /// <summary>
    /// The selected outfit's prefab as the characters' content holds it; the scene's own prefab
    /// where the content has none.
    /// </summary>
    public GameObject GetSelectedCharacterPrefab()
    {
        GameObject prefab = GetCharacterPrefab(GetCurrentOutfit());
        return prefab != null ? prefab : _characterPrefab;
    }

    /// <summary>
    /// A character's or outfit's prefab; one that ships with the build is loaded on first ask.
    /// </summary>
    private GameObject GetCharacterPrefab(string outfit)
    {
        if (!SingletonGameObject<GameManager>.Exists)
        {
            return null;
        }
        CharacterContentManager.Instance.LoadPrebundledCharacterElements(new List<string> { outfit });
        return CharacterContentManager.Instance.GetPrefab(outfit);
    }
}
