/*
 * Shows a confirm popup of type T for a sequence item. SetupPopupUI opens the popup through
 * UIManager and passes it to the base EnableUI, which calls back into SetupController and
 * GetParentForChildren. RemovePopupUI hands the same controller to DisableUI. The popup gets
 * StopSequenceItem as its callback, which ends the item.
 */
using UnityEngine;

/// <summary>
/// Base class for sequence items that show a confirm dialog.
/// </summary>
/// <typeparam name="T"></typeparam>
public abstract class ConfirmDialog<T> : SequenceItemPopupUI where T : ConfirmPopupController
{
    [SerializeField]
    protected string _popupPrefabName;
    [SerializeField]
    protected Vector3 _popupOffset;
    [SerializeField]
    protected string _buttonTerm;
    [SerializeField]
    protected float _displayDelayTime;

    private T _messageController;

    protected virtual bool AllowRaycastBlocking()
    {
        return true;
    }

    protected override void SetupPopupUI(GameObject popupRoot = null)
    {
        // Assign the controller before EnableUI, because EnableUI calls SetupController and
        // GetParentForChildren, and both dereference it.
        _messageController = SingletonGameObject<UIManager>.Instance.OpenPopup<T>(popupRoot);
        EnableUI(_messageController);
    }

    protected override void RemovePopupUI()
    {
        DisableUI(_messageController);
    }

    protected override void SetupController()
    {
        _messageController.DelayDisplay(_displayDelayTime);
        _messageController.Setup(SingletonGameObject<UIManager>.Instance.GetPrefab(_popupPrefabName),
            LocalizedTitle,
            LocalizedTerm,
            _buttonTerm,
            _popupOffset,
            StopSequenceItem);
    }

    /// <summary>
    /// Accessory prefabs spawned by the base class are parented here, so they move with the popup.
    /// </summary>
    protected override Transform GetParentForChildren()
    {
        return _messageController.ParentForChildren;
    }
}
