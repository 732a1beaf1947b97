/*
 * Drives the ladder event button and its countdown. Init stops any running timer and labels the
 * button enter or exit, depending on whether the player is already in a ladder event region. It
 * then either shows the ended state or starts a coroutine that refreshes the days, hours, minutes
 * and seconds fields every quarter second until the event expires or is completed. Pressing the
 * button either loads the highest available map, or checks connectivity, fetches the event
 * checkpoint and loads the event's region, blocking input meanwhile and unblocking it on failure.
 */
using I2.Loc;
using EvtaTix;
using EvtaTix.TransactionServer;
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class LadderEventPanel : MonoBehaviour {

	[SerializeField]
	private Text _countdownText;
	
	[SerializeField]
	private Text _countdownTextDays;
	
	[SerializeField]
	private Text _countdownTextHours;
	
	[SerializeField]
	private Text _countdownTextMinutes;
	
	[SerializeField]
	private Text _countdownTextSeconds;

	[SerializeField]
	private Text _buttonText;

	[SerializeField]
	GameObject _timerParent;

	[SerializeField]
	Localize _expiredText;
	
	private PlayerLadderEvent _ladderEvent;
	
	/// <summary>
	/// Handle of the running countdown, null when none runs. Init and OnDestroy use it to stop the
	/// countdown, so two timers never update the same fields.
	/// </summary>
	private Coroutine _timerCoroutine;

    private Button _button;
	
	void OnDestroy()
	{
		StopTimerCoroutine();
	}
	
	public void Init( PlayerLadderEvent ladderEvent ) 
	{
		// The old timer is stopped first because Init can be called again with a new event while a
		// countdown is still running.
		StopTimerCoroutine();

		_ladderEvent = ladderEvent;
		// Cached here because SetInteractable uses it, so OnButtonPressed depends on Init having
		// run first.
		_button = GetComponent<Button>();

		if (SingletonGameObject<PlayerPersistenceManager>.Instance.CurrentRegion.IsLadderEvent)
		{
			_buttonText.text = ScriptLocalization.Get("Ladder_Event_Exit");
		}
		else
		{
			_buttonText.text = ScriptLocalization.Get("Ladder_Event_Enter");
		}

		LevelMarkerData level = SingletonGameObject<GameManager>.Instance.RegionDataManager.GetHighestCompletedLevel();
		bool levelRequirementIsMet = false;
		// The player qualifies when the highest completed level's display number is at least the
		// minimum, for example 20 against a minimum of 20. With no completed level, the player
		// never qualifies.
		if (level != null && level.DisplayNumber >= SingletonGameObject<PlayerEventsManager>.Instance.LadderEventMinLevelRequired)
		{
			levelRequirementIsMet = true;
		}

		// Any one of these conditions shows the ended state without starting the timer.
		if( ladderEvent == null || ladderEvent.Expired || ladderEvent.CompletedByUser || !levelRequirementIsMet)
		{
			SetEventPanelToEnded ();
			return;
		}

		_timerCoroutine = StartCoroutine( UpdateTimeRemaining() );
	}
	
	private IEnumerator UpdateTimeRemaining()
	{
		if( _ladderEvent == null )
		{
			yield return null;
		}
		
		while( !_ladderEvent.Expired && !_ladderEvent.CompletedByUser )
		{
			// A negative remainder is clamped to zero so the fields never show negative values.
			TimeSpan remainingTimeSpan = _ladderEvent.EndTime - SingletonGameObject<PlayerClockManager>.Instance.CurrentServerTime;
			
			if (remainingTimeSpan < TimeSpan.Zero)
			{
				remainingTimeSpan = TimeSpan.Zero;
			}

			// Each field shows only its own component, padded to two digits; for example, 1 day 2
			// h 3 m 4 s shows 01, 02, 03 and 04. Days above 99 show in full.
			_countdownTextDays.text = string.Format ("{0:00}", remainingTimeSpan.Days);
			_countdownTextHours.text = string.Format ("{0:00}", remainingTimeSpan.Hours);
			_countdownTextMinutes.text = string.Format ("{0:00}", remainingTimeSpan.Minutes);
			_countdownTextSeconds.text = string.Format ("{0:00}", remainingTimeSpan.Seconds);
			yield return new WaitForSeconds( 0.25f );
		}
		
		// Clearing the handle after the loop ends lets StopTimerCoroutine skip a coroutine that
		// has already finished.
		SetEventPanelToEnded();
		_timerCoroutine = null;
	}
	
	private void StopTimerCoroutine()
	{
		if ( _timerCoroutine != null )
		{
			StopCoroutine(_timerCoroutine);
			_timerCoroutine = null;
		}
	}

	public void OnButtonPressed()
	{
		if (SingletonGameObject<PlayerPersistenceManager>.Instance.CurrentRegion.IsLadderEvent)
		{
			// Exit the event (just go to highest available map).
			SingletonGameObject<GameSceneManager>.Instance.LoadHighestAvailableMapScene();
		}
		else
		{
			// Enter the event (fetch checkpoint data first).
			SingletonGameObject<ScrimController>.Instance.BlockInput( true );
			// Input and the button stay blocked on success while the region scene loads; each
			// failure path unblocks both before opening its popup.
			SetInteractable( false );

			SingletonGameObject<GameDataTransactionManager>.Instance.AssertInternetReachability(
				() => { // HasInternet
					SingletonGameObject<PlayerEventsManager>.Instance.FetchCurrentLadderEventCheckpoint(
						() => { // OnSuccess
							SingletonGameObject<GameSceneManager>.Instance.LoadMapSceneIfAvailable(_ladderEvent.RegionId);
						} ,
						() => { // OnFailed
							SingletonGameObject<ScrimController>.Instance.BlockInput( false );
							SetInteractable( true );
							SingletonGameObject<UIManager>.Instance.OpenPopup<ErrorPopupController>(null, false).Init( ScriptLocalization.Get("Generic_Network_Error"), ScriptLocalization.Get("Okay") );
						}
					);
				},
				() => { // NoInternet
					SingletonGameObject<ScrimController>.Instance.BlockInput( false );
					SetInteractable( true );
					SingletonGameObject<UIManager>.Instance.OpenPopup<OfflineNoticePopupController>(null, false).Init(ScriptLocalization.Get("Okay"), null);
				});
		}
	}

	private void SetInteractable( bool interactable )
	{
		_button.interactable = interactable;
	}

	/// <summary>
	/// Inside an event region the timer is hidden and, if an event is known, a completed or expired
	/// label is shown; anywhere else the whole panel is hidden.
	/// </summary>
	private void SetEventPanelToEnded()
	{
		// Update the timer, etc. to an "ended" state
		if (SingletonGameObject<PlayerPersistenceManager>.Instance.CurrentRegion.IsLadderEvent)
		{
			_timerParent.SetActive(false);
			if (_ladderEvent != null)
			{
				_expiredText.gameObject.SetActive(true);
				_expiredText.SetTerm(_ladderEvent.CompletedByUser ? "SP_Event_Completed" : "SP_Event_Expired");
			}
		}
		else
		{
			// Disable this game object.
			gameObject.SetActive( false );
		}
	}
}
