/// <summary>
/// Popup sequence item with no UI; setting up its popup UI immediately ends the item.
/// </summary>
public class WaitForZeroPopups : SequenceItemPopupUI{
    protected override void SetupPopupUI(UnityEngine.GameObject popupRoot = null) {
        StopSequenceItem();
    }

    protected override void RemovePopupUI() {
    }

    protected override void SetupController() {
    }
}
