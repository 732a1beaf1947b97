/*
 * Offers an incentive for connecting Facebook and rewards the player after login. A login request
 * registers for auth events and then raises one. When the completion event arrives, the popup
 * closes and a quest is reported as completed and then claimed; only after both server callbacks
 * does the reward popup open. Cancelling marks the current region as shown.
 */
using EvtaTix;
using EvtaTix.Constants;
using EvtaTix.Utilities;
using System;
using UnityEngine;

public class FacebookIncentivePopupController : PopupController
{
	[SerializeField]
	private RectTransform childRoot = null;

	/// <summary>
	/// Overridden with an empty body, so the back soft button has no effect on this popup.
	/// </summary>
	protected override void HandleBackSoftButton()
	{
	}

	public override void OnCancel()
	{
		// Recorded before the base cancel runs, so the region is marked even though the popup then
		// closes.
		SingletonGameObject<PlayerPersistenceManager>.Instance.MarkCurrentRegionAsShownFacebookIncentive();

		base.OnCancel();
	}

	public void OnLoginRequest()
	{
		// Subscribed before raising the request so that a completion raised during Raise is still
		// received.
		Events.Instance.AddListener<AuthEvent>(HandleLoginEvent);

		Events.Instance.Raise(new AuthEvent
		{
			EventType = AuthEvent.Type.FBLoginRequested
		});
	}

	private void HandleLoginEvent(AuthEvent msg)
	{
		if (msg.EventType != AuthEvent.Type.FBLoginRequestComplete)
			return;

		ClosePopup();

		// The claim is sent only inside the completion callback, and the reward popup opens only
		// inside the claim callback, so the three steps run strictly in order.
		SingletonGameObject<PlayerPersistenceManager>.Instance.ReportCompletedQuest(Constants.IncentivizedFBConnectQuestId, () =>
		{
			SingletonGameObject<PlayerPersistenceManager>.Instance.ReportClaimQuest(Constants.IncentivizedFBConnectQuestId, () =>
			{
				SingletonGameObject<UIManager>.Instance.OpenPopup<FacebookIncentiveRewardPopupController>().Init();
			});
		});

		// Unsubscribes once a completion is handled; OnDestroy also removes it in case the popup
		// goes away first.
		Events.Instance.RemoveListener<AuthEvent>(HandleLoginEvent);
	}

	public override void OnDestroy()
	{
		Events.Instance.RemoveListener<AuthEvent>(HandleLoginEvent);

		base.OnDestroy();
	}
}
