/*
 * Asks the player to confirm a Facebook disconnect. The caller's callback receives true on a
 * confirmed, online logout and false on cancel. Confirm first checks internet reachability; when
 * offline it shows an offline notice, restores the buttons, and does not call the callback.
 */
using UnityEngine;
using UnityEngine.UI;

public class FacebookLogoutPopupController : PopupController
{
	[SerializeField]
	private Button _confirmButton = null;

	[SerializeField]
	private Button _cancelButton = null;

	[SerializeField]
	private Text _bodyText = null;

	private System.Action<bool> _callback;

	public void Init(System.Action<bool> callback)
	{
		// Registered before the base Init so these buttons come under SetInteractablesEnabled.
		RegisterInteractableElements(_confirmButton, _cancelButton);

		Init();

		_bodyText.text = I2.Loc.ScriptLocalization.Get("UI_Facebook_Disconnect_Warning");

		_callback = callback;
	}

	public void Confirm()
	{
		// Buttons stay disabled during the reachability check so the player cannot confirm twice.
		SetInteractablesEnabled(false);

		SingletonGameObject<EvtaTix.TransactionServer.GameDataTransactionManager>.Instance.AssertInternetReachability(() =>
		{
			// The callback is told true before the forced logout runs and before the popup closes.
			if (_callback != null)
				_callback(true);

			SingletonGameObject<GameManager>.Instance.AuthManager.ForceFacebookLogout();

			ClosePopup();
		},
		() =>
		{
			SetInteractablesEnabled(true);

			SingletonGameObject<UIManager>.Instance.OpenPopup<OfflineNoticePopupController>().Init(I2.Loc.ScriptLocalization.Get("Okay"));
		});
	}

	public void Cancel()
	{
		if (_callback != null)
			_callback(false);

		ClosePopup();
	}
}
