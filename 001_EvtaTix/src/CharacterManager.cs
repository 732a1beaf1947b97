using System.Collections.Generic;
using EvtaTix.Match.Core;
using UnityEngine;

/// <summary>
/// The player's character on the board: its power, how fast the power charges, and the saved
/// passive power.
/// </summary>
public class CharacterManager : SingletonGameObject<CharacterManager>
{
    private const string PassivePowerDataKey = "UserPassivePowerData";

    [SerializeField] private GameObject _characterPrefab = null;
    [SerializeField] private string _selectedCharacter = string.Empty;

    private Dictionary<string, bool> _characterContent = new Dictionary<string, bool>();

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

    /// <summary>
    /// The name of the character the player plays with.
    /// </summary>
    public string GetSelectedCharacter()
    {
        return _selectedCharacter;
    }

    public CharacterAbility GetCurrentCharacterPower()
    {
        return CurrentAbility;
    }

    public BoosterType GetBoosterTypeForAbility(CharacterAbility ability)
    {
        return (BoosterType)((int)ability + (int)BoosterType.SINGLE_BREAKER);
    }

    public GameObject GetSelectedCharacterPrefab()
    {
        return _characterPrefab;
    }
}
