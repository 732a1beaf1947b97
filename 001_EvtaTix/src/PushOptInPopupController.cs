/*
 * Asks the player to opt in to push notifications. It raises PushNotificationOptInCompletedEvent
 * from the close callback on every path, whether the player confirms or dismisses. If
 * notifications are already enabled, confirming closes the popup at once. Otherwise the buttons
 * are disabled, an AppEvent listener is added and the system permission request is made. The popup
 * closes when the next AppEvent of type Open arrives.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Ninja.Analytics;

public class PushOptInPopupController : PopupController
{
	[SerializeField] private Button _confirmButton;
	[SerializeField] private Button _cancelButton;

	protected override void HandleBackSoftButton()
	{

	}

	public override InteractableUIElement Init()
	{
		RegisterInteractableElements(new Selectable[] {_confirmButton, _cancelButton});
		return base.Init();
	}

	public void OnConfirm()
	{
		if(RedemptionNative.NotificationsEnabled())
		{
			RaiseEventAndClosePopup();
			return;
		}
		SetInteractablesEnabled(false);
		Events.Instance.AddListener(new Events.EventDelegate<AppEvent>(OnAppEvent), false);
		SingletonGameObject<NotificationsManager>.Instance.RequestNotificationsPermission();
	}

	private void OnAppEvent(AppEvent msg)
	{
		// Other AppEvent types are ignored and the listener stays subscribed.
		if (msg.EventType != AppEvent.Type.Open)
		{
			return;
		}
		Events.Instance.RemoveListener(new Events.EventDelegate<AppEvent>(OnAppEvent));
		RaiseEventAndClosePopup();
	}
	
	private void RaiseEventAndClosePopup()
	{
		ClosePopup(() => 
		{ 
			Events.Instance.Raise<PushNotificationOptInCompletedEvent>(new PushNotificationOptInCompletedEvent());
		});
	}

	public void OnDismissOffer()
	{
		RaiseEventAndClosePopup();
	}

	public override void OnDestroy()
	{
		// Removes the listener in case the popup is destroyed while still waiting for the Open
		// event.
		Events.Instance.RemoveListener(new Events.EventDelegate<AppEvent>(OnAppEvent));
		base.OnDestroy();
	}
}
