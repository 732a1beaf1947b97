/*
 * Abstract base for the board scene's game mode. It subscribes to board, match, powerup, level and
 * retry events in Awake and removes the same handlers in OnDestroy. It tracks whether the game is
 * over and starts the subclass's victory, loss, enter-danger or exit-danger coroutine.
 * NotifyAnimationComplete closes out whichever animation is pending. Objective targets are copied
 * into a snapshot when the board is ready or its targets reset, and the progress helpers compare
 * the live targets with that snapshot. Start records this instance as CurrentMode and raises
 * TopScreenLoadedEvent once the loading screen is hidden, or at once when there is none.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using EvtaTix.Utilities;
using EvtaTix.Utilities.Misc;
using EvtaTix.Match.Core;

public abstract class PantheonGameMode : CustomGameMode
{
	protected const string ENTER_DANGER_TRIGGER = "enter_danger";
	protected const string EXIT_DANGER_TRIGGER = "exit_danger";
	protected const string EVENT_LOSS_TRIGGER = "event_loss";

	[SerializeField]
	protected Transform _characterParentTransform;
	[SerializeField]
	protected Animator _mapAnimator;
	[SerializeField]
	private GameObject _fallbackCharacter;
	[SerializeField]
	protected Camera _camera;

	/// <summary>
	/// Both of these stay null until CreatePlayerCharacter succeeds.
	/// </summary>
	protected Animator _characterAnimator;
	protected SplitScreenCharacter _character;


	/// <summary>
	/// Start sets this, so it holds the most recently started mode.
	/// </summary>
	public static PantheonGameMode CurrentMode;

	/// <summary>
	/// Victory and enter-danger only start while this is false, so only the first ending plays.
	/// ExitDanger clears it again. Match events skip progress updates while it is set.
	/// </summary>
	public bool GameIsOver { get; protected set; }
	/// <summary>
	/// Cleared when an ending coroutine starts and set by NotifyAnimationComplete.
	/// </summary>
	public bool FinishedEndingAnimation { get; private set; }
	public bool CharacterPowerInProgress { get; protected set; }
	public bool BoosterInProgress { get; set; }
	/// <summary>
	/// Maps each target name to its count when the snapshot was taken. GetObjectiveProgress divides
	/// by these counts.
	/// </summary>
	private Dictionary<string, int> _startingProgress;
	/// <summary>
	/// Records which coroutine is running so that NotifyAnimationComplete knows whether to show the
	/// loss popup.
	/// </summary>
	private PendingAnimationType _pendingAnim = PendingAnimationType.None;



	private enum PendingAnimationType
	{
		None,
		Victory,
		Loss,
		EnterDanger,
		ExitDanger
	}



	protected abstract IEnumerator VictoryCoroutine();
	protected abstract IEnumerator LossCoroutine();
	protected abstract IEnumerator EnterDangerCoroutine();
	protected abstract IEnumerator ExitDangerCoroutine();



	/// <summary>
	/// A subclass that overrides this must call base, or none of these handlers is registered.
	/// </summary>
	protected virtual void Awake()
	{
		Events.Instance.AddListener<BoardHUDUpdateEvent>(OnBoardHUDUpdate);
		Events.Instance.AddListener<GameModeAnimationEvent>(OnGameModeAnimationEvent);
		Events.Instance.AddListener<PowerupTargetSelectedEvent>(OnPowerupTargetSelectedEvent);
		Events.Instance.AddListener<MatchEvent>(OnMatchEvent);
		Events.Instance.AddListener<LevelEvent>(OnLevelEvent);
		Events.Instance.AddListener<PowerupActivatedEvent>(OnPowerupActivatedEvent);
		Events.Instance.AddListener<CollectEvent>(OnCollectEvent);
		Events.Instance.AddListener<CharacterAnimationEvent>(HandleCharacterAnimationEvent);
		Events.Instance.AddListener<BoardReadyEvent>(HandleBoardReadyEvent);
		Events.Instance.AddListener<CurrentTargetsResetEvent>(OnCurrentTargetsReset);
		Events.Instance.AddListener<RestartEvent>(HandleRetry);
    }



	protected virtual void Start()
	{
		GameIsOver = false;
		FinishedEndingAnimation = false;
		CurrentMode = this;

		// When a loading manager exists, startup waits for its hide callback, passed a 0.5 value.
		// Otherwise it finishes in the same frame.
		if (SingletonGameObject<LoadingGroupManager>.Exists)
		{
			SingletonGameObject<LoadingGroupManager>.Instance.HideLoadingScreen("Transition_To_Board", () =>
			{
				FinishStartup();
			}, 0.5f);
		}
		else
		{
			FinishStartup();
		}
	}



	private void FinishStartup()
	{
		Events.Instance.Raise(new TopScreenLoadedEvent());
    }



	private IEnumerator Benchmark()
	{
		yield return new WaitForEndOfFrame();
		yield return new WaitForEndOfFrame();

		string moduleID = "Play_Level_" + SingletonGameObject<PlayerPersistenceManager>.Instance.LastPlayedLevel.LevelId;

		if (SingletonGameObject<BenchmarkSystem>.Exists)
			SingletonGameObject<BenchmarkSystem>.Instance.StartModule(moduleID, string.Empty);
	}



	/// <summary>
	/// Tweens the parent's local position linearly over moveTime seconds. The parent is turned
	/// toward dest once, at the start, not during the move. onMovementCompleted runs when the tween
	/// ends.
	/// </summary>
	protected void MoveCharacter(Vector3 dest, float moveTime, System.Action onMovementCompleted)
	{
		LeanTween.moveLocal(_characterParentTransform.gameObject, dest, moveTime).setEase(LeanTweenType.linear).setOnComplete(onMovementCompleted);
		_characterParentTransform.LookAt(dest);
	}



	protected virtual void OnBoardHUDUpdate(BoardHUDUpdateEvent ev)
	{
		// Only LEVEL_SUCCESS is handled, and only the first one while the game is not over.
		if (ev.Event == BoardHUDUpdateEvent.UpdateEvent.LEVEL_SUCCESS)
		{
			if (!GameIsOver)
			{
				GameIsOver = true;
				FinishedEndingAnimation = false;
				_pendingAnim = PendingAnimationType.Victory;
				StartCoroutine(VictoryCoroutine());
			}
		}
	}



	protected virtual void OnGameModeAnimationEvent(GameModeAnimationEvent ev)
	{
		// Entering danger ends the game. An insolvable board goes straight to the loss coroutine,
		// and any other board plays enter-danger.
		if (ev.AnimationType == GameModeAnimationEvent.AnimType.EnterDanger)
		{
			if (!GameIsOver)
			{
				GameIsOver = true;
				FinishedEndingAnimation = false;

				if (BoardManager.Instance.InSolvable)
				{
					// we want loss coroutine
					_pendingAnim = PendingAnimationType.Loss;
					StartCoroutine(LossCoroutine());
				}
				else
				{
					// we want enter danger coroutine
					_pendingAnim = PendingAnimationType.EnterDanger;
					StartCoroutine(EnterDangerCoroutine());
				}
			}
		}
		else if (ev.AnimationType == GameModeAnimationEvent.AnimType.ExitDanger)
		{
			// Exit-danger runs unconditionally and reopens the game, so progress updates and a
			// later ending can start again.
			GameIsOver = false;
			FinishedEndingAnimation = false;
			_pendingAnim = PendingAnimationType.ExitDanger;
			StartCoroutine(ExitDangerCoroutine());
		}
	}



	private void OnLevelEvent(LevelEvent ev)
	{
		// GiveUp starts the loss coroutine directly. Quit only marks the game over, which blocks
		// further endings and progress updates.
		if (ev.Type == LevelEvent.EventType.GiveUp)
		{
			FinishedEndingAnimation = false;
			_pendingAnim = PendingAnimationType.Loss;
			StartCoroutine(LossCoroutine());
		}
		else if (ev.Type == LevelEvent.EventType.Quit)
		{
			GameIsOver = true;
		}
	}



	private void HandleBoardReadyEvent(BoardReadyEvent ev)
	{
		SetStartingObjectives();
	}



	public virtual void HandleCharacterAnimationEvent(CharacterAnimationEvent animEvent) { }
	/// <summary>
	/// For a pending loss, opens the lose popup with the region, level id and difficulty, then
	/// reports the loss. For any pending type it resets the state and marks the ending as finished.
	/// </summary>
	protected void NotifyAnimationComplete()
	{
		if (_pendingAnim == PendingAnimationType.Loss)
		{
			var gameBoard = BoardManager.Instance;
			// Region 1 is used when there is no persistence manager.
			int regionId = 1;
			if (SingletonGameObject<PlayerPersistenceManager>.Exists)
				regionId = SingletonGameObject<PlayerPersistenceManager>.Instance.CurrentRegion.DataId;

			SingletonGameObject<UIManager>.Instance.OpenPopup<PostLevelLosePopupController>().Init(regionId, gameBoard.CurrentSession.LevelId, gameBoard.CurrentSession.Difficulty);
			SingletonGameObject<PlayerPersistenceManager>.Instance.ReportLevelLoss();
		}

		_pendingAnim = PendingAnimationType.None;
		FinishedEndingAnimation = true;
	}



	/// <summary>
	/// Hook called from OnMatchEvent with the value from GetCompletionProgress.
	/// </summary>
	protected virtual void OnCompletionProgressUpdated(float progress) { }



	/// <summary>
	/// Does nothing when there is no BoardManager.
	/// </summary>
	protected void OpenGameBoardDoors()
	{
		if (BoardManager.Exists)
			BoardManager.Instance.OpenDoor();
	}



	protected void CloseGameBoardDoors()
	{
		if (BoardManager.Exists)
			BoardManager.Instance.CloseDoor();
	}



	/// <summary>
	/// Uses the selected character prefab, or the serialized fallback when there is none. Returns
	/// false when neither exists. Otherwise the instance is parented, its accessories are disabled,
	/// its animator is cached and it is moved to the SplitScreenTop layer.
	/// </summary>
	protected bool CreatePlayerCharacter()
	{
		GameObject characterPrefab = null;

		if (CharacterManager.Instance != null)
		{
			characterPrefab = CharacterManager.Instance.GetSelectedCharacterPrefab();
		}

		if (characterPrefab == null)
		{
			characterPrefab = _fallbackCharacter;
		}

		if (characterPrefab != null)
		{
			GameObject character = Instantiate(characterPrefab);
			// Keeping world position and then zeroing localPosition puts the character at the
			// parent's origin. It keeps its world rotation and scale.
			character.transform.SetParent(_characterParentTransform, worldPositionStays: true);
			character.transform.localPosition = Vector3.zero;
			_character = character.GetComponent<SplitScreenCharacter>();
			_character.DisableAccessories();
			_characterAnimator = _character.GetCharacterAnimator();

			GameObjectUtils.SetGameObjectLayerRecursively(character, "SplitScreenTop");

			return true;
		}

		return false;
	}



	/// <summary>
	/// Boosters do not count toward the ability use count. The flag is set and cleared within this
	/// call, so it ends false here.
	/// </summary>
	protected virtual void OnPowerupTargetSelectedEvent(PowerupTargetSelectedEvent powerUpEvent)
	{
		CharacterPowerInProgress = true;

		if (!powerUpEvent.IsBooster)
		{
			BoardManager.Instance.CurrentSession.CurrentAbilityUseCount++;
		}

		Events.Instance.Raise(new BoardHUDUpdateEvent { Event = BoardHUDUpdateEvent.UpdateEvent.DISABLE_PAUSE_BUTTON });
		CharacterPowerInProgress = false;
	}



	private void OnPowerupActivatedEvent(PowerupActivatedEvent ev)
	{
		// Any value other than POWER_DEACTIVATED counts as a power in progress.
		if (ev.Event == PowerupActivatedEvent.UpdateEvent.POWER_ACTIVATED)
		{
			CharacterPowerInProgress = true;
		}
		else if (ev.Event == PowerupActivatedEvent.UpdateEvent.POWER_DEACTIVATED)
		{
			CharacterPowerInProgress = false;
		}
		else
		{
			CharacterPowerInProgress = true;
		}
	}



	private void OnCurrentTargetsReset(CurrentTargetsResetEvent ev)
	{
		SetStartingObjectives();
	}



	protected virtual void OnDestroy()
	{
		Events.Instance.RemoveListener<BoardHUDUpdateEvent>(OnBoardHUDUpdate);
		Events.Instance.RemoveListener<GameModeAnimationEvent>(OnGameModeAnimationEvent);
		Events.Instance.RemoveListener<PowerupTargetSelectedEvent>(OnPowerupTargetSelectedEvent);
		Events.Instance.RemoveListener<MatchEvent>(OnMatchEvent);
		Events.Instance.RemoveListener<LevelEvent>(OnLevelEvent);
		Events.Instance.RemoveListener<PowerupActivatedEvent>(OnPowerupActivatedEvent);
		Events.Instance.RemoveListener<CollectEvent>(OnCollectEvent);
		Events.Instance.RemoveListener<CharacterAnimationEvent>(HandleCharacterAnimationEvent);
		Events.Instance.RemoveListener<BoardReadyEvent>(HandleBoardReadyEvent);
		Events.Instance.RemoveListener<CurrentTargetsResetEvent>(OnCurrentTargetsReset);
		Events.Instance.RemoveListener<RestartEvent>(HandleRetry);
    }



	/// <summary>
	/// Closes the board doors and fades the screen to transparent over 0.75 seconds.
	/// </summary>
	public void HandleRetry(RestartEvent ev)
	{
		CloseGameBoardDoors();
		ScreenFader.Instance.FadeInToTransparent(null, 0.75f);
    }



	/// <summary>
	/// Returns 1 minus (remaining ÷ required). For example, 20 required with 5 remaining gives
	/// 0.75. It returns 1.0 when nothing is required, when nothing remains, or when the session has
	/// no target table.
	/// </summary>
	protected float GetCompletionProgress()
	{
		int total = 0, cur = 0;

		var totalTargets = BoardManager.Instance.CurrentSession.CurrentLevelProfile.GetTotalTargets();
		foreach (var target in totalTargets.Values)
		{
			total += target;
		}

		var currentTargets = BoardManager.Instance.CurrentSession.TotalTargets;

		if (currentTargets != null)
		{
			foreach (var target in currentTargets.Values)
			{
				cur += target;
			}
		}

		if (total == 0 || cur == 0)
			return 1.0f;

		float result = (float)cur / total;

		return 1.0f - result;
	}



	/// <summary>
	/// Returns an empty map until SetStartingObjectives has run. Each value is 1 minus (remaining ÷
	/// snapshot count): a start of 8 with 2 remaining gives 0.75. Every live key must exist in the
	/// snapshot, or the indexer throws.
	/// </summary>
	protected Dictionary<string, float> GetObjectiveProgress()
	{
		Dictionary<string, float> progress = new Dictionary<string, float>();
		// The separate key list lets the second loop rewrite values without enumerating the
		// dictionary it changes.
		List<string> keys = new List<string>();
		if (_startingProgress == null)
			return progress;

		// Multiple-board levels read the current board's targets; other board types read the
		// session totals.
		if (BoardManager.Instance.CurrentBoard.BoardType == GameBoardType.MultipleBoards)
		{

			foreach (var target in BoardManager.Instance.CurrentSession.CurrentTargets.Keys)
			{
				progress.Add(target, (float)BoardManager.Instance.CurrentSession.CurrentTargets[target]);
				keys.Add(target);
			}
		}
		else
		{
			foreach (var target in BoardManager.Instance.CurrentSession.TotalTargets.Keys)
			{
				progress.Add(target, (float)BoardManager.Instance.CurrentSession.TotalTargets[target]);
				keys.Add(target);
			}
		}

		for (int i = 0; i < keys.Count; i++)
		{
			string key = keys[i];
			progress[key] = 1.0f - ((progress[key] / _startingProgress[key])); // normalizes from 0 to 1
		}




		return progress;
	}



	protected virtual void OnMatchEvent(MatchEvent ev)
	{
		if (!GameIsOver)
			OnCompletionProgressUpdated(GetCompletionProgress());
	}



	protected virtual void OnCollectEvent(CollectEvent ev)
	{
	}



	/// <summary>
	/// Rebuilds the snapshot in place. It prefers CurrentTargets and falls back to TotalTargets
	/// when that is null. Scrolling boards always use TotalTargets.
	/// </summary>
	private void SetStartingObjectives()
	{
		if (_startingProgress == null)
			_startingProgress = new Dictionary<string, int>();

		_startingProgress.Clear();
		var source = BoardManager.Instance.CurrentSession.CurrentTargets != null ? BoardManager.Instance.CurrentSession.CurrentTargets : BoardManager.Instance.CurrentSession.TotalTargets;

		if (BoardManager.Instance.CurrentBoard.BoardType == GameBoardType.ScrollingBoard)
		{
			source = BoardManager.Instance.CurrentSession.TotalTargets;
		}

		foreach (var target in source.Keys)
		{
			_startingProgress.Add(target, source[target]);
		}
	}



	protected void PlayCharacterDeathAudio()
	{
	}
}
