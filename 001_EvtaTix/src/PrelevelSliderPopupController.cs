/*
 * Shows a pre-level banner with the game mode's localized name, its icon and an optional gravity
 * indicator, then closes itself after a fixed delay. Callers use Init(mode, hasSpecificGravity,
 * onComplete), which fills the text and icon, stores the flag and callback, and then calls the
 * parameterless Init. That Init toggles the indicator and starts the Destroy coroutine, which
 * closes the popup and only then runs the callback.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using I2.Loc;
using EvtaTix.Constants;
using EvtaTix.Match.UI;
using EvtaTix.Match.Core;

public class PrelevelSliderPopupController : PopupController
{
	[SerializeField] private Text _sliderText;
	[SerializeField] private Image _gravityIndicator;
	[SerializeField] private Image _modeIcon;
	private static readonly string GAME_MODE_KEY_PREFIX = "GAME_MODE_";
	private bool _hasSpecificGravity;
	private Action _onComplete;

	public override InteractableUIElement Init()
	{
		// Reads the flag stored by the three-argument Init, so that field must be assigned before
		// this runs.
		_gravityIndicator.gameObject.SetActive(_hasSpecificGravity);
		base.Init();
		StartCoroutine(Destroy());
		return this;
	}

	protected override void TransitionIn(PopupAnimationState state = PopupAnimationState.EnterPortrait) {}

	public void Init(GameMode mode, bool hasSpecificGravity, Action onComplete)
	{
		string sliderTextKey = string.Empty;
		// The key is the prefix plus the upper-cased enum name, so a mode named Rush gives
		// "GAME_MODE_RUSH".
		sliderTextKey = GAME_MODE_KEY_PREFIX + Enum.GetName(typeof(GameMode), mode).ToUpper();
		_sliderText.text = ScriptLocalization.Get(sliderTextKey);
		string modeIconKey = sliderTextKey;
		if(SingletonGameObject<PlayerPersistenceManager>.Exists)
		{
			// Tries a region-specific icon first, for example "GAME_MODE_RUSH_" followed by the
			// current region's DataId.
			modeIconKey = sliderTextKey + "_" + SingletonGameObject<PlayerPersistenceManager>.Instance.CurrentRegion.DataId.ToString();
		}
		_modeIcon.sprite = ContentManager.Instance.GetSprite(modeIconKey);
		// Falls back to the plain mode key when no region-specific sprite is found.
		if(_modeIcon.sprite == null)
		{
			_modeIcon.sprite = ContentManager.Instance.GetSprite(sliderTextKey);
		}
		_hasSpecificGravity = hasSpecificGravity;
		_onComplete = onComplete;
		Init();
	}

	private IEnumerator Destroy()
	{
		yield return new WaitForSeconds(3f);
		SingletonGameObject<UIManager>.Instance.ClosePopup(this);
		if (_onComplete != null)
		{
			_onComplete();
		}
	}

	protected override void HandleBackSoftButton(){}
}
