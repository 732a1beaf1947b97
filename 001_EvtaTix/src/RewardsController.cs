using System;
using System.Collections.Generic;
using System.Linq;
using TorneVik.Common;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Popup that shows what a chest gave (the idle chest's rewards); closing it refreshes the
/// inventory, so the rewards the server granted show, and raises ClosedEvent, which the idle panel,
/// the tutorials and the location controller wait for.
/// </summary>
public class RewardsController : PopupController
{
    public class ClosedEvent : GameEvent
    {
    }

    [SerializeField]
    private Text _rewardsText = null;

    [SerializeField]
    private Button _continueButton = null;

    public List<LineItemAdjustmentDto> Rewards { get; private set; }
    public string ChestVisuals { get; private set; }

    /// <summary>
    /// The idle chest passes false for showLevel (a chest has no level to show); no caller passes true.
    /// </summary>
    public InteractableUIElement Init(List<LineItemAdjustmentDto> rewards, string chestVisuals, bool showLevel)
    {
        Rewards = rewards ?? new List<LineItemAdjustmentDto>();
        ChestVisuals = chestVisuals;
        _rewardsText.text = string.Join("\n", Rewards.Select(reward => reward.CommodityKey + " x" + reward.Quantity));

        _continueButton.onClick.AddListener(HandleContinueButtonClicked);

        return base.Init();
    }

    private void HandleContinueButtonClicked()
    {
        ClosePopup();
    }

    protected override void ClosePopup(Action callback = null)
    {
        base.ClosePopup(() =>
        {
            RequestManager.UpdateInventory();
            Events.Instance.Raise(new ClosedEvent());
            if (callback != null)
            {
                callback();
            }
        });
    }

    public override void OnDestroy()
    {
        _continueButton.onClick.RemoveListener(HandleContinueButtonClicked);

        base.OnDestroy();
    }
}
