/*
 * Gives a popup base its own EventTimer for a player event. Init builds the timer on the popup's
 * countdown Text, the start, stop and expiry-callback members forward to it, and OnDestroy stops
 * its coroutine.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Pantheon
{
	public class TimedEventPopupController<T> : PopupController, IEventTimer where T : PlayerEventBase
	{
		[Header("Timed Event:")]
		[SerializeField]
		protected Text _countdownTimer;

		protected T _playerEvent;
		public EventTimer<T> _eventTimer;

		public Action OnTimerExpired
		{
			set
			{
				_eventTimer.OnTimerExpired = value;
			}
		}

		public virtual void Init(T playerEvent)
		{
			base.Init();

			_playerEvent = playerEvent;
			_eventTimer = new EventTimer<T>(this, playerEvent, _countdownTimer);
		}

		public override void OnDestroy()
		{
			base.OnDestroy();
			_eventTimer.StopTimer();
		}

		public void StartTimer()
		{
			_eventTimer.StartTimer();
		}

		public void StopTimer()
		{
			_eventTimer.StopTimer();
		}
	}
}
