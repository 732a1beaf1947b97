/*
 * Help popup for idle mode. Init wires the close button, reports the help view to analytics, and
 * fills in the area progress and the number of chests in the idle chest's current location.
 * OnDestroy removes the button listener.
 */
using UnityEngine;
using UnityEngine.UI;

public class IdleInfoPopupController : PopupController
{
    [SerializeField]
    private Button _closeButton = null;

    [Header("Chest progress")]

    [SerializeField]
    private Localiser _areaProgressText = null;

    [SerializeField]
    private Localiser _chestRequiredText = null;

    public override InteractableUIElement Init()
    {
        _closeButton.onClick.AddListener(HandleCloseButtonClicked);

		AnalyticsManager.TrackIdleHelp ();

        UpdateUI();

        return base.Init();
    }

    private void UpdateUI()
    {
        // Each link is checked so the popup can open before the idle mode manager is ready; in
        // that case both texts keep their prefab contents.
        if (GameManager.Instance != null && GameManager.Instance.IdleModeManager != null && GameManager.Instance.IdleModeManager.Ready)
        {
            var idleModeManager = GameManager.Instance.IdleModeManager;
            _areaProgressText.UpdateText("IdleRealmProgress", idleModeManager.IdleChest.LocationIndex, idleModeManager.IdleChest.LocationCount);

            var chests = idleModeManager.GetAllChestsInLocation(idleModeManager.IdleChest.LocationId);
            _chestRequiredText.UpdateText("IdleInfoChestProgressDesc", chests.Count);
        }
    }

    private void HandleCloseButtonClicked()
    {
        ClosePopup();
    }

    public override void OnDestroy()
    {
        _closeButton.onClick.RemoveListener(HandleCloseButtonClicked);

        base.OnDestroy();
    }
}
