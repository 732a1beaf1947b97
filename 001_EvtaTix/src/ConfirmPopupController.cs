using System;
using System.Collections;
using I2.Loc;
using UnityEngine;

/// <summary>
/// A tutorial message with one button, opened by a cinematic (SlateCinematicComponent.OpenPopup)
/// or a sequence step (ConfirmDialog): the given prefab shows inside its panel, its title, message
/// and button read their terms, the panel moves by the given offset, and the button closes it and
/// runs the callback. DelayDisplay keeps the panel hidden for that long after it is set up.
/// </summary>
public class ConfirmPopupController : PopupControllerFTUE
{
    [SerializeField] private Localize _title = null;
    [SerializeField] private Localize _message = null;
    [SerializeField] private Localize _buttonText = null;
    [SerializeField] private RectTransform _panel = null;
    [SerializeField] private Transform _parentForChildren = null;

    private Action _closeCallback;
    private float _displayDelay;

    public Transform ParentForChildren
    {
        get { return _parentForChildren; }
    }

    public void DelayDisplay(float delay)
    {
        _displayDelay = delay;
    }

    public void Setup(GameObject prefab, string titleTerm, string messageTerm, string buttonTerm, Vector3 offset, Action closeCallback)
    {
        _closeCallback = closeCallback;
        _title.SetTerm(titleTerm);
        _message.SetTerm(messageTerm);
        _buttonText.SetTerm(buttonTerm);
        _panel.localPosition += offset;
        if (prefab != null)
        {
            Instantiate(prefab, _parentForChildren, false);
        }
        if (_displayDelay > 0f)
        {
            StartCoroutine(ShowPanelAfterDelay());
        }
    }

    public void OnConfirmButtonPressed()
    {
        ClosePopup(_closeCallback);
    }

    private IEnumerator ShowPanelAfterDelay()
    {
        _panel.gameObject.SetActive(false);
        yield return new WaitForSeconds(_displayDelay);
        _panel.gameObject.SetActive(true);
    }
}
