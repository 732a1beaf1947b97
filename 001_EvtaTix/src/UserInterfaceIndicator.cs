/*
 * Base for sequence items that show a HUD indicator with a message. It follows the same open,
 * enable and disable path as the other popup items, but registers no HUD event listener. Input is
 * blocked while the popup is open, and the popup ends the item through StopSequenceItem or through
 * ClosePopup.
 */
using UnityEngine;

/// <summary>
/// Base class for showing the user interface indicators.
/// </summary>
/// <typeparam name="T"></typeparam>
public abstract class UserInterfaceIndicator<T> : SequenceItemPopupUI where T : HUDIndicatorController
{
    [SerializeField]
    protected string _indicatorPopupPrefabName;
    [SerializeField]
    private Vector3 _indicatorOffset;
    [SerializeField]
    private Vector3 _indicatorRotation;
    [SerializeField]
    private bool _allowRaycastBlocking;

    private T _controller;

    protected abstract Transform GetIndicatorParent();
    protected abstract Transform GetDialogBoxParent();

    protected UserInterfaceIndicator()
    {
    }

    protected override void SetupPopupUI(GameObject popupRoot = null)
    {
        // Paired with the unblock raised in RemovePopupUI.
        Events.Instance.Raise(new SequenceEvent { Event = SequenceEvent.EventType.SEQUENCE_ITEM_BLOCK_INPUT });
        _controller = SingletonGameObject<UIManager>.Instance.OpenPopup<T>(popupRoot);
        EnableUI(_controller);
    }

    protected override void RemovePopupUI()
    {
        Events.Instance.Raise(new SequenceEvent { Event = SequenceEvent.EventType.SEQUENCE_ITEM_UNBLOCK_INPUT });
        DisableUI(_controller);
    }

    protected override void SetupController()
    {
        // Positional arguments in order: a zero popup offset, a null title, the localized message,
        // null button text, subclass parents, the indicator offset and rotation, no exit button,
        // and StopSequenceItem on close.
        _controller.Setup(SingletonGameObject<UIManager>.Instance.GetPrefab(_indicatorPopupPrefabName), Vector3.zero, null, LocalizedTerm, null, GetIndicatorParent(), GetDialogBoxParent(), _indicatorOffset, _indicatorRotation, false, StopSequenceItem);
    }

    protected void ClosePopup()
    {
        _controller.CloseControllerPopup();
    }
}
