/*
 * Controls the progress event promotion and its panel. InitPromo activates only while the current
 * progress event is unexpired and has a reward level above the highest completed level. When
 * activated it initialises the event and then always calls the base InitPromo with false flags.
 * InitEvent sets the timer-expiry handler to raise ProgressEventUpdatedEvent and deactivates the
 * panel when the event is null or expired.
 */
using System;
using System.Collections.Generic;
using EvtaTix.Store;
using UnityEngine;

public class ProgressEventPromotion : TimedEventPromotion<PlayerProgressEvent>
{
	[Header("Progress Event:")]
	[SerializeField] private UnityEngine.UI.Text _buttonText = null;
	
	public override void InitEvent(PlayerProgressEvent playerEvent)
	{
		base.InitEvent(playerEvent);

		// Assignment replaces any earlier handler, so repeated InitEvent calls don't stack raises.
		OnTimerExpired = () =>
		{
			Events.Instance.Raise(new ProgressEventUpdatedEvent());
		};

		if (playerEvent == null || playerEvent.Expired)
		{
			SetEventPanelToEnded();
		}
	}

	public void OnButtonPressed()
	{
		SingletonGameObject<UIManager>.Instance.OpenPopup<IncentivizedStagesPopupController>(null, UIManager.ScrimOption.CreateAndAddToScrim, true)
			.Init(SingletonGameObject<PlayerEventsManager>.Instance.CurrentProgressEvent);
	}

	private void SetEventPanelToEnded()
	{
		gameObject.SetActive(false);
	}

	public override void InitPromo(bool force = false, bool active = false)
	{
		PlayerProgressEvent pEvent = SingletonGameObject<PlayerEventsManager>.Instance.CurrentProgressEvent;
		if (pEvent != null && !pEvent.Expired)
		{
			int highestLevel = SingletonGameObject<PlayerPersistenceManager>.Instance.GetHighestCompletedLevelId();
			bool allRewardsClaimed = true;
			// Any reward level above the highest completed level keeps the promo active: rewards
			// at 5, 10 and 15 with 12 completed leave 15 open.
			foreach (KeyValuePair<int, BundleInfo> reward in pEvent.RewardsByLevelId)
			{
				if (highestLevel < reward.Key)
				{
					allRewardsClaimed = false;
					break;
				}
			}

			// This overrides the caller's active argument, which is used as passed only when there
			// is no unexpired event.
			active = !allRewardsClaimed;
		}

		if (active)
		{
			// With a null event, InitEvent hides the panel while PromoActive is still set true.
			InitEvent(pEvent);
			PromoActive = true;
		}
		else
		{
			PromoActive = false;
		}

		// The base call ignores the force and active arguments this method received.
		base.InitPromo(false, false);
	}
}
