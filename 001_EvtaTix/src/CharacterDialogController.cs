using System;
using System.Collections;
using I2.Loc;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A speech bubble over a map character: its localized text at a canvas position, with the bubble's
/// tail turned to the given angle and the bubble no wider than maxWidth. An auto-destroying dialog
/// closes itself after its delay; any other one closes when tapped (so does an auto-destroying one
/// opened with closeOnTap). The callback runs once the dialog has closed.
/// </summary>
public class CharacterDialogController : PopupController
{
    [SerializeField] private Localize _localizedText;
    [SerializeField] private RectTransform _bubble;
    [SerializeField] private RectTransform _tail;
    [SerializeField] private Button _tapButton;

    private Action _onComplete;
    private bool _closing;

    public void Setup(string localizedTerm, Action onComplete, Vector2 canvasPosition, float tailAngle, float tailAngleOffset, bool autoDestroy, float autoDestroyDelay, float maxWidth, bool closeOnTap = false)
    {
        _onComplete = onComplete;
        if (_localizedText != null)
        {
            _localizedText.SetTerm(localizedTerm);
        }

        RectTransform rect = GetComponent<RectTransform>();
        if (rect != null)
        {
            rect.anchoredPosition = canvasPosition;
        }

        if (_bubble != null && _bubble.sizeDelta.x > maxWidth)
        {
            _bubble.sizeDelta = new Vector2(maxWidth, _bubble.sizeDelta.y);
        }

        if (_tail != null)
        {
            _tail.localRotation = Quaternion.Euler(0f, 0f, tailAngle + tailAngleOffset);
        }

        if (_tapButton != null && (!autoDestroy || closeOnTap))
        {
            _tapButton.onClick.AddListener(CloseDialog);
        }

        if (autoDestroy)
        {
            StartCoroutine(CloseAfter(autoDestroyDelay));
        }
    }

    private IEnumerator CloseAfter(float delay)
    {
        yield return new WaitForSeconds(delay);
        CloseDialog();
    }

    private void CloseDialog()
    {
        if (_closing)
        {
            return;
        }

        _closing = true;
        ClosePopup(_onComplete);
    }
}
