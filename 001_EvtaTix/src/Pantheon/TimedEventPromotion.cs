/*
 * Gives a promotion base a countdown for a player event. InitEvent copies the event's end time to
 * the promotion and builds an EventTimer on the countdown Text. Enabling the object starts the
 * timer and disabling or destroying it stops it, so InitEvent has to run before OnEnable fires.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Pantheon
{
	public class TimedEventPromotion<T> : Promotion, IEventTimer where T : PlayerEventBase
	{
		[Header("Timed Event:")]
		[SerializeField]
		protected Text _countdownTimer;

		protected T _playerEvent;
		private EventTimer<T> _eventTimer;

		public Action OnTimerExpired
		{
			set
			{
				_eventTimer.OnTimerExpired = value;
			}
		}

		public virtual void InitEvent(T playerEvent)
		{
			_playerEvent = playerEvent;

			EndTime = playerEvent.EndTime;
			_eventTimer = new EventTimer<T>(this, playerEvent, _countdownTimer);
		}

		public override void InitPromo(bool force = false, bool active = false)
		{
			// Only marks the promotion as having a timer.
			HasTimer = true;
		}
		private void OnEnable()
		{
			StartTimer();	
		}

		private void OnDisable()
		{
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

		protected virtual void OnDestroy()
		{
			_eventTimer.StopTimer();
		}
	}
}
