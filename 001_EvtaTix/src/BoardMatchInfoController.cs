using System;
using I2.Loc;
using UnityEngine;

/// <summary>
/// The board tutorial's message (the BoardMatchInfo sequence step): its text reads the step's term,
/// the confirm button closes it and ends the step, and the skip button, shown when the step offers
/// a skip, closes it and skips.
/// </summary>
public class BoardMatchInfoController : PopupControllerFTUE
{
    [SerializeField] private Localize _message = null;
    [SerializeField] private GameObject _skipButton = null;
    [SerializeField] private Transform _parentForChildren = null;

    private Action _closeCallback;
    private Action _skipCallback;

    public Transform ParentForChildren
    {
        get { return _parentForChildren; }
    }

    public void Setup(string term, Action closeCallback, Action skipCallback)
    {
        _message.SetTerm(term);
        _closeCallback = closeCallback;
        _skipCallback = skipCallback;
        _skipButton.SetActive(skipCallback != null);
    }

    public void OnConfirmButtonPressed()
    {
        ClosePopup(_closeCallback);
    }

    public void OnSkipButtonPressed()
    {
        ClosePopup(_skipCallback);
    }
}
