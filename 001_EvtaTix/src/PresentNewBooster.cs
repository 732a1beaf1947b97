/*
 * Popup sequence item that opens the new-booster popup for the serialized _boosterType and passes
 * StopSequenceItem as its callback.
 */
using EvtaTix.Match.Core;
using System.Collections.Generic;
using UnityEngine;

public class PresentNewBooster : SequenceItemPopupUI {

    [SerializeField] private BoosterType _boosterType;
    private NewBoosterPopupController _newBoosterPopupController;

    protected override void SetupPopupUI(GameObject popupRoot = null) {
        _newBoosterPopupController = SingletonGameObject<UIManager>.Instance.OpenPopup<NewBoosterPopupController>(popupRoot);
        // Tags the popup's metrics with the booster type under the "context" key before the UI is
        // enabled.
        _newBoosterPopupController.MetricsMap["context"] = _boosterType;

        EnableUI(_newBoosterPopupController);
    }

    protected override void RemovePopupUI() {
        DisableUI(_newBoosterPopupController);
    }

    /// <summary>
    /// Returns true without adding anything to scrimList.
    /// </summary>
    protected override bool AddScrimObjects(List<GameObject> scrimList) {
        return true;
    }

    protected override void SetupController() {
        // Relies on the controller opened in SetupPopupUI.
        _newBoosterPopupController.Setup(_boosterType, StopSequenceItem);
    }

}
