/*
 * Error popup with a message, a button label and an optional click action; the back button is
 * ignored and the error text is stored in the metrics map. Help first checks external-storage
 * write permission and, if it is missing, asks through a confirmation popup whose continue action
 * requests permissions; otherwise it opens the platform help.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

using EvtaTix;
using EvtaTix.Utilities;
using Cymetec;

public class ErrorPopupController : PopupController
{
	#region Editor Fields
	[SerializeField]
	private Text _text;
	[SerializeField]
	private Text _buttonText;
	#endregion

	#region Private Fields
	private Action _onBtnClicked;
	#endregion

	protected override void HandleBackSoftButton() { }

	#region Public Methods
	public void Init(string errorText, string buttonText = "OK", Action popupBtnHandler = null)
	{		
		Init();
		
		_text.text = errorText;
		_buttonText.text = buttonText;
		_onBtnClicked = popupBtnHandler;

		MetricsMap["error"] = errorText;
	}
	#endregion

	#region UI Actions

	public void OnBtnClicked()
	{
		// The popup is cancelled before the optional action runs.
		OnCancel();
		if (_onBtnClicked != null)
		{
			_onBtnClicked();
		}
	}

	public void OnHelp() {
		if (!CymetecPlatform.Instance.CheckPermission(DangerousAndroidPermission.WRITE_EXTERNAL_STORAGE)) {
			SingletonGameObject<UIManager>.Instance.OpenPopup<ConfirmationPopupController>().Init(
				I2.Loc.ScriptLocalization.Get ("REQUEST_PERMISSION_MSG"),
				new System.Action(SingletonGameObject<GameManager>.Instance.RequestPermissions),
				I2.Loc.ScriptLocalization.Get ("Continue"),
				I2.Loc.ScriptLocalization.Get ("Cancel")
			);
			return;

		}

		CymetecPlatform.Instance.ShowHelp();
	}
	#endregion
}
