using System;

using UnityEngine;

/// <summary>
/// Tutorial popup that points at a HUD element (IntroHUDItem, IntroSocialPanelTab, UserInterfaceIndicator):
/// the given prefab (a HUDIndicatorComponent) shows inside the popup, its indicator and dialog box move
/// under the given parents with their offsets, its texts read the given terms, and its exit and confirm
/// buttons close the popup and run the callback.
/// </summary>
public class HUDIndicatorController : PopupControllerFTUE
{
	#region Private Fields
	private HUDIndicatorComponent _indicatorComponent;
	private GameObject _indicator;
	private GameObject _dialogBox;
	private Action _onClose;
	#endregion

	#region Setup and Close

	public void Setup(GameObject prefab, Vector3 offset, string title, string message, string buttonText, Transform indicatorParent, Transform dialogboxParent, Vector3 indicatorOffset, Vector3 indicatorRotation, bool useExitButton, Action onClose)
	{
		_onClose = onClose;
		_indicatorComponent = Instantiate(prefab, transform, false).GetComponent<HUDIndicatorComponent>();

		// Without a title the banner is hidden.
		if (_indicatorComponent.Banner != null)
		{
			_indicatorComponent.Banner.SetActive(!string.IsNullOrEmpty(title));
		}
		if (!string.IsNullOrEmpty(title))
		{
			_indicatorComponent.LocalizedHeader.SetTerm(title);
		}
		_indicatorComponent.LocalizedMessage.SetTerm(message);
		if (!string.IsNullOrEmpty(buttonText) && _indicatorComponent.LocalizedExitString != null)
		{
			_indicatorComponent.LocalizedExitString.SetTerm(buttonText);
		}

		// A null parent leaves the part in the popup.
		_indicator = _indicatorComponent.Indicator;
		_dialogBox = _indicatorComponent.DialogBox;
		Transform indicator = _indicator.transform;
		if (indicatorParent != null)
		{
			indicator.SetParent(indicatorParent, false);
		}
		indicator.localPosition = indicatorOffset;
		indicator.localEulerAngles = indicatorRotation;

		Transform dialogBox = _dialogBox.transform;
		if (dialogboxParent != null)
		{
			dialogBox.SetParent(dialogboxParent, false);
		}
		dialogBox.localPosition += offset;

		if (_indicatorComponent.ExitButton != null)
		{
			_indicatorComponent.ExitButton.gameObject.SetActive(useExitButton);
			_indicatorComponent.ExitButton.onClick.AddListener(CloseControllerPopup);
		}
		if (_indicatorComponent.ConfirmButton != null)
		{
			_indicatorComponent.ConfirmButton.onClick.AddListener(CloseControllerPopup);
		}
	}

	public void CloseControllerPopup()
	{
		ClosePopup(_onClose);
	}

	/// <summary>
	/// The indicator and dialog box may hang under other parents; they go with the popup.
	/// </summary>
	public override void OnDestroy()
	{
		Destroy(_indicator);
		Destroy(_dialogBox);
		base.OnDestroy();
	}

	#endregion
}
