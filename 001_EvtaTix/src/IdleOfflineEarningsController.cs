/*
 * Popup reporting coins earned while offline. Init shows the count, wires the continue button and
 * builds a spawn-coins event carrying that count. The event is raised in ClosePopup rather than at
 * Init, so the coin effect starts as the popup goes away, whatever path closed it.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class IdleOfflineEarningsController : PopupController
{
    [SerializeField]
    private Text _coinsEarned = null;

    [SerializeField]
    private Button _continueButton = null;

    private IdleCoin.SpawnOfflineCoinsEvent _spawnCoinsVfxEvent;

    public InteractableUIElement Init(int coinsEarned)
    {
        _coinsEarned.text = coinsEarned.ToString();

        _continueButton.onClick.AddListener(HandleContinueButtonClicked);

        _spawnCoinsVfxEvent = new IdleCoin.SpawnOfflineCoinsEvent()
        {
            Count = coinsEarned,
        };

        return base.Init();
    }

    private void HandleContinueButtonClicked()
    {
        ClosePopup();
    }

    protected override void ClosePopup(Action callback = null)
    {
        Events.Instance.Raise(_spawnCoinsVfxEvent);

        base.ClosePopup(callback);
    }

    public override void OnDestroy()
    {
        _continueButton.onClick.RemoveListener(HandleContinueButtonClicked);

        base.OnDestroy();
    }
}
