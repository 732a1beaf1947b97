/*
 * Pre-level popup where the player picks boosters and starts a level. Init raises
 * PreLevelPopupEvent, hides the close button until level 101 is done at difficulty 1, and sets up
 * stars or a ladder progression widget. It then fills the booster row, runs base Init and loads
 * the zone image. OnConfirm checks guild event lives, regular lives or internet reachability
 * before closing into LoadBoardScene. LoadBoardScene writes the LastPlayedLevel record and the
 * chosen boosters, then loads the board scene. A static Instance exposes the booster row and
 * tutorial backing to other code.
 */
using System;
using System.Collections.Generic;
using EvtaTix.Utilities;
using EvtaTix.Match.Core;
using EvtaTix.Ads;
using UnityEngine;
using UnityEngine.UI;
using Constants = EvtaTix.Constants.Constants;
using I2.Loc;
using EvtaTix.Animations;

public class PreLevelPopupController : BaseLevelPopupController
{
	[SerializeField] private Button _closeButton;
	[SerializeField] private Button _playButton;
	[SerializeField] protected HorizontalLayoutGroup _prelevelBoosterSet;
	[SerializeField] private GameObject _eventProgressionWidgetRoot;
	[SerializeField] private Image _tutorialBackground;

	/// <summary>
	/// Set in Awake only when empty, and cleared in OnDestroy.
	/// </summary>
	private static PreLevelPopupController _Instance;

	public static PreLevelPopupController Instance { get { return _Instance; } }

	private bool _isLadderEvent;

	/// <summary>
	/// Holds every booster slot SetupPrelevelBoosters creates, filler slots included;
	/// LoadBoardScene reads their selections and EnableInteractables toggles them.
	/// </summary>
	private List<PrelevelBoosterComponent> _prelevelBoosterComponents = new List<PrelevelBoosterComponent>();

	/// <summary>
	/// The backing a map tutorial shows behind the booster slots while it points at them.
	/// </summary>
	public Image TutorialBackground { get { return _tutorialBackground; } }

	public GameObject GetBoosterBtnParent()
	{
		return _prelevelBoosterSet.gameObject;
	}

	/// <summary>
	/// A frame later, the booster slots draw above the tutorial's scrim; the tutorial turns the
	/// override off when it ends.
	/// </summary>
	public void OverrideSortingNextFrame()
	{
		StartCoroutine(OverrideSorting());
	}

	private System.Collections.IEnumerator OverrideSorting()
	{
		yield return null;
		GameObject boosterParent = GetBoosterBtnParent();
		// Reuses a Canvas already on the booster row or adds one; overrideSorting lets it use its
		// own sort order instead of its parent's.
		Canvas canvas = boosterParent.GetComponent<Canvas>();
		if (canvas == null)
		{
			canvas = boosterParent.AddComponent<Canvas>();
		}
		canvas.overrideSorting = true;
	}

	protected override void Awake()
	{
		base.Awake();

		if (_Instance == null)
		{
			_Instance = this;
		}
	}

	public override void OnDestroy()
	{
		_Instance = null;
		base.OnDestroy();
	}

	public override void OnCancel()
	{
		// The welcome-text event, carrying the level id, is raised only after the exit animation
		// finishes.
		Action callback = () =>
		{
			// invoke
			Events.Instance.Raise(
				new ShowWelcomeTextEvent()
				{
					Type = ShowWelcomeTextEvent.TextType.PreLevelPopupClose,
					LevelId = _levelId
				});
		};

		ClosePopup(callback);
	}

	public void OnConfirm()
	{
		// Without a profile the level cannot load, so confirming only logs.
		if (_levelProfile == null)
		{
			DebugLog.LogError("Cannot open level " + _levelId);
			return;
		}

		if (SingletonGameObject<PlayerPersistenceManager>.Instance.CurrentRegion.IsGuildEvent)
		{
			// Guild event regions spend an event life instead of a regular one; at zero a refill
			// popup opens and this popup stays.
			if (SingletonGameObject<GameManager>.Instance.GuildManager.GetCurrentGuildEvent().CurrentLives == 0)
			{
				SingletonGameObject<UIManager>.Instance.OpenPopup<EventLifeRefillPopupController>().Init();
			}
			else
			{
				ConsumeEventLife();
			}
		}
		else if (!SingletonGameObject<PlayerPersistenceManager>.Instance.HasLives)
		{
			// Ask player to spend gold
			SingletonGameObject<UIManager>.Instance.OpenPopup<LifeRefillPopupController>().Init(true, LevelDisplayNumber);
		}
		else
		{
			// Input stays off until the reachability check resolves. On success the popup closes
			// into LoadBoardScene with buttons still off; on failure they come back.
			EnableInteractables(false);
			SingletonGameObject<EvtaTix.TransactionServer.GameDataTransactionManager>.Instance.AssertInternetReachability(() =>
			{
				ClosePopup(LoadBoardScene);
			}, () =>
			{
				EnableInteractables(true);
			});
		}
	}

	private void ConsumeEventLife()
	{
		EnableInteractables(false);
		SingletonGameObject<EvtaTix.TransactionServer.GuildTransactionManager>.Instance.ConsumeGuildEventLife((EvtaTix.TransactionServer.TransactionResult result) =>
		{
			if (!result.Successful)
			{
				EnableInteractables(true);
				DebugLog.LogError("Failed to consume life: " + result.StatusCode + " " + result.Data);
				SingletonGameObject<UIManager>.Instance.OpenPopup<ErrorPopupController>().Init(ScriptLocalization.Get("Generic_Network_Error"), ScriptLocalization.Get("Okay"));
				return;
			}

			// Event lives are updated from the server response before the board loads.
			SingletonGameObject<GameManager>.Instance.GuildManager.ParseEventLivesResponse(result.Data);
			ClosePopup(LoadBoardScene);
		});
	}

	/// <summary>
	/// This override has no default value, so callers using this type pass a callback explicitly.
	/// </summary>
	protected override void ClosePopup(Action callback)
	{
		base.ClosePopup(callback);
	}

	private void LoadBoardScene()
	{
		// Populate lastplayed level
		var currentRegion = SingletonGameObject<PlayerPersistenceManager>.Instance.CurrentRegion;
		SingletonGameObject<PlayerPersistenceManager>.Instance.LastPlayedLevel.LevelId = _levelId;
		SingletonGameObject<PlayerPersistenceManager>.Instance.LastPlayedLevel.MarkerId = currentRegion.GetMarkerDataForLevelId(_levelId).MarkerId;
		SingletonGameObject<PlayerPersistenceManager>.Instance.LastPlayedLevel.Difficulty = _difficultyLevelToPlay;
		// Success starts false and PreviouslyCompleted is read before play; the win popup later
		// reads it to decide on a first-time win. PlayTransitionOnLevelWin is true only for a
		// level not completed at any difficulty.
		SingletonGameObject<PlayerPersistenceManager>.Instance.LastPlayedLevel.Success = false;
		SingletonGameObject<PlayerPersistenceManager>.Instance.LastPlayedLevel.PreviouslyCompleted = SingletonGameObject<PlayerPersistenceManager>.Instance.HasPlayerCompletedLevelAtDifficulty(_levelId, _difficultyLevelToPlay);
		SingletonGameObject<PlayerPersistenceManager>.Instance.LastPlayedLevel.PlayTransitionOnLevelWin = !SingletonGameObject<PlayerPersistenceManager>.Instance.HasPlayerCompletedLevel(_levelId);

		var selectedBoosts = new List<BoosterType>();
		foreach (var comp in _prelevelBoosterComponents)
		{
			if (comp.Selected)
			{
				selectedBoosts.Add(comp.Type);
			}
		}
		// Only slots marked Selected are saved, in the order the slots were created.
		SingletonGameObject<PlayerPersistenceManager>.Instance.LastPlayedLevel.SetPrelevelBoosters(selectedBoosts);
		SingletonGameObject<GameSceneManager>.Instance.LoadScene(GameSceneManager.SceneType.BoardScene);
		// A one-time sequence for this level is queued to run after the board scene loads; a null
		// or empty id queues nothing.
		var sequence = currentRegion.GetOneTimeLevelSequenceForLevelId(_levelId);
		if (!string.IsNullOrEmpty(sequence))
		{
			Events.Instance.Raise(new SequenceEvent
			{
				Event = SequenceEvent.EventType.QUEUE_SELECT_SEQUENCE_POST_LOAD,
				SequenceIdentifier = sequence
			});
		}

		Events.Instance.Raise(new SceneEvent
		{
			Event = SceneEvent.EventType.BOARD_SCENE_LOAD_BEGIN
		});
	}

	protected override void InitDifficultyRewards()
	{
		if (!_isLadderEvent)
		{
			for (var i = 1; i <= Constants.DifficultyLevelCount; i++)
			{
				var difficultyStarPool = _difficultyStars[i - 1];
				// The star for the difficulty to play is flagged, the completed flag comes from
				// saved progress, and the last argument is always false here.
				var difficultyToPlay = _difficultyLevelToPlay == i;
				_difficulty = i;
				var hasPlayerCompletedLevelAtDifficulty = SingletonGameObject<PlayerPersistenceManager>.Instance.HasPlayerCompletedLevelAtDifficulty(_levelId, i);
				difficultyStarPool.Init(_levelId, i, difficultyToPlay, hasPlayerCompletedLevelAtDifficulty, false);
			}
		}
		else
		{
			_difficulty = 1;
		}
	}

	private void LoadRegionImage(int regionId)
	{
		var popupImageKey = string.Format("PRELEVEL_R{0}", regionId);
		// Uses whatever _difficulty holds; InitDifficultyRewards leaves it at
		// DifficultyLevelCount, or at 1 for ladder events.
		var level = SingletonGameObject<LevelManager>.Instance.GetLevelProfile(_levelId, _difficulty);
		if (SingletonGameObject<LevelManager>.Instance.IsHardLevel(_levelId))
		{
			popupImageKey += "_Hard";
		}
		else
		{
			popupImageKey += string.Format("_{0}", level.GameType);
		}
		var newSprite = ContentManager.Instance.GetSprite(popupImageKey);
		// A missing sprite falls back to a fixed placeholder key.
		if (newSprite == null)
		{
			newSprite = ContentManager.Instance.GetSprite("FAILED_DOWNLOAD_PLACEHOLDER_01"); // Placeholder
		}
		SetZoneImage(newSprite);
	}

	public override InteractableUIElement Init()
	{
		// Raised before the star-set check, so it fires even when Init stops early.
		Events.Instance.Raise(new PreLevelPopupEvent(_levelDisplayNumber));
    	
		_isLadderEvent = SingletonGameObject<PlayerPersistenceManager>.Instance.CurrentRegion.IsLadderEvent;
		
		if (_starsSet == null)
		{
			DebugLog.LogError("Pre level popup must have difficulty star set element");
			return this;
		}

		// The close button stays hidden until level 101 is completed at difficulty 1, and
		// HandleBackSoftButton then ignores the back button too.
		if (!SingletonGameObject<PlayerPersistenceManager>.Instance.HasPlayerCompletedLevelAtDifficulty(101, 1))
		{
			_closeButton.gameObject.SetActive(false);
		}

		RegisterInteractableElements(_playButton, _closeButton);
		
		if (!_isLadderEvent)
		{
			SetupStars();
		}
		else
		{
			_starsSet.gameObject.SetActive(false);

			var eventProgressionWidget = SingletonGameObject<UIManager>.Instance.AddWidget<EventLevelProgressionWidget>(_eventProgressionWidgetRoot);
			eventProgressionWidget.Init(SingletonGameObject<PlayerPersistenceManager>.Instance.CurrentRegion, true, true);
		}
		
		SetupPrelevelBoosters();

		base.Init();

		LoadRegionImage(SingletonGameObject<PlayerPersistenceManager>.Instance.CurrentRegion.DataId);
		return this;
	}

	protected override void HandleBackSoftButton()
	{
		// Back does nothing while the close button is hidden, so the player cannot leave this
		// popup that way.
		if (!_closeButton.gameObject.activeInHierarchy)
		{
			return;
		}

		// Intercept 
		base.HandleBackSoftButton();
	}

	/// <summary>
	/// Switches the base interactables, the leaderboard when present and every booster slot
	/// together.
	/// </summary>
	private void EnableInteractables(bool enable)
	{
		SetInteractablesEnabled(enable);
		if (_leaderboard != null)
		{
			_leaderboard.EnableInteraction(enable);
		}

		foreach (var comp in _prelevelBoosterComponents)
		{
			comp.EnableInteraction(enable);
		}
	}

	protected void SetupPrelevelBoosters()
	{
		if (_prelevelBoosterSet != null)
		{
			var availableBoosts = SingletonGameObject<GameManager>.Instance.LevelDataManager.GetDataById(_levelId);
			var processedBoosts = 0;
			// Slots follow the enum's declaration order, skipping boosters the level does not list
			// and the character boost while power-ups are gated off.
			foreach (BoosterType boost in Enum.GetValues(typeof(BoosterType)))
			{
				if (!availableBoosts.LevelProfile.PrelevelBoosters.Contains(boost))
				{
					continue;
				}

				if (boost == BoosterType.CHARACTER_BOOST &&
				    !SingletonGameObject<GameManager>.Instance.FeatureGates.PowerUpEnabled)
				{
					continue;
				}

				var comp = SingletonGameObject<UIManager>.Instance.AddComponent<PrelevelBoosterComponent>(
					_prelevelBoosterSet.gameObject);
				comp.Init(boost);
				_prelevelBoosterComponents.Add(comp);
				processedBoosts++;
			}

			// Pads the row with empty INVALID slots up to MaxPrelevelBoosterCount: 2 real boosters
			// with a max of 3 add 1 filler. If as many boosters qualify as the max or more, no
			// filler is added.
			for (int i = processedBoosts; i < Constants.MaxPrelevelBoosterCount; i++)
			{
				var comp = SingletonGameObject<UIManager>.Instance.AddComponent<PrelevelBoosterComponent>(
					_prelevelBoosterSet.gameObject);
				comp.Init(BoosterType.INVALID);
				_prelevelBoosterComponents.Add(comp);
			}
		}
	}
}

public class PreLevelPopupEvent : GameEvent
{
	/// <summary>
	/// Holds the level display number that Init passes in.
	/// </summary>
	public int ID;

	public PreLevelPopupEvent(int id)
	{ 
		ID=id;
	}
}
