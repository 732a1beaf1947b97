/*
 * Popup announcing an earned idle chest. Init wires the claim button, titles the popup with the
 * chest's localized visuals name and shows the chest sprite when content has one. Claiming
 * collects the rewards through the idle mode manager, closes the popup and raises ClosedEvent for
 * listeners. OnDestroy unwires the button.
 */
using Pantheon;
using UnityEngine;
using UnityEngine.UI;

public class IdleChestUnlockedController : PopupController
{
    [SerializeField]
    private Button _claimButton = null;

    [SerializeField]
    private Localiser _titleText = null;

    [SerializeField]
    private Image _chestSprite = null;

    public override InteractableUIElement Init()
    {
        _claimButton.onClick.AddListener(HandleClaimButtonClicked);
        
        var chest = GameManager.Instance.IdleModeManager.IdleChest;

        _titleText.UpdateText("IdleChestEarnedTitle", LocalizationManager.GetString(chest.ChestVisualsId));

        // When content has no item for this visuals id, the sprite keeps whatever the prefab set.
        if (ContentManager.Instance.ContainsItemId(chest.ChestVisualsId))
        {
            var chestArtData = ContentManager.Instance.GetItem(chest.ChestVisualsId);
            _chestSprite.sprite = chestArtData.ItemSprite;
        }
        
        return base.Init();
    }

    private void HandleCloseButtonClicked()
    {
        ClosePopup();
    }

    private void HandleClaimButtonClicked()
    {
        GameManager.Instance.IdleModeManager.CollectChestRewards();
        ClosePopup();

        Events.Instance.Raise(new ClosedEvent());
    }
    
    public override void OnDestroy()
    {
        _claimButton.onClick.RemoveListener(HandleClaimButtonClicked);

        base.OnDestroy();
    }

    public class ClosedEvent : GameEvent
    {
    }
}
