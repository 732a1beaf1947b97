/*
 * Summary popup for idle progress. Init marks the popup as seen in persistence and fills in the
 * area progress, the abbreviated coin total and the chest count from the idle mode manager.
 * Closing first opens the chest-unlocked popup if the idle chest still has pending rewards, then
 * closes this popup and raises ClosedEvent.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class IdleDemonMonkeyController : PopupController
{
    [SerializeField]
    private Button _continueButton = null;

    [SerializeField]
    private Localiser _areaProgressText = null;

    [SerializeField]
    private Text _coinsCollectedText = null;

    [SerializeField]
    private Text _chestsCollectedText = null;

    public override InteractableUIElement Init()
    {
        _continueButton.onClick.AddListener(HandleContinueButtonClicked);

        // The flag is set on open rather than on close, so the popup counts as seen even if it is
        // never dismissed.
        PlayerPersistenceManager.Instance.SetHasSeenIdleDemonMonkeyPopup(true);

        UpdateUI();

        return base.Init();
    }

    private void UpdateUI()
    {
        var idleModeManager = GameManager.Instance.IdleModeManager;

        _areaProgressText.UpdateText("IdleRealmProgress", idleModeManager.IdleChest.LocationIndex, idleModeManager.IdleChest.LocationCount);
        _coinsCollectedText.text = AbbrevationUtility.AbbreviateNumber(idleModeManager.GetCoinsCollected());
        _chestsCollectedText.text = idleModeManager.GetChestsCollected().ToString();
    }

    private void HandleContinueButtonClicked()
    {
        ClosePopup();
    }

    protected override void ClosePopup(Action callback = null)
    {
        // The check lives in the close override, so every close path leads to the pending chest
        // rewards, not only the continue button.
        if (GameManager.Instance.IdleModeManager.IdleChest.HasPendingRewards)
        {
            UIManager.Instance.OpenPopup<IdleChestUnlockedController>().Init();
        }

        base.ClosePopup(callback);

        Events.Instance.Raise(new ClosedEvent());
    }

    public override void OnDestroy()
    {
        _continueButton.onClick.RemoveListener(HandleContinueButtonClicked);

        base.OnDestroy();
    }

    public class ClosedEvent : GameEvent
    {
    }
}
