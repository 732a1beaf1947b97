using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Highlights a map marker.
/// </summary>
public class HighlightMapMarker<T> : SequenceItemPopupUI where T : GenericMessagePopupController 
{
    [SerializeField]
    private int _markerId;
    [SerializeField]
    private bool _waitForMarkerPressed;
    [SerializeField]
    private bool _enableExitButton;
    [SerializeField]
    private bool _enableMessageButton;
    [SerializeField]
    private bool _enableSettingsButton;

    private T _messageController;
    private List<GameObject> _savedScrimObjects;

    public int MarkerId
    {
        get
        {
            return _markerId;
        }
    }

    [SerializeField]
    private bool _unblockInputOnClose = true;

    [SerializeField]
    protected PopupAnimationState _entranceState = PopupAnimationState.EnterPortrait;

    protected override void SetupPopupUI(GameObject popupRoot = null)
    {
        // Controller flags are set before EnableUI, which runs Setup and Init on the controller.
        _messageController = SingletonGameObject<UIManager>.Instance.OpenPopup<T>(popupRoot);
        // The popup entrance animation state can be configured in the sequence item.
        _messageController.EntranceState = _entranceState;
        // We don't want to disable the scrim as the player may exit the move counter popup before the scrim needs to be disabled.
        _messageController.DontDisableScrimOnClose = !_unblockInputOnClose;
        _messageController.AllowExitButton = _enableExitButton;
        _messageController.AllowMessageButton = _enableMessageButton;
        // Input is blocked here and unblocked again in RemovePopupUI, so the two must stay paired.
        Events.Instance.Raise(new SequenceEvent { Event = SequenceEvent.EventType.SEQUENCE_ITEM_BLOCK_INPUT });
        EnableUI(_messageController);
        if (_waitForMarkerPressed)
        {
            // Only when waiting for the marker press does a buildable or pre-level popup close
            // this item.
            Events.Instance.AddListener<PopupEvent>(OnPopupEvents);
        }
    }


    protected override void RemovePopupUI()
    {
        Events.Instance.RemoveListener<PopupEvent>(OnPopupEvents);
        // When the popup is closed we want to unblock the input.
        Events.Instance.Raise(new SequenceEvent { Event = SequenceEvent.EventType.SEQUENCE_ITEM_UNBLOCK_INPUT });
        DisableUI(_messageController);
        if (_savedScrimObjects != null && _savedScrimObjects.Count > 0)
        {
            // The saved marker and character mover are removed from the scrim here, since they
            // were added through AddScrimObjects.
            SingletonGameObject<ScrimController>.Instance.RemoveScrimObjects(_savedScrimObjects, true);
            _savedScrimObjects.Clear();
        }
    }
    protected override void SetupController()
    {
        if (_enableExitButton)
        {
            // Without the exit button no close callback is passed, so the item only completes
            // through OnPopupEvents.
            _messageController.Setup(LocalizedTitle, LocalizedTerm, StopSequenceItem, false, false);

        }
        else {
            _messageController.Setup(LocalizedTitle, LocalizedTerm, null, false, false);
        }
    }

    protected override Transform GetParentForChildren()
    {
        // We dont parent the marker to the whole map as we want it to scale up and down.

	    MapMarker marker = SingletonGameObject<MapController>.Instance.GetMapMarkerByMarkerId(_markerId);
            return marker.gameObject.transform;
    }

    /// <summary>
    /// Closes the message popup if the buildable or pre-level popups have opened.
    /// </summary>
    /// <param name="msg">The popup event.</param>
    private void OnPopupEvents(PopupEvent msg)
    {
        // If the state popup is open then then force the popup to close and progress.
        if (msg.PopupController is BuildablePopupController || msg.PopupController is PreLevelPopupController)
        { 
            // The listener is removed first so a second matching popup event cannot close this
            // popup twice.
            Events.Instance.RemoveListener<PopupEvent>(OnPopupEvents);
            // We want to disable the scrim before we close the popup.
            // Because we are trying to close an already closing popup (the state popup)
            // We need to use the discrete func of closing this popup.
            if (SingletonGameObject<ScrimController>.Instance.ScrimState == ScrimController.ScrimStateEnum.On)
            {
                // The scrim is only disabled if it is still on, before the popup closes.
                SingletonGameObject<ScrimController>.Instance.DisableScrim(true);
            }
            _messageController.CloseMessagePopup(StopSequenceItem);
        }
    }

    /// <summary>
    /// Adds the map marker to the scrim list so it will raycast block.
    /// </summary>
    /// <param name="scrimList"></param>
    /// <returns>Return true if we added custom items.</returns>
    protected override bool AddScrimObjects(List<GameObject> scrimList)
    {
        if (_savedScrimObjects == null)
        {
            _savedScrimObjects = new List<GameObject>();
        }
        MapMarker marker = SingletonGameObject<MapController>.Instance.GetMapMarkerByMarkerId(_markerId);
        scrimList.Add(marker.gameObject);
        scrimList.Add(SingletonGameObject<MapGeometryManager>.Instance.CharacterMover.gameObject);
        // The saved list is cleared and refilled each time, so repeated calls do not pile up
        // duplicates.
        _savedScrimObjects.Clear();
        _savedScrimObjects.AddRange(scrimList);
        // The settings button is added after the saved copy, so it is highlighted but never
        // removed in RemovePopupUI.
        if (_enableSettingsButton)
        {
            scrimList.Add(SingletonGameObject<MapController>.Instance.MapHudInstance.SettingsButton.gameObject);
        }
        // Returning true makes the base class pass this custom list to the scrim.
        return true;
    }
}
