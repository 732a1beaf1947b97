/*
 * Win screen shown after a finished level. Init either sets up difficulty stars or, in ladder
 * events, shows event text and a progression widget. It then reloads region content and sets a
 * zone image keyed by region and game type. The ClosePopup override wraps every close so that,
 * after any caller's callback and outside level editing, RewardsModule starts with a flag saying
 * whether this was a first-time win. InitDifficultyRewards works out which star was newly earned
 * and animates it.
 */
using System;
using JetBrains.Annotations;
using EvtaTix.Ads;
using EvtaTix.Match.Core;
using UnityEngine;
using UnityEngine.UI;
using Constants = EvtaTix.Constants.Constants;
using I2.Loc;
using EvtaTix.Animations;
using EvtaTix.Utilities;

public class PostLevelWinPopupController : BaseLevelPopupController
{
	[SerializeField] private Text _confirmButtonText;
	private StarElementComponent _activeStar;
	[SerializeField] private Button _confirmButton;
	[SerializeField] private Button _closeButton;
	[SerializeField] private GameObject _eventProgressionWidgetRoot;
	[SerializeField] private Localize _textWinMessage;

	private EventLevelProgressionWidget _levelProgressionWidget;

	private bool _isLadderEvent;

	public override InteractableUIElement Init()
	{
		_isLadderEvent = SingletonGameObject<PlayerPersistenceManager>.Instance.CurrentRegion.IsLadderEvent;

		if (_starsSet == null)
		{
			DebugLog.LogError("Post win level popup must have difficulty star set element");
			// Returns before base.Init runs, so the rest of the popup's setup is skipped.
			return this;
		}

		RegisterInteractableElements(_confirmButton);

		_activeStar = null;

		if(!_isLadderEvent)
		{
			SetupStars();
		}
		else
		{
			UpdateEventText();
			_textWinMessage.gameObject.SetActive(true);
			_starsSet.gameObject.SetActive(false);

			_levelProgressionWidget = SingletonGameObject<UIManager>.Instance.AddWidget<EventLevelProgressionWidget>(_eventProgressionWidgetRoot);
			_levelProgressionWidget.Init(SingletonGameObject<PlayerPersistenceManager>.Instance.CurrentRegion, false, false);

			Events.Instance.AddListener<LadderEventUpdatedEvent>(OnLadderEventUpdatedEvent);
		}

		// Load update content if necessary
		var regionId = SingletonGameObject<PlayerPersistenceManager>.Instance.CurrentRegion.DataId;
		// Region content is reloaded before base.Init and LoadRegionImage, which looks up a sprite
		// by a region key.
		ContentManager.Instance.ReloadRegionSpecificMapUIElements(regionId);
		ContentManager.Instance.ReloadRegionSpecificPopupElements(regionId);

		base.Init();
		LoadRegionImage(regionId);
		return this;
	}

	public override void OnDestroy()
	{
		Events.Instance.RemoveListener<LadderEventUpdatedEvent>(OnLadderEventUpdatedEvent);
		base.OnDestroy();
	}

	public void OnNext()
	{
		// level editor opens win popup regardless of match result
		if (SingletonGameObject<BoardManager>.Instance.CurrentSession.LevelEditingEnabled)
		{
			// ClosePopup only starts the exit coroutine, so RestartBoard runs right away; the
			// wrapped callback skips rewards while level editing.
			ClosePopup();
			SingletonGameObject<BoardManager>.Instance.RestartBoard();

			return;
		}

		if (_activeStar != null)
		{
			_activeStar.ResetAnimation();
		}

		if (SingletonGameObject<GameManager>.Instance.AdsManager.IsInterstitialAvailable(InterstitialPlacement.PreReward))
		{
			SingletonGameObject<GameManager>.Instance.AdsManager.ShowInterstitial(InterstitialPlacement.PreReward);
		}

		ClosePopup();
	}

	public override void OnCancel()
	{
		// level editor opens win popup regardless of match result
		if (SingletonGameObject<BoardManager>.Instance.CurrentSession.LevelEditingEnabled)
		{
			OnGoToMapScene();
			return;
            
		}

		if (_activeStar != null)
		{
			_activeStar.ResetAnimation();
		}

		if (SingletonGameObject<PlayerPersistenceManager>.Instance != null)
		{
			// LoadBoardScene sets this flag for a level not completed before; closing with cancel
			// turns that win transition off.
			SingletonGameObject<PlayerPersistenceManager>.Instance.LastPlayedLevel.PlayTransitionOnLevelWin = false;
		}

		ClosePopup();
	}

	private void LoadRegionImage(int regionId)
	{
		// Keys look like PRELEVEL_R3_Hard for a hard level in region 3, or PRELEVEL_R3_ followed
		// by the level's GameType otherwise.
		var popupImageKey = string.Format("PRELEVEL_R{0}", regionId);
		var level = SingletonGameObject<LevelManager>.Instance.GetLevelProfile(_levelId, _difficulty);
		if (SingletonGameObject<LevelManager>.Instance.IsHardLevel(_levelId))
		{
			popupImageKey += "_Hard";
		}
		else
		{
			popupImageKey += string.Format("_{0}", level.GameType);
		}

		SetZoneImage(ContentManager.Instance.GetSprite(popupImageKey));
	}

	protected override void ClosePopup(Action callback = null)
	{
		// Every close path, OnNext and OnCancel included, runs the caller's callback first and
		// then, outside level editing, starts RewardsModule.
		var totalCallback = (Action)(() =>
		{
			if (callback != null)
			{
				callback();
			}

			if (SingletonGameObject<BoardManager>.Instance.CurrentSession.LevelEditingEnabled == false)
			{
				var firstTimeWin = false;
				if (!_isLadderEvent)
				{
					firstTimeWin = !SingletonGameObject<PlayerPersistenceManager>.Instance.LastPlayedLevel.PreviouslyCompleted;
				}
				else
				{
					// For ladder events, first-time win means the current ladder event is now
					// completed by the user; a null event counts as false.
					firstTimeWin = SingletonGameObject<PlayerEventsManager>.Instance.CurrentLadderEvent != null && SingletonGameObject<PlayerEventsManager>.Instance.CurrentLadderEvent.CompletedByUser;
				}
				RewardsModule.Init(firstTimeWin);
			}
		});

		base.ClosePopup(totalCallback);
	}

	protected override void InitDifficultyRewards()
	{
		if (!_isLadderEvent)
		{
			// Starts at 1, so with no completed difficulty the first star is taken as the newly
			// earned one.
			var highestPriorDifficulty = 1;
			var previouslyCompleted = SingletonGameObject<PlayerPersistenceManager>.Instance.LastPlayedLevel.PreviouslyCompleted;
			// Keeps the highest completed difficulty; completions at 1 and 2 out of 3 give
			// highestPriorDifficulty 2.
			for (var difficultyLevel = 1; difficultyLevel <= Constants.DifficultyLevelCount; difficultyLevel++)
			{
				if (SingletonGameObject<PlayerPersistenceManager>.Instance.HasPlayerCompletedLevelAtDifficulty(_levelId, difficultyLevel))
				{
					highestPriorDifficulty = difficultyLevel;
				}
			}

			for (var difficultyLevel = 1; difficultyLevel <= Constants.DifficultyLevelCount; difficultyLevel++)
			{
				var difficultyStarPool = _difficultyStars[difficultyLevel - 1];
				var newlyObtainedDifficulty = difficultyLevel == highestPriorDifficulty;
				var completedShouldGlow = difficultyLevel <= highestPriorDifficulty;
				_difficulty = difficultyLevel;
				var hasPlayerCompletedLevelAtDifficulty = false;
				// A star animates as new only when the level was not completed before this play.
				// With highestPriorDifficulty 2 and previouslyCompleted false, star 1 gets (new
				// false, glow true, completed false). Star 2 becomes _activeStar with (new true,
				// glow false, completed true), and star 3 gets all false.
				if (newlyObtainedDifficulty && !previouslyCompleted)
				{
					_activeStar = difficultyStarPool;
					completedShouldGlow = false;
					hasPlayerCompletedLevelAtDifficulty = true;
				}
				difficultyStarPool.Init(_levelId, difficultyLevel, newlyObtainedDifficulty, completedShouldGlow, hasPlayerCompletedLevelAtDifficulty);
			}
		}
		else
		{
			// Ladder events show no stars; difficulty 1 is used for the level profile lookup.
			_difficulty = 1;
		}
	}

	private void OnLadderEventUpdatedEvent(LadderEventUpdatedEvent msg)
	{
		UpdateEventText();
		_levelProgressionWidget.UpdateProgression(SingletonGameObject<PlayerPersistenceManager>.Instance.CurrentRegion, false);
	}

	private void UpdateEventText()
	{
		// While the ladder event is unfinished the texts say level won and Continue. Once it is
		// finished, or when no event is loaded, they switch to event won and CLAIM.
		if (SingletonGameObject<PlayerEventsManager>.Instance.CurrentLadderEvent != null && !SingletonGameObject<PlayerEventsManager>.Instance.CurrentLadderEvent.CompletedByUser)
		{
			_levelNameText.text = ScriptLocalization.Get("SP_Event_LevelWinTitle");
			_textWinMessage.SetTerm("SP_Event_LevelWinMessage");
			_confirmButtonText.text = ScriptLocalization.Get("Continue");
		}
		else
		{
			_levelNameText.text = ScriptLocalization.Get("SP_Event_EventWinTitle");
			_textWinMessage.SetTerm("SP_Event_EventWinMessage");
			_confirmButtonText.text = ScriptLocalization.Get("CLAIM");
		}
	}
}
