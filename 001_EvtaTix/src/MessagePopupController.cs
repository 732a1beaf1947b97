/*
 * Shows a message and a button label from localization terms; the button simply closes the popup.
 */
using I2.Loc;
using UnityEngine;
using UnityEngine.UI;

public class MessagePopupController : PopupController
{
	[SerializeField]
	private Localize _messageText = null;

	[SerializeField]
	private Localize _buttonText = null;

	public void Init(string localizedMessageKey, string localizedButtonKey)
	{
		// The keys are applied as localization terms, so the text follows the current language.
		_messageText.SetTerm(localizedMessageKey);
		_buttonText.SetTerm(localizedButtonKey);
		Init();
	}

	public void OnOkay()
	{
		ClosePopup();
	}
}
