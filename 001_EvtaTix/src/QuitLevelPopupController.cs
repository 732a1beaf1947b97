/*
 * Drives the in-level pause menu. It offers music and sound toggles and a quit option that asks
 * for confirmation before ending the level. Touching the raycast blocker, pressing back, or any
 * popup transitioning in each calls BoardHUD's pause button handler. Each listener unsubscribes
 * itself before doing so, so it fires once.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;
using Cymetec;
using EvtaTix.Match.UI;
using EvtaTix.Match.Core;

public class QuitLevelPopupController : PopupController
{
	[SerializeField] private Toggle _musicToggle;
	[SerializeField] private Toggle _soundToggle;
	[SerializeField] private Button _quitLevelButton;
	
	public override InteractableUIElement Init()
	{
		Refresh();
		Events.Instance.AddListener<RaycastBlockerTouchEvent>(RaycastBlockerTouched);
		base.Init();
		Events.Instance.AddListener<PopupEvent>(HandleOtherPopup);
		return this;
	}

	/// <summary>
	/// A toggle that is on means the sound is disabled, since isOn mirrors MusicDisabled and
	/// SoundDisabled.
	/// </summary>
	public override void Refresh()
	{
		bool musicIsInteractable = false;
		// While external music is playing, the music toggle is made non-interactive and its state
		// is left as it was.
		if(RedemptionNative.IsUserPlayingExternalMusic())
		{
			musicIsInteractable = true;
			_musicToggle.interactable = false;
		}
		if(!musicIsInteractable)
		{
			_musicToggle.isOn = SingletonGameObject<PlayerPersistenceManager>.Instance.MusicDisabled;
		}
		_soundToggle.isOn = SingletonGameObject<PlayerPersistenceManager>.Instance.SoundDisabled;
		base.Refresh();
	}

	protected override void TransitionIn(PopupAnimationState state = PopupAnimationState.EnterPortrait)
	{
		base.TransitionIn(PopupAnimationState.PauseMenuSlideEnter);
	}

	protected override void TransitionOut(PopupAnimationState state = PopupAnimationState.ExitPortrait)
	{
		base.TransitionOut(PopupAnimationState.PauseMenuSlideExit);
	}

	public void OnMusic()
	{
		SingletonGameObject<PlayerPersistenceManager>.Instance.MusicDisabled = _musicToggle.isOn;
	}

	public void OnSound()
	{
		SingletonGameObject<PlayerPersistenceManager>.Instance.SoundDisabled = _soundToggle.isOn;
	}

	public void OnQuitSelected()
	{
		// Stops a blocker touch from also firing the pause handler while the quit flow runs.
		Events.Instance.RemoveListener<RaycastBlockerTouchEvent>(RaycastBlockerTouched);
		// Disabling the button prevents a second tap from opening another confirmation.
		_quitLevelButton.interactable = false;
		ConfirmationPopupController c = SingletonGameObject<UIManager>.Instance.OpenPopup<ConfirmationPopupController>();
		c.AutoCloseOnOtherPopup = true;
		c.Init
		(
			ScriptLocalization.Get("Quit_Level_Confirm"),
			delegate()
			{
				// The confirm callback reports the quit with the current session's level,
				// difficulty, score and moves. It then terminates all sequences and either starts
				// the rewards module or, without a BoardManager, loads the current map scene.
				BoardSessionManager b = SingletonGameObject<BoardManager>.Instance.CurrentSession;
				Events.Instance.Raise(new LevelEvent()
				{
					LevelID = b.LevelId,
					DifficultyID = b.Difficulty,
					Score = b.Score,
					MovesMade = b.MovesMade,
					Type = LevelEvent.EventType.Quit
				});
				Events.Instance.Raise<SequenceEvent>(new SequenceEvent() { Event = SequenceEvent.EventType.SEQUENCE_TERMINATE_ALL });
				if(SingletonGameObject<BoardManager>.Exists){
					RewardsModule.Init(false);
				}else{
					SingletonGameObject<GameSceneManager>.Instance.LoadCurrentMapScene(true);
				}
			},
			null,
			null
		);
		// The pause popup closes right away, and the confirmation popup is left open on its own.
		ClosePopup();
	}

	public override void OnDestroy()
	{
		Events.Instance.RemoveListener<RaycastBlockerTouchEvent>(RaycastBlockerTouched);
		Events.Instance.RemoveListener<PopupEvent>(HandleOtherPopup);
		base.OnDestroy();	
	}

	protected override void HandleBackSoftButton ()
	{
		BoardHUD.Instance.OnPauseBtnClicked();
	}

	private void RaycastBlockerTouched(RaycastBlockerTouchEvent msg)
	{
		Events.Instance.RemoveListener<RaycastBlockerTouchEvent>(RaycastBlockerTouched);
		if(BoardHUD.Instance != null)
		{
			BoardHUD.Instance.OnPauseBtnClicked();
		}
	}

	private void HandleOtherPopup(PopupEvent evt)
	{
		// Does not check which popup sent the event, so any TransitionIn, from any popup, triggers
		// the handler.
		if(evt.Type == PopupEvent.EventType.TransitionIn)
		{
			Events.Instance.RemoveListener<PopupEvent>(HandleOtherPopup);
			if(BoardHUD.Instance != null)
			{
				BoardHUD.Instance.OnPauseBtnClicked();
			}
		}
	}
}
