/*
 * Drives a level-selection popup. The two-argument Init records the level and looks up its display
 * number in the region data. The parameterless Init then fills the title and picks the first
 * difficulty the player has not completed. It also loads that level's profile, adds a leaderboard
 * widget in normal regions and spawns the selected character into the popup. Subclasses supply the
 * reward display through InitDifficultyRewards and build star slots with SetupStars. Closing
 * reverses these extras before the base close runs, and both Init methods stop at once in level
 * editor mode.
 */
using EvtaTix.Utilities;
using EvtaTix.Constants;
using EvtaTix.Match.Core;
using System;
using UnityEngine;
using UnityEngine.UI;
using EvtaTix;
using EvtaTix.Analytics.Message;
using EvtaTix.Analytics;

/// <summary>
/// Contains all the specialized code for the level popup
/// </summary>
public abstract class BaseLevelPopupController : PopupController
{
    [SerializeField]
    protected Text _levelNameText;

    [SerializeField]
    private GameObject _leaderboardWidgetRoot;

    [SerializeField]
    protected HorizontalLayoutGroup _starsSet;

    [SerializeField]
    protected Image _characterImage;

    [SerializeField]
    private Transform _characterRoot;

    [SerializeField]
    private Image _zoneImage;

    protected LeaderboardWidget _leaderboard;
    protected SplitScreenCharacter _popupCharacter;
    protected int _levelId;
    protected int _difficulty;
    protected int _levelDisplayNumber;
    protected int _difficultyLevelToPlay;

    /// <summary>
    /// Sized by the difficulty count. Slot d-1 holds the star for difficulty d once SetupStars
    /// runs, and unfilled slots stay null, which ClosePopup skips.
    /// </summary>
    protected StarElementComponent[] _difficultyStars = new StarElementComponent[Constants.DifficultyLevelCount];

    protected SingleLevelProfile _levelProfile;
	private bool _hasSetActive;

	public int LevelDisplayNumber
    {
        get
        {
            return _levelDisplayNumber;
        }
    }

    /// <summary>
    /// Call this before the parameterless Init when the title matters: Init reads
    /// _levelDisplayNumber for the title and _levelId for the progress and profile lookups.
    /// </summary>
    public void Init(int regionId, int levelId)
    {
        if (EvtaTix.LevelEditor.LevelEditorManager.IsEditMode)
        {
            return;
        }
        _levelId = levelId;

        RegionData regionData = SingletonGameObject<GameManager>.Instance.RegionDataManager.GetDataById(regionId);

        _levelDisplayNumber = regionData.GetDisplayNumberForLevelId(levelId);

        Init();
    }

    public override InteractableUIElement Init()
    {
        if (EvtaTix.LevelEditor.LevelEditorManager.IsEditMode)
        {
            return this;
        }
        if (_levelNameText == null)
        {
            DebugLog.LogError("No UI element for level name defined");
            return this;
        }

        _levelNameText.text = I2.Loc.ScriptLocalization.Get("Level") + " " + _levelDisplayNumber;

        // Scans difficulties from 1 upward and stops at the first one the player has not
        // completed. For example, with 1 and 2 done and 3 not, it breaks at 3. If every difficulty
        // is done, the loop ends one past the count and the Min below clamps it back to the
        // highest difficulty.
        _difficultyLevelToPlay = 1;
        //Look for the next difficulty level that isn't completed
        for (_difficultyLevelToPlay = 1; _difficultyLevelToPlay <= Constants.DifficultyLevelCount; _difficultyLevelToPlay++)
        {

            if (!SingletonGameObject<PlayerPersistenceManager>.Instance.HasPlayerCompletedLevelAtDifficulty(_levelId, _difficultyLevelToPlay))
            {
                break;
            }

        }
        _difficultyLevelToPlay = Mathf.Min(_difficultyLevelToPlay, Constants.DifficultyLevelCount);

        _levelProfile = SingletonGameObject<LevelManager>.Instance.GetLevelProfile(_levelId, _difficultyLevelToPlay);

        // The subclass reward hook runs before the profile null check, so overrides must cope with
        // a null _levelProfile.
        InitDifficultyRewards();
        // Without a profile the popup returns early, with no leaderboard, no character and no base
        // Init.
        if (_levelProfile == null)
        {
            DebugLog.LogError("Cannot find data for level id: " + _levelId);
            return this;
        }
        // Only normal regions get a leaderboard. In other region types _leaderboard stays null,
        // which ClosePopup tolerates.
        if (SingletonGameObject<PlayerPersistenceManager>.Instance.CurrentRegion.RegionType == RegionData.RegionTypeEnum.Normal)
        {
			_leaderboard = SingletonGameObject<UIManager>.Instance.AddWidget<LeaderboardWidget>(_leaderboardWidgetRoot);
			_leaderboard.Init(_levelId);
		}		

        // Moves the popup last among its siblings so it draws over the rest of its parent.
        transform.SetAsLastSibling();

        // When a 3D character root is assigned, the static character image is hidden. The selected
        // character prefab is instantiated under the root, moved onto the UI layer, posed with a
        // fixed rotation and scale, and faded in.
        if (_characterRoot != null)
        {
            _characterImage.gameObject.SetActive(false);
            var playerCharacterPrefab = SingletonGameObject<CharacterManager>.Instance.GetSelectedCharacterPrefab();
            var character = (GameObject)Instantiate(playerCharacterPrefab, _characterRoot);
            GameObjectUtils.SetGameObjectLayerRecursively(character, "UI");
            character.transform.localPosition = Vector3.zero;
            character.transform.eulerAngles = new Vector3(0, 200, 0);
			character.transform.localScale = new Vector3(390, 390, 390);
			_popupCharacter = character.GetComponent<SplitScreenCharacter>();
            _popupCharacter.PopupFadeIn();
        }

        return base.Init();
    }

    protected override void ClosePopup(Action callback = null)
    {
        if (_leaderboard != null)
        {
            _leaderboard.EnableInteraction(false);
            _leaderboard.TransitionOut();
            // The delay keeps the widget alive for 0.4 seconds so its transition out can play
            // before it is destroyed.
            Destroy(_leaderboard.gameObject, 0.4f);
        }

        if (_popupCharacter != null)
        {
            _popupCharacter.PopupFadeOut();
        }


        // make sure each star is removed from scrim (since setting the parent is cleared)
        foreach (var star in _difficultyStars)
        {
           if (star != null)
            {
                star.RemoveFromScrim();
            }
        }
        
        base.ClosePopup(callback);
    }

    /// <summary>
    /// Adds one star component per difficulty under the stars layout, storing difficulty d at index
    /// d-1.
    /// </summary>
    protected void SetupStars()
    {
        for (int difficulty = 1; difficulty <= Constants.DifficultyLevelCount; difficulty++)
        {
            var star = difficulty - 1;
            _difficultyStars[star] = SingletonGameObject<UIManager>.Instance.AddComponent<StarElementComponent>(_starsSet.gameObject);

        }
    }

    /// <summary>
    /// Ignores the passed state and always enters with the portrait animation. TransitionOut
    /// likewise always uses the portrait exit.
    /// </summary>
    protected override void TransitionIn(PopupAnimationState state = PopupAnimationState.EnterPortrait)
    {
        base.TransitionIn(PopupAnimationState.EnterPortrait);
    }

    protected override void TransitionOut(PopupAnimationState state = PopupAnimationState.ExitPortrait)
    {
        base.TransitionOut(PopupAnimationState.ExitPortrait);
    }

    protected virtual void InitDifficultyRewards()
    {
    }

    public void SetZoneImage(Sprite zoneImage)
    {
        _zoneImage.sprite = zoneImage;
    }

    /// <summary>
    /// Sets the character root's local z to 250 and switches the zone image material's stencil
    /// operation to Replace. MoveCharacterRootBackward undoes this with z 750 and Keep. Both do
    /// nothing without a character root.
    /// </summary>
    public void MoveCharacterRootForward()
    {
        if (_characterRoot != null)
        {
            var finalPosition = _characterRoot.localPosition;
            finalPosition.z = 250;
            _characterRoot.localPosition = finalPosition;
            _zoneImage.material.SetInt("_StencilOp", (int)UnityEngine.Rendering.StencilOp.Replace);

        }
    }

    public void MoveCharacterRootBackward()
    {
        if (_characterRoot != null)
        {
            var finalPosition = _characterRoot.localPosition;
            finalPosition.z = 750;
            _characterRoot.localPosition = finalPosition;
            _zoneImage.material.SetInt("_StencilOp", (int)UnityEngine.Rendering.StencilOp.Keep);
        }
    }
}
