/*
 * Base for sequence items that point at a HUD element with an indicator and a message box.
 * SetupPopupUI blocks sequence input, subscribes the subclass's OnMapHUDEvent handler, opens popup
 * T and runs EnableUI, which calls SetupController. RemovePopupUI undoes these steps in reverse:
 * it unsubscribes, unblocks input and disables the popup. Subclasses supply the parents, the
 * exit-button choice and the HUD event reaction, and can close the popup through ClosePopup.
 */
using UnityEngine;

/// <summary>
/// The base class for IntroHUD elements.
/// </summary>
/// <typeparam name="T"></typeparam>
public abstract class IntroHUDItem<T> : SequenceItemPopupUI where T : HUDIndicatorController
{
    [SerializeField]
    protected string _popupPrefabName;
    [SerializeField]
    protected Vector3 _popupOffset;
    [SerializeField]
    private Vector3 _indicatorOffset;
    [SerializeField]
    private Vector3 _indicatorRotation;
    protected T _introHUDController;

    protected abstract Transform GetIndicatorParent();
    protected abstract Transform GetDialogBoxParent();
    protected abstract void OnMapHUDEvent(MapHUDEvent msg);
	protected abstract bool UseExitButton();

    protected override void SetupPopupUI(GameObject popupRoot = null)
    {
		// This input block and the listener added next are paired with the unsubscribe and unblock
		// in RemovePopupUI; changing one side without the other leaves input blocked or a handler
		// attached.
		Events.Instance.Raise(new SequenceEvent { Event = SequenceEvent.EventType.SEQUENCE_ITEM_BLOCK_INPUT });
		Events.Instance.AddListener<MapHUDEvent>(OnMapHUDEvent);
        _introHUDController = SingletonGameObject<UIManager>.Instance.OpenPopup<T>(popupRoot);
        EnableUI(_introHUDController);
    }

    protected override void RemovePopupUI()
    {
        Events.Instance.RemoveListener<MapHUDEvent>(OnMapHUDEvent);
        Events.Instance.Raise(new SequenceEvent { Event = SequenceEvent.EventType.SEQUENCE_ITEM_UNBLOCK_INPUT });
        DisableUI(_introHUDController);
    }

    protected override void SetupController()
    {
        // Title and button text are always null, so only the localized message is shown; the
        // abstract parent and exit-button hooks are read each time this runs during EnableUI.
        _introHUDController.Setup(SingletonGameObject<UIManager>.Instance.GetPrefab(_popupPrefabName), 
		    _popupOffset, 
		    title : null, 
		    message : LocalizedTerm, 
		    buttonText : null, 
		    indicatorParent:  GetIndicatorParent(), 
		    dialogboxParent: GetDialogBoxParent(), 
		    indicatorOffset: _indicatorOffset, 
		    indicatorRotation: _indicatorRotation, 
		    useExitButton: UseExitButton(), 
		    onClose: StopSequenceItem);
    }

    /// <summary>
    /// Lets a subclass close the popup, for example from its OnMapHUDEvent handler; the controller
    /// was given StopSequenceItem as its onClose callback.
    /// </summary>
    protected void ClosePopup()
    {
        _introHUDController.CloseControllerPopup();
    }
}
