/*
 * Lose screen shown after a failed level. Init raises a Fail LevelEvent with the moves made. In
 * ladder events it also swaps in the event title, the short body text and a progression widget
 * that refreshes on LadderEventUpdatedEvent. Retry takes one of several paths: level editing
 * restarts the board, ladder events just cancel, guild events spend an event life, and otherwise
 * regular lives are checked before fading out and restarting.
 */
using EvtaTix.Animations;
using EvtaTix.Match.Core;
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;
using EvtaTix.Ads;

public class PostLevelLosePopupController : BaseLevelPopupController
{
	[SerializeField] private GameObject _textBody;
	[SerializeField] private GameObject _textBodyLow;
	[SerializeField] private GameObject _eventProgressionWidgetRoot;
	
	private EventLevelProgressionWidget _levelProgressionWidget;

	/// <summary>
	/// Set by Init(regionId, levelId, difficultyId) before it passes on to Init(regionId, levelId);
	/// the Fail event reports it.
	/// </summary>
	private int _difficultyId;

	private bool _isLadderEvent;
	
	public override InteractableUIElement Init()
	{
		_isLadderEvent = SingletonGameObject<PlayerPersistenceManager>.Instance.CurrentRegion.IsLadderEvent;
		base.Init();

		Events.Instance.Raise(
			new LevelEvent()
			{
				LevelID = _levelId,
				DifficultyID = _difficultyId,
				Type = LevelEvent.EventType.Fail,
				MovesMade = SingletonGameObject<BoardManager>.Instance.CurrentSession.MovesMade
			});

		if (_isLadderEvent)
		{
			_levelNameText.text = ScriptLocalization.Get("SP_Event_LevelFailTitle");
			_textBody.SetActive(false);
			_textBodyLow.SetActive(true);

			_levelProgressionWidget = SingletonGameObject<UIManager>.Instance.AddWidget<EventLevelProgressionWidget>(_eventProgressionWidgetRoot);
			_levelProgressionWidget.Init(SingletonGameObject<PlayerPersistenceManager>.Instance.CurrentRegion, true, false);

			// Added only for ladder events; OnDestroy removes it either way.
			Events.Instance.AddListener<LadderEventUpdatedEvent>(OnLadderEventUpdatedEvent);
		}

		return this;
	}
	
	public override void OnDestroy()
	{
		Events.Instance.RemoveListener<LadderEventUpdatedEvent>(OnLadderEventUpdatedEvent);
		base.OnDestroy();
	}

	public void Init(int regionId, int levelId, int difficultyId)
	{
		_difficultyId = difficultyId;
		Init(regionId, levelId);
	}

	protected override void HandleBackSoftButton()
	{
		// Intercept 
		OnCancel();
	}

	public override void OnCancel()
	{
		if (SingletonGameObject<BoardManager>.Instance.CurrentSession.LevelEditingEnabled)
		{
			OnGoToMapScene();
			return;
		}

		base.OnCancel();
		// RewardsModule starts with false at once, without waiting for the exit animation.
		RewardsModule.Init(false);
	}

	public void OnRetry()
	{
		// do not use lives when debugging
		if (SingletonGameObject<BoardManager>.Instance.CurrentSession.LevelEditingEnabled)
		{
			// save some time
			ClosePopup(SingletonGameObject<BoardManager>.Instance.RestartBoard);
			return;
		}

		if (_isLadderEvent)
		{
			// Ladder events have no retry here, so the button acts like closing.
			OnCancel();
		} 
		else if (SingletonGameObject<PlayerPersistenceManager>.Instance.CurrentRegion.IsGuildEvent)
		{
			OnEventRetry();
		} 
		else if (!SingletonGameObject<PlayerPersistenceManager>.Instance.HasLives)
		{
			// With no lives left, this popup stays open and a refill popup opens over it.
			SingletonGameObject<UIManager>.Instance.OpenPopup<LifeRefillPopupController>().Init(true, LevelDisplayNumber);
		}
		else
		{
			// Fades to opaque over 0.75 s and only then closes; RestartBoard runs as the close
			// callback after the exit animation.
			SingletonGameObject<ScreenFader>.Instance.FadeOutToOpaque(() =>
			{
				ClosePopup(SingletonGameObject<BoardManager>.Instance.RestartBoard);
			}, 0.75f);
		}
	}

	private void OnEventRetry()
	{
		if (SingletonGameObject<GameManager>.Instance.GuildManager.GetCurrentGuildEvent().CurrentLives == 0)
		{
			SingletonGameObject<UIManager>.Instance.OpenPopup<EventLifeRefillPopupController>().Init();
		}
		else
		{
			// Input stays off while the life request is pending so a second press sends nothing.
			// It comes back in the callback on both success and failure.
			SetInteractablesEnabled(false);
			SingletonGameObject<GameManager>.Instance.GuildManager.ConsumeEventLife((bool success) =>
			{
				SetInteractablesEnabled(true);
				if (success)
				{
					SingletonGameObject<ScreenFader>.Instance.FadeOutToOpaque(() =>
					{
						ClosePopup(SingletonGameObject<BoardManager>.Instance.RestartBoard);
					}, 0.75f);
				}
				else
				{
					SingletonGameObject<UIManager>.Instance.OpenPopup<ErrorPopupController>().Init(ScriptLocalization.Get("Generic_Network_Error"), ScriptLocalization.Get("Okay"));
				}
			});
		}
	}

	private void OnLadderEventUpdatedEvent(LadderEventUpdatedEvent msg)
	{
		// Subscribed only in ladder events, where _levelProgressionWidget has been created.
		_levelProgressionWidget.UpdateProgression(SingletonGameObject<PlayerPersistenceManager>.Instance.CurrentRegion, false);
	}
}
