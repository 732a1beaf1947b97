/*
 * Yes/no popup whose text, optional button labels and yes action are set by Init. Pressing yes
 * with an action closes the popup and passes that action to the close path; pressing yes without
 * one, or pressing no, cancels.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

using EvtaTix.Store;
using EvtaTix;
using EvtaTix.Constants;
using EvtaTix.Utilities;
using EvtaTix.Utilities.Metrics;

public class ConfirmationPopupController : PopupController
{

	#region Editor Fields
	[SerializeField]
	private Text _text;
	[SerializeField]
	private Button _noButton;
	[SerializeField]
	private Button _yesButton;
	[SerializeField]
	private Text _yesButtonTxt;
	[SerializeField]
	private Text _noButtonTxt;
	#endregion

	#region Public Properties
	public bool AutoCloseOnOtherPopup { get; set; }

	#endregion

	#region Private Fields
	private Action _onYesButtonClicked;
	#endregion

	#region Public Methods
	public void Init(string text, Action popupBtnHandler = null, string yesText = null, string noText = null)
	{		
		Init();
		
		_text.text = text;
		_onYesButtonClicked = popupBtnHandler;
		// A null label keeps the text the prefab already has.
		if (yesText != null)
		{
			_yesButtonTxt.text = yesText;
		}
		if (noText != null)
		{
			_noButtonTxt.text = noText;
		}
	}

	public override void OnDestroy()
	{
		Events.Instance.RemoveListener<PopupEvent>(HandleOtherPopup);
		base.OnDestroy();
	}
	#endregion
	/// <summary>
	/// Cancels this popup when any PopupEvent of type TransitionIn arrives while
	/// AutoCloseOnOtherPopup is set; OnDestroy detaches this handler.
	/// </summary>
	private void HandleOtherPopup(PopupEvent evt)
	{
		if (evt.Type == PopupEvent.EventType.TransitionIn && AutoCloseOnOtherPopup)
		{
			OnCancel();
		}
	}

	#region UI Actions

	public void OnYesBtnClicked()
	{
		if (_onYesButtonClicked == null)
		{
			OnCancel();
		}
		else
		{
			ClosePopup(_onYesButtonClicked);
		}
	}

	public void OnNoBtnClicked()
	{
		OnCancel();
	}
	#endregion
}
