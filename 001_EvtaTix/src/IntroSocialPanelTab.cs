using UnityEngine;

/// <summary>
/// Intro for the social panel tabs.
/// </summary>
/// <typeparam name="T"></typeparam>
public abstract class IntroSocialPanelTab<T> : SequenceItemPopupUI where T : HUDIndicatorController
{
    [SerializeField]
    protected string _popupPrefabName;
    [SerializeField]
    protected Vector3 _popupOffset;
    [SerializeField]
    protected string _localizedHeaderTerm;
    [SerializeField]
    protected Vector3 _indicatorOffset;
    [SerializeField]
    protected Vector3 _indicatorRotation;
    [SerializeField]
    protected SocialPanelController.SocialPanelTabs _socialTab;
    /// <summary>
    /// If true the dialog box will be parented to the tab in the panel.
    /// The advantage is that it will be dragged along when we drag the panel open.
    /// By default it is parented to the map HUD.
    /// </summary>
    [SerializeField]
    protected bool _parentDialogWithIndicator;

    protected T _popupController;

    protected abstract void OnSocialPanelTabSelected();

    protected override void SetupPopupUI(GameObject popupRoot = null)
    {
        Events.Instance.Raise(new SequenceEvent { Event = SequenceEvent.EventType.SEQUENCE_ITEM_BLOCK_INPUT });
        Events.Instance.AddListener<MapHUDEvent>(OnMapHUDEvent);
        _popupController = SingletonGameObject<UIManager>.Instance.OpenPopup<T>(popupRoot);
        EnableUI(_popupController);
    }

    protected override void RemovePopupUI()
    {
        Events.Instance.RemoveListener<MapHUDEvent>(OnMapHUDEvent);
        Events.Instance.Raise(new SequenceEvent { Event = SequenceEvent.EventType.SEQUENCE_ITEM_UNBLOCK_INPUT });
        DisableUI(_popupController);
    }

    protected override void SetupController()
    {
        Transform indicatorParent = SingletonGameObject<SocialPanelController>.Instance.GetTab(_socialTab).transform;
        // A null dialog parent leaves the dialog under its default parent.
        Transform dialogBoxParent = null;
        if(_parentDialogWithIndicator)
        {
            dialogBoxParent = indicatorParent;
        }
	    _popupController.Setup(SingletonGameObject<UIManager>.Instance.GetPrefab(_popupPrefabName), 
			_popupOffset,  title: _localizedHeaderTerm, 
			message: LocalizedTerm,
			buttonText: null,
			indicatorParent: indicatorParent, 
			dialogboxParent: dialogBoxParent, 
			indicatorOffset: _indicatorOffset, 
			indicatorRotation: _indicatorRotation, 
			useExitButton: false, 
			onClose: StopSequenceItem);
    }

    private void OnMapHUDEvent(MapHUDEvent msg)
    {
        // Only tab selections are handled; every other HUD event is ignored.
        if(msg.EventType != MapHUDEvent.Type.SOCIAL_PANEL_TAB_SELECTED)
        {
            return;
        }

        // Clicking a different tab leaves the popup open.
        if (msg.TabSelected == _socialTab)
        {
            OnSocialPanelTabSelected();
            // The subclass hook runs before closing, because closing the popup completes the item.
            _popupController.CloseControllerPopup();
        }
    }
}
