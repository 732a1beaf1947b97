/*
 * Keeps a Text label counting down to a player event's end time. StartTimer runs
 * UpdateTimeRemaining as a coroutine on the host MonoBehaviour, and it refreshes the label every
 * quarter second while the event is active. Once the event goes inactive, the coroutine clears its
 * handle and invokes the expiry callback.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace Pantheon
{
	public class EventTimer<T> : IEventTimer where T : PlayerEventBase
	{
		private MonoBehaviour _parent;
		private T _event;
		private Text _timerText;

		private Coroutine _timerCoroutine;
		private Action _onTimerExpired;

		public Action OnTimerExpired
		{
			set
			{
				_onTimerExpired = value;
			}
		}

		public EventTimer(MonoBehaviour parent, T playerEvent, Text timerText)
		{
			_parent = parent;
			_event = playerEvent;
			_timerText = timerText;
		}

		public void StartTimer()
		{
			// A second call while the coroutine runs is ignored, so at most one coroutine writes
			// the label.
			if (_timerCoroutine == null)
			{
				_timerCoroutine = _parent.StartCoroutine(UpdateTimeRemaining());
			}
		}

		public void StopTimer()
		{
			if (_timerCoroutine != null)
			{
				_parent.StopCoroutine(_timerCoroutine);
				_timerCoroutine = null;
			}
		}

		public IEnumerator UpdateTimeRemaining()
		{
			while(_event.IsEventActive)
			{
				TimeSpan remainingTimeSpan = _event.EndTime - PlayerClockManager.Instance.CurrentServerTime;
				// Past the end time the label shows zero rather than a negative span.
				if (remainingTimeSpan < TimeSpan.Zero)
				{
					remainingTimeSpan = TimeSpan.Zero;
				}

				_timerText.text = PlayerClockManager.FormatTimeRemaining(remainingTimeSpan);

				yield return new WaitForSeconds(.25f);
			}

			_timerCoroutine = null;
			if (_onTimerExpired != null)
			{
				_onTimerExpired();
			}
		}
	}
}
