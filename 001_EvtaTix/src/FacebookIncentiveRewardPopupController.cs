/*
 * Raises a Facebook login request from the reward popup and listens for auth events. The listener
 * is dropped when a login completion arrives or when the popup is destroyed.
 */
using EvtaTix.Utilities;
using System;
using UnityEngine;

public class FacebookIncentiveRewardPopupController : PopupController
{
	[SerializeField]
	private RectTransform childRoot = null;

	public void OnLoginRequest()
	{
		Events.Instance.AddListener<AuthEvent>(OnLogin);

		Events.Instance.Raise(new AuthEvent
		{
			EventType = AuthEvent.Type.FBLoginRequested
		});
	}

	private void OnLogin(AuthEvent msg)
	{
		if (msg.EventType != AuthEvent.Type.FBLoginRequestComplete)
			return;

		// Other auth event types return early above and leave the listener registered.
		Events.Instance.RemoveListener<AuthEvent>(OnLogin);
	}

	public override void OnDestroy()
	{
		Events.Instance.RemoveListener<AuthEvent>(OnLogin);

		base.OnDestroy();
	}
}
