/*
 * Each frame rewrites a Text label from whichever time source is assigned and updates ReachedZero.
 * A duration source counts as finished only at exactly zero, while an end-time source is compared
 * with approximate server time. If both are set, the end time wins.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using TorneVik.Client.Services;

namespace Pantheon
{
	public sealed class TimerUI : MonoBehaviour
	{
		public Func<TimeSpan> GetTime;
		public Func<DateTime> GetEndTime;
		[SerializeField] private Text _text;

		public bool ReachedZero { get; private set; }

		private void Update()
		{
			if (GetTime != null)
			{
				TimeSpan timeLeft = GetTime.Invoke();

				_text.text = PlayerClockManager.GetFormattedTimeLeftForLives(timeLeft);
				ReachedZero = timeLeft == TimeSpan.Zero;
			}

			if(GetEndTime != null)
			{
				DateTime getEndTime = GetEndTime.Invoke();

				_text.text = PlayerClockManager.GetFormattedTimeLeftForLives(getEndTime);
				ReachedZero = (DateTime)NetworkService.ApproximateServerTime >= getEndTime;
			}
		}
	}
}
