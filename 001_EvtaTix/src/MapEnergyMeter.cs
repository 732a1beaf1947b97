/*
 * Drives the map energy bar, whose fill and "n/m" counter show progress through the current
 * location's puzzles. It plays a bolt animation from a world point into the bar. RefreshEnergyHUD
 * runs at Start and on every inventory update, and snaps the bar to the current state.
 * EnergyTransferStep1 spawns the bolt and tweens it upward, then its move completion chains to
 * EnergyTransferStep2, which flies it to the target. EnergyTransferStep2Complete destroys the
 * bolt, bumps the counter and starts AnimateEnergyBarFill. That coroutine finally raises a
 * completion event, unblocks level-marker input and runs the stored callback. The animator is
 * enabled for a transfer and disabled at its end.
 */
using System;
using System.Collections;
using Pantheon.Common.Modules.Puzzles;
using EvtaTix.Enumerations;
using EvtaTix.Match.Core;
using UnityEngine;

public class MapEnergyMeter : MonoBehaviour
{
	[Header("Energy Bar:")]
	[SerializeField] private UnityEngine.UI.Image _energyProgressBar = null;
	/// <summary>
	/// Fill speed in balance units per second: at 1.0, one puzzle's share of the bar takes one
	/// second.
	/// </summary>
	[SerializeField] private float _energyFillDeltaRate = 1.0f;

	private float _currentBalance = 0;
	private float _targetBalance = 0;

	/// <summary>
	/// The location's puzzle count, used as the bar's denominator; zero empties the bar and blanks
	/// the counter.
	/// </summary>
	private float _currentCost = 0;
	[SerializeField] private UnityEngine.UI.Text _energyCounter = null;

	[Header("Energy Reward:")]
	[SerializeField] private GameObject _energyBoltPrefab = null;
	[SerializeField] private RectTransform _energyBoltTarget = null;
	public RectTransform EnergyBoltTarget { get { return _energyBoltTarget; } }

	[SerializeField] private Animator _animator = null;

	[Header("Tween Step 1:")]
	[SerializeField] private float _step1Duration = 0.75f;
	[SerializeField] private float _step1StartDelay = 0.0f; 

	[Header("Tween Step 1 Move:")]
	[SerializeField] private float _step1MoveTargetYRatio = 0.78f;
	[SerializeField] private LeanTweenType _step1MoveTweenType = LeanTweenType.easeOutCirc;

	[Header("Tween Step 1 Rotate:")]
	[SerializeField] private Vector3 _step1RotateTarget = default(Vector3);
	[SerializeField] private LeanTweenType _step1RotateTweenType = LeanTweenType.easeOutCirc;

	[Header("Tween Step 1 Scale:")]
	[SerializeField] private Vector3 _step1ScaleTarget = default(Vector3);
	[SerializeField] private LeanTweenType _step1ScaleTweenType = LeanTweenType.easeOutCirc;

	[Header("Tween Step 2:")]
	[SerializeField] private float _step2Duration = 0.75f;
	[SerializeField] private float _step2StartDelay = 0.0f;

	[Header("Tween Step 2 Move:")]
	[SerializeField] private LeanTweenType _step2MoveTweenType = LeanTweenType.easeOutCirc;

	[Header("Tween Step 2 Scale:")]
	[SerializeField] private Vector3 _step2ScaleTarget = default(Vector3);
	[SerializeField] private LeanTweenType _step2ScaleTweenType = LeanTweenType.easeOutCirc;

	private Action _onComplete = null;
	private Action _onEnergyBarClicked = null;

	/// <summary>
	/// While true, OnEnergyBarClicked ignores clicks; RefreshEnergyHUD resets it to false.
	/// </summary>
	private bool _isTransitioning = false;
	/// <summary>
	/// Handle to the running fill coroutine, kept so a new transfer can stop it before starting
	/// another.
	/// </summary>
	private Coroutine _energyBarAnimating;

	private void Start()
	{
		RefreshEnergyHUD();
		Events.Instance.AddListener<PlayerInventoryUpdatedEvent>(OnPlayerInventoryUpdatedEvent);
	}

	private void OnDestroy()
	{
		Events.Instance.RemoveListener<PlayerInventoryUpdatedEvent>(OnPlayerInventoryUpdatedEvent);
	}

	private void OnPlayerInventoryUpdatedEvent(PlayerInventoryUpdatedEvent msg)
	{
		RefreshEnergyHUD();
	}

	public void RefreshEnergyHUD()
	{
		_isTransitioning = false;

		LocationDto location = SingletonGameObject<PlayerPersistenceManager>.Instance.CurrentLocation;

		_currentCost = location.Puzzles.Count;
		// The puzzle index counts from zero, so adding one counts the current puzzle as reached:
		// index 2 of 10 puzzles gives 3/10 and a fill of 0.3.
		_currentBalance = SingletonGameObject<GameManager>.Instance.PuzzleProgressManager.GetCurrentPuzzleIndex() + 1;
		// Target is set equal to current, so the bar snaps to this value with no fill animation
		// pending.
		_targetBalance = _currentBalance;

		SetEnergyBarFill(_currentBalance);
		SetEnergyBarText(_currentBalance);
	}

	/// <summary>
	/// Focuses the camera and marker UI on a buildable marker, or hands the marker id to
	/// persistence and loads the map scene when the player is not in the highest unlocked region.
	/// </summary>
	private void ShowBuildableMakerUI(int buildableMarkerId)
	{
		int highestUnlockedRegionId = SingletonGameObject<GameManager>.Instance.RegionDataManager.GetHighestUnlockedRegionId();
		int currentRegionID = SingletonGameObject<PlayerPersistenceManager>.Instance.CurrentRegion.DataId;

		// In any other region the id is stored in PlayerPersistenceManager.MarkerId and the map
		// scene is loaded, instead of focusing the camera here.
		if (currentRegionID != highestUnlockedRegionId)
		{
			SingletonGameObject<PlayerPersistenceManager>.Instance.MarkerId = buildableMarkerId;
			SingletonGameObject<GameSceneManager>.Instance.LoadMapSceneIfAvailable();
			return;
		}

		SingletonGameObject<BuildableCameraSystem>.Instance.ActivateCamera(buildableMarkerId, true);

		MapMarker marker = SingletonGameObject<MapController>.Instance.GetMapMarkerByMarkerId(buildableMarkerId);
		SingletonGameObject<MapController>.Instance.ShowMarkerUI(marker);

		SingletonGameObject<MapController>.Instance.SnapCameraToMarkerId(buildableMarkerId, null);
	}

	public void OnEnergyBarClicked()
	{
		// A click needs a registered callback and no transition in progress; otherwise nothing
		// happens, not even the tap sound.
		if (_onEnergyBarClicked != null && !_isTransitioning)
		{
			// Character dialogs close only when no sequence is running, so a running sequence
			// keeps its dialog open.
			if(!SingletonGameObject<SequenceManager>.Instance.IsSequenceRunning)
			{
				SingletonGameObject<UIManager>.Instance.ClosePopupsOfType<CharacterDialogController>();
			}

			_onEnergyBarClicked();

			SingletonGameObject<EvtaTix.Match.Core.AudioManager>.Instance.PlaySound(AudioIdentifier.TAP_BUTTON);

			Events.Instance.Raise(new MapHUDEvent() { EventType = MapHUDEvent.Type.ENERGY_BUTTON_SELECTED });

		}
	}

	private void SetEnergyBarFill(float balance)
	{
		if(_currentCost > 0.0f)
		{
			// Fill is the ratio of balance to cost, e.g. 3 of 10 gives 0.3.
			_energyProgressBar.fillAmount = balance / _currentCost;
		}
		else
		{
			_energyProgressBar.fillAmount = 0.0f;
			// This resets the stored balance as well as the display, so a later fill animation
			// starts from zero.
			_currentBalance = 0.0f;
		}
	}

	private void SetEnergyBarText(float balance)
	{
		if(_currentCost > 0.0f && balance >= 0.0f)
		{
			// Casting truncates both values: a balance of 3.7 with a cost of 10 shows "3/10".
			_energyCounter.text = ((int)balance).ToString() + "/" + ((int)_currentCost).ToString();
		}
		else
		{
			_energyCounter.text = string.Empty;
		}
	}

	private void AddEnergyToBarText(float units)
	{
		// Only the text changes here; _currentBalance is left for the fill coroutine to move.
		SetEnergyBarText(_currentBalance + units);
	}

	public void EnergyTransferStep1(Vector3 WorldPosition, Action complete = null)
	{
		// Only one completion callback is kept, so a transfer started before the last one finishes
		// replaces its callback.
		_onComplete = complete;

		if (_animator != null)
		{
			_animator.enabled = true;
		}

		GameObject bolt = Instantiate(
		_energyBoltPrefab,
		SingletonGameObject<GameCanvas>.Instance.transform);

		bolt.transform.position = SingletonGameObject<GameCanvas>.Instance.WorldToCanvasPosition(WorldPosition);
		// The bolt starts at zero scale so the step-1 scale tween grows it into view.
		bolt.transform.localScale = Vector3.zero;

		SingletonGameObject<EvtaTix.Match.Core.AudioManager>.Instance.PlaySound(AudioIdentifier.ENERGYBOLT_TWEEN, 0.0f, false, false, 0.0f, 0.0f, 0.25f);

		// The bolt keeps its starting x and z; only y is replaced below.
		Vector3 target = bolt.transform.position;

		// Half the reference height times the ratio, converted to canvas scale: height 1920 and
		// ratio 0.78 give 748.8, and with a scale factor of 0.5 the target y is 374.4.
		float moveTargetY = SingletonGameObject<GameCanvas>.Instance.GetReferenceResolution().y * 0.5f * _step1MoveTargetYRatio;
		target.y = moveTargetY * SingletonGameObject<GameCanvas>.Instance.GetScaleFactor();

		// Only the move tween chains to step 2. Rotate and scale share its duration and delay, so
		// all three end together.
		LeanTween.move((RectTransform)bolt.transform, target, _step1Duration)
			.setDelay(_step1StartDelay)
			.setEase(_step1MoveTweenType)
			.setOnComplete(EnergyTransferStep2)
			.setOnCompleteParam(bolt);

		LeanTween.rotate(bolt, _step1RotateTarget, _step1Duration)
			.setDelay(_step1StartDelay)
			.setEase(_step1RotateTweenType);

		LeanTween.scale((RectTransform)bolt.transform, _step1ScaleTarget, _step1Duration)
			.setDelay(_step1StartDelay)
			.setEase(_step1ScaleTweenType);
	}

	private void EnergyTransferStep2(object boltObject)
	{
		GameObject bolt = (GameObject)boltObject;

		// The bolt heads for the target's transform, not a fixed point, and the bolt object is
		// passed on to the completion handler.
		LeanTween.move(bolt, _energyBoltTarget.transform, _step2Duration)
			.setDelay(_step2StartDelay)
			.setEase(_step2MoveTweenType)
			.setOnComplete(EnergyTransferStep2Complete)
			.setOnCompleteParam(boltObject);

		LeanTween.scale((RectTransform)bolt.transform, _step2ScaleTarget, _step2Duration)
			.setDelay(_step2StartDelay)
			.setEase(_step2ScaleTweenType);
	}

	private void EnergyTransferStep2Complete(object boltObject)
	{
		if (_animator != null)
		{
			// Trigger name the animator controller must define.
			_animator.SetTrigger("add_energy");
		}

		GameObject bolt = (GameObject)boltObject;
		MapEnergyBolt mapBolt = bolt.GetComponent<MapEnergyBolt>();
		mapBolt.DestroyBolt();

		// A stopped coroutine never reaches its own UnBlockAllInput, so the input is unblocked
		// here before the replacement starts.
		if (_energyBarAnimating != null)
		{
			StopCoroutine(_energyBarAnimating);
			SingletonGameObject<UIManager>.Instance.UnBlockAllInput(UIManager.BlockInputType.LevelMarker);
			_energyBarAnimating = null;
		}

		_energyBarAnimating = StartCoroutine(AnimateEnergyBarFill());

		// The counter goes up by one at once, while the bar fill animates on its own.
		AddEnergyToBarText(1);
	}

	/// <summary>
	/// Steps the balance toward _targetBalance by rate times frame time, in whichever direction is
	/// needed. It then waits the marker delay, raises LevelMarkerAnimationCompleteEvent, unblocks
	/// input and consumes the callback.
	/// </summary>
	IEnumerator AnimateEnergyBarFill()
	{
		if (_targetBalance > _currentBalance)
		{
			// The clamp below sets the balance exactly to the target, so the inequality loop ends
			// on the frame it overshoots.
			while (_currentBalance != _targetBalance)
			{
				_currentBalance += Time.deltaTime * _energyFillDeltaRate;

				SetEnergyBarFill(_currentBalance);

				if (_currentBalance > _targetBalance)
				{
					_currentBalance = _targetBalance;
				}

				yield return new WaitForEndOfFrame();
			}
		}
		else if(_targetBalance < _currentBalance)
		{
			while (_currentBalance != _targetBalance)
			{
				// Mirrors the rising loop for a falling balance, clamped at the target from above.
				_currentBalance -= Time.deltaTime * _energyFillDeltaRate;

				SetEnergyBarFill(_currentBalance);

				if (_currentBalance < _targetBalance)
				{
					_currentBalance = _targetBalance;
				}

				yield return new WaitForEndOfFrame();
			}
		}

		// finished transferring energy
		yield return new WaitForSeconds(EvtaTix.Constants.Constants.MarkerPostEnergyTransitionDelay);

		// The animator may be unassigned here, as in the transfer methods.
		if (_animator != null)
		{
			_animator.enabled = false;
		}
		// The completion event is raised and input unblocked before the callback, so the callback
		// runs with input already released.
		Events.Instance.Raise(new LevelMarkerAnimationCompleteEvent());
		SingletonGameObject<UIManager>.Instance.UnBlockAllInput(UIManager.BlockInputType.LevelMarker);
		_energyBarAnimating = null;

		// The callback runs at most once per transfer and is cleared after it returns.
		if (_onComplete != null)
		{
			_onComplete();
			_onComplete = null;
		}
	}
}
