/*
 * Displays one difficulty card of a level. It shows the difficulty icon as open or closed, a
 * checkmark and particles once completed, a grey tint when inactive, and the vehicle reward from
 * the level's reward bundle. Init stores the card's state, then drives Toggle, the reward lookup
 * and the animator; a card just completed gets the win animation and the highlight. The completion
 * particles are handed to the scrim controller while its scrim is on, grouped under an enclosing
 * prelevel popup if there is one.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using EvtaTix.Constants;
using EvtaTix.Enumerations;
using EvtaTix.Store;

public class StarElementComponent : ComponentController {
	/// <summary>
	/// Enum names are used as animator parameter names through ToString, so they must match the
	/// controller.
	/// </summary>
	private enum CardAnimationState {
		Prelevel_Select,
		Win
	}


	[SerializeField]
	private GameObject _activeBackground;

	[SerializeField]
	private Sprite[] _difficultyIconsOpen;

	[SerializeField]
	private Sprite[] _difficultyIconsClosed;

	[SerializeField]
	private Image _difficultyIconObj;

	[SerializeField]
	private GameObject[] _diamonds;

	[SerializeField]
	private GameObject _completedCheckmark;

	[SerializeField]
	private GameObject _completedParticles;

	[SerializeField]
	private GameObject _rewardsItem;

	[SerializeField]
	private Image _rewardsItemImage;


	private int _difficulty;
	private bool _completed;
	private bool _active;

	private Animator _animator;
	/// <summary>
	/// Inactive children are included, so the tint also covers elements that are currently hidden.
	/// </summary>
	private Image[] _childImages;
	private Text[] _childTexts;

	private void Awake() {
		_animator = GetComponent<Animator>();
		_childImages = GetComponentsInChildren<Image>(true);
		_childTexts = GetComponentsInChildren<Text>(true);

		AdjustTint(true);
	}

	public void AddToScrim() {
		// The particles are only registered while the scrim is on; otherwise nothing happens.
		if (ScrimController.Instance.ScrimState == ScrimController.ScrimStateEnum.On) {
			var parentAsPreLevelPopup = gameObject.GetComponentInParent<PreLevelPopupController>();
			if (parentAsPreLevelPopup != null) {
				ScrimController.Instance.AddScrimObject(_completedParticles, parentAsPreLevelPopup.gameObject);
			}
			else {
				ScrimController.Instance.AddScrimObject(_completedParticles);
			}
		}
	}

	public void RemoveFromScrim() {
		ScrimController.Instance.RemoveScrimObject(_completedParticles, true);
	}

	private void Toggle(bool completed) {
		int difficultyArrayIndex = 0;
		// Difficulty 1 to DifficultyLevelCount maps to itself (for example, 2 gives sprite index
		// 1). Any other value leaves 0, making the index below -1, so difficulty must lie in that
		// range.
		for (int n = 1; n <= Constants.DifficultyLevelCount; n++) { // Ignore bonus difficulty
			if (n == _difficulty) {
				difficultyArrayIndex = n;
				break;
			}
		}
		
		if (completed) {

			_difficultyIconObj.sprite = _difficultyIconsOpen[difficultyArrayIndex-1];
			// Completed cards are always lit, while incomplete ones are lit only when active.
			AdjustTint(true);
			_completedParticles.SetActive(true);
			AddToScrim();
		} else {
			_difficultyIconObj.sprite = _difficultyIconsClosed[difficultyArrayIndex-1];
			AdjustTint(_active);
		}

		_completedCheckmark.SetActive(completed);
	}

	public void Init(int levelId, int difficulty, bool active, bool completed, bool justCompleted = false) {
		_difficulty = difficulty;
		_active = active;
		_completed = completed;

		// A just-completed card is not highlighted here; it is highlighted after its win animation
		// starts below.
		SetCardActive(_active && !_completed && !justCompleted);
		Toggle(_completed);

		// The reward bundle depends on both the level and the difficulty.
		string rewardBundleId = GameStoreUtils.GetBundleIdForLevelReward(levelId, _difficulty);
		InitRewards(rewardBundleId);	

		if (justCompleted) {
			InitWinAnimation();
			SetCardActive(true);
		}

		base.Init();
	}

	private void InitRewards(string rewardBundleId) {
		Dictionary<string, int> rewards = GameStoreUtils.GetRewardMapForBundleId(rewardBundleId);

		string vehicleCardItemID = null;
		foreach (KeyValuePair<string, int> rewardKVP in rewards) {
			// Takes the first key, in dictionary enumeration order, that ends with the card
			// suffix, and turns it into an item id by replacing every occurrence of that suffix
			// with the item suffix; later matches are skipped.
			if (vehicleCardItemID == null && rewardKVP.Key.EndsWith(Constants.BuildableCardSuffix)) {
				vehicleCardItemID = rewardKVP.Key.Replace(Constants.BuildableCardSuffix, Constants.BuildableItemSuffix);
			} else {
				continue;
			}
		}

		if (vehicleCardItemID == null) {
			// With no card reward the reward slot is hidden.
			_rewardsItem.SetActive(false);
		} else {
			_rewardsItemImage.sprite = ContentManager.Instance.GetSprite(vehicleCardItemID);
		}
	}

	public void SetCardActive(bool active) {
		_activeBackground.SetActive(active);
		if (active) {
			// Activating also fires the select animation, while deactivating only hides the
			// background.
			_animator.SetTrigger(CardAnimationState.Prelevel_Select.ToString());
		}
	}

	///This function is set to the end event trigger of the win animation
	public void OnWinAnimationComplete() {
		// The Win integer parameter is 1 while the win animation should play and 0 otherwise.
		_animator.SetInteger(CardAnimationState.Win.ToString(),0);
	}

	private void InitWinAnimation() {		
		_animator.SetInteger(CardAnimationState.Win.ToString(), 1);
	}

	public void ResetAnimation() {
		_animator.SetInteger(CardAnimationState.Win.ToString(),0);
	}

	private void AdjustTint(bool light) {
		for (int n = 0; n < _childImages.Length; n++) {
			// Lit elements are white and unlit ones are grey.
			_childImages[n].color = light ? Color.white : Color.gray;
		}
		for (int n = 0; n < _childTexts.Length; n++) {
			_childTexts[n].color = light ? Color.white : Color.gray;
		}
	}
}
