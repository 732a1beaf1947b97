/*
 * Runs a timed unlock popup for a new runner. After Init, the intro coroutine raises events that
 * bring the runner's reward visual to the front at _target and update its level, then reveals the
 * text and button, each a step apart. Pressing the button or cancelling stops the intro, hides the
 * text, sends the visual back and, one step later, closes with the caller's callback.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class IdleRunnerUnlockController : PopupController
{
    [SerializeField] private Button _gotItButton = null;
    [SerializeField] private RectTransform _target = null;
    [SerializeField] private CanvasGroup _textGroup = null;
    [SerializeField] private Text _runnerText = null;
    [SerializeField] private IdleRunnerStatControl _coinStat = null;
    [SerializeField] private float _timeBetweenSteps = 1f;

    private string _tokenId = string.Empty;
    private Action _onClosedCallback = null;

    private WaitForSeconds _waitForStep;
    private Coroutine _introRoutine = null;

    /// <summary>
    /// runner must not be null, because its TokenID is read before UpdateText's null check.
    /// </summary>
    public InteractableUIElement Init(IdleRunner runner, Action onClosedCallback)
    {
        _waitForStep = new WaitForSeconds(_timeBetweenSteps);

        _tokenId = runner.TokenID;
        _onClosedCallback = onClosedCallback;

        UpdateText(runner);

        // Hidden here; the intro passes it to the reward visual as the place to appear.
        _target.gameObject.SetActive(false);

        _gotItButton.onClick.AddListener(HandleGotItButtonPressed);
        _gotItButton.gameObject.SetActive(false);

        // start intro
        _introRoutine = StartCoroutine(StartUnlockFlow());

        return base.Init();
    }

    private IEnumerator StartUnlockFlow()
    {
        yield return _waitForStep;

        Events.Instance.Raise(new CharacterRewardControl.UIEvent { Type = CharacterRewardControl.UIEvent.EventType.BringToFront, TokenId = _tokenId, Target = _target });

        yield return _waitForStep;

        Events.Instance.Raise(new CharacterRewardControl.UIEvent { Type = CharacterRewardControl.UIEvent.EventType.UpdateLevel, TokenId = _tokenId });

        yield return _waitForStep;
        
        _textGroup.alpha = 1;
        _gotItButton.gameObject.SetActive(true);
    }

    private IEnumerator StartCloseFlow()
    {
        _textGroup.alpha = 0;

        Events.Instance.Raise(new CharacterRewardControl.UIEvent { Type = CharacterRewardControl.UIEvent.EventType.SendToBack, TokenId = _tokenId });

        yield return _waitForStep;

        ClosePopup(_onClosedCallback);
    }

    private void HandleGotItButtonPressed()
    {
        // Disabled first so further clicks cannot start a second close flow.
        _gotItButton.interactable = false;

        // Stopping the intro keeps it from showing the text and button again after the close flow
        // has hidden them.
        if (_introRoutine != null)
        {
            StopCoroutine(_introRoutine);
            _introRoutine = null;
        }

        StartCoroutine(StartCloseFlow());
    }

    public override void OnCancel()
    {
        HandleGotItButtonPressed();
    }

    private void UpdateText(IdleRunner runner)
    {
        if (runner != null)
        {
            ItemEntry item = ContentManager.Instance.GetItem(runner.ID);
            if (item != null)
            {
                _runnerText.text = Pantheon.LocalizationManager.GetString(item.ItemName);
            }
        }

        _textGroup.alpha = 0;
    }
}
