/*
 * First-time popup that announces a newly awarded booster, with a localized title, message and
 * image. Setup stores a close callback and fills the content from the booster type. Both the
 * confirm button and the back soft button close the popup and pass that callback on to ClosePopup.
 */
using I2.Loc;
using EvtaTix;
using EvtaTix.Match.Core;
using EvtaTix.Utilities;
using UnityEngine;

public class NewBoosterPopupController : PopupControllerFTUE
{
	[SerializeField]
	private Localize _localizedMessage = null;

	[SerializeField]
	private Localize _localizedTitle = null;

	[SerializeField]
	private BoosterImageComponent _boosterImageComponent = null;

	private System.Action _closePopupCallback;

	/// <summary>
	/// Setup only fills content and stores the callback; it does not call Init.
	/// </summary>
	public void Setup(BoosterType boosterType, System.Action closeCallback)
	{
		_closePopupCallback = closeCallback;

		SetLocalizedMessage(boosterType);
		SetBoosterImage(boosterType);
	}

	protected override void HandleBackSoftButton()
	{
		// The back button behaves exactly like confirm, so the close callback runs either way.
		OnConfirmButtonPressed();
	}

	public void OnConfirmButtonPressed()
	{
		// The callback is handed to ClosePopup rather than run directly.
		ClosePopup(_closePopupCallback);
	}

	private void SetLocalizedMessage(BoosterType boosterType)
	{
		// A missing message component skips both the title and the message.
		if (_localizedMessage == null)
			return;

		switch (boosterType)
		{
			case BoosterType.SINGLE_BREAKER:
				_localizedMessage.SetTerm("FTUI_Award_Single_Booster");
				_localizedTitle.SetTerm("FTUI_Award_Single_Booster_Name");
				break;
			case BoosterType.ROW_BREAKER:
				_localizedMessage.SetTerm("FTUI_Award_Row_Booster");
				_localizedTitle.SetTerm("FTUI_Award_Row_Booster_Name");
				break;
			case BoosterType.COLUMN_BREAKER:
				_localizedMessage.SetTerm("FTUI_Award_Column_Booster");
				_localizedTitle.SetTerm("FTUI_Award_Column_Booster_Name");
				break;
			case BoosterType.PLUS_BREAKER:
				_localizedMessage.SetTerm("FTUI_Award_Plus_Booster");
				_localizedTitle.SetTerm("FTUI_Award_Plus_Booster_Name");
				break;
			case BoosterType.FREE_SWAP:
				_localizedMessage.SetTerm("FTUI_Award_Swap_Booster");
				_localizedTitle.SetTerm("FTUI_Award_Swap_Booster_Name");
				break;
			case BoosterType.COLOR_BREAKER:
				_localizedMessage.SetTerm("FTUI_Award_Color_Booster");
				_localizedTitle.SetTerm("FTUI_Award_Color_Booster_Name");
				break;
			default:
				// An unknown type logs an error and leaves both terms unchanged.
				DebugLog.LogError("Unknown booster type!");
				break;
		}
	}

	private void SetBoosterImage(BoosterType boosterType)
	{
		// Without an image component the popup keeps its default artwork.
		if (_boosterImageComponent != null)
		{
			_boosterImageComponent.SetImage(boosterType);
		}
	}
}
