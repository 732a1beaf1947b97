/*
 * Shows an offline notice whose single button closes the popup and then runs the optional
 * callback. The back button cannot dismiss it.
 */
using EvtaTix;
using System;
using UnityEngine;
using UnityEngine.UI;

// A simple popup that is still interactable
public class OfflineNoticePopupController : PopupController
{
   [SerializeField] private Text _buttonText = null;

    private Action _callback;

    protected override void HandleBackSoftButton()
    {
        // no-op
    }

    public void Init(string buttonText, Action callback = null)
    {
        _callback = callback;
        // A null label keeps the button text set in the scene.
        if (buttonText != null)
        {
            _buttonText.text = buttonText;
        }
        Init();
    }

    public void OnRetry()
    {
        ClosePopup(_callback);
    }

}
