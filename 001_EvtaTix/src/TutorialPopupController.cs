using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A tutorial step's text box (board, map and idle tutorials): the title and body terms shown
/// through their Localisers, and a button, when the step asks for one, that runs the step's action.
/// </summary>
public class TutorialPopupController : PopupController
{
    [SerializeField]
    private Localiser _title = null;

    [SerializeField]
    private Localiser _body = null;

    [SerializeField]
    private Button _button = null;

    [SerializeField]
    private Button _exitButton = null;

    private Action _buttonAction;
    private bool _allowBackButton;

    /// <summary>
    /// Whether the exit button shows, for steps the player may leave.
    /// </summary>
    public bool AllowExitButton
    {
        get { return _exitButton.gameObject.activeSelf; }
        set { _exitButton.gameObject.SetActive(value); }
    }

    /// <summary>
    /// A null title term leaves the title empty; the button shows when needButton is set, and the
    /// device's back button runs the same action when allowBackButton is.
    /// </summary>
    public void Setup(string titleTerm, string bodyTerm, Action buttonAction, bool needButton, bool allowBackButton = false)
    {
        _title.gameObject.SetActive(titleTerm != null);
        if (titleTerm != null)
        {
            _title.UpdateText(titleTerm);
        }
        _body.UpdateText(bodyTerm);

        _buttonAction = buttonAction;
        _button.gameObject.SetActive(needButton);
        _button.onClick.AddListener(HandleButtonClicked);
        _exitButton.onClick.AddListener(HandleButtonClicked);
        _allowBackButton = allowBackButton;

        Init();
    }

    /// <summary>
    /// Closes the text box; the callback runs once it has gone.
    /// </summary>
    public void CloseMessagePopup(Action callback)
    {
        ClosePopup(callback);
    }

    protected override void HandleBackSoftButton()
    {
        if (_allowBackButton)
        {
            HandleButtonClicked();
        }
    }

    private void HandleButtonClicked()
    {
        Action action = _buttonAction;
        _buttonAction = null;
        if (action != null)
        {
            action();
        }
    }

    public override void OnDestroy()
    {
        _button.onClick.RemoveListener(HandleButtonClicked);
        _exitButton.onClick.RemoveListener(HandleButtonClicked);

        base.OnDestroy();
    }
}
