/*
 * Points the player at one booster button on the board. Setup parents an attention prefab and a
 * message popup under that button, raises an event to disable the booster buttons, and then
 * requests that the target's button be enabled. When a BoosterUIEvent reports that same booster's
 * button as enabled, the item disables the buttons again, closes the popup with StopSequenceItem
 * as the callback and hides the attention object. SetupPopupUI subscribes to the booster event and
 * creates the dialog anchor; RemovePopupUI unsubscribes and destroys the anchor.
 */
using EvtaTix.Match.Core;
using System.Collections.Generic;
using UnityEngine;

public class PressBoosterButton : SequenceItemPopupUI {

    [SerializeField] public BoosterType _boosterTypeToPress;
    [SerializeField] private string _attentionPrefabName;
    /// <summary>
    /// Local offset of the dialog anchor from the booster button.
    /// </summary>
    [SerializeField] private Vector3 _dialogOffset;
    /// <summary>
    /// Local offset of the attention object from the booster button.
    /// </summary>
    [SerializeField] private Vector3 _attentionOffset;

    private BoardAttentionPopupController _messageController;
    private GameObject _attentionGameObj;
    /// <summary>
    /// Empty object created per setup to position the message popup; destroyed in RemovePopupUI.
    /// </summary>
    private GameObject _dialogParent;

    protected override void SetupPopupUI(GameObject popupRoot = null) {
        _dialogParent = new GameObject();
        GameObject boosterButton = SingletonGameObject<BoardManager>.Instance.GetBoosterButton(_boosterTypeToPress);

        GameObject attentionPrefab = SingletonGameObject<UIManager>.Instance.GetPrefab(_attentionPrefabName);
        _attentionGameObj = InstanceGameObject(attentionPrefab, boosterButton.transform);
        _attentionGameObj.transform.localPosition += _attentionOffset;

        // worldPositionStays false puts the anchor at the button's origin, so the local offset
        // added next is measured from the button.
        _dialogParent.transform.SetParent(boosterButton.transform, false);
        _dialogParent.transform.localPosition += _dialogOffset;
        _messageController = SingletonGameObject<UIManager>.Instance.OpenPopup<BoardAttentionPopupController>(_dialogParent);
        // After the popup exists, the anchor is shifted in world space by the popup's own
        // on-screen offset.
        _dialogParent.transform.position += _messageController.GetOnScreenOffset();

        // The listener is registered before the enable request is raised, so an event raised in
        // response to that request is not missed.
        Events.Instance.AddListener<BoosterUIEvent>(BoosterUIEventHandler);
        Events.Instance.Raise(new BoardHUDUpdateEvent { Event = BoardHUDUpdateEvent.UpdateEvent.DISABLE_BOOSTER_BUTTONS });
        Events.Instance.Raise(new BoosterUIEvent { Event = BoosterUIEvent.UpdateEvent.ENABLE_BOOSTER_BUTTON, Booster = _boosterTypeToPress });

        EnableUI(_messageController);
    }

    protected override void RemovePopupUI() {
        Events.Instance.RemoveListener<BoosterUIEvent>(BoosterUIEventHandler);
        DisableUI(_messageController);
        if (_dialogParent != null) {
            Destroy(_dialogParent);
        }
    }

    protected override void SetupController() {
        _messageController.Setup(LocalizedTerm);
    }

    protected override bool AddScrimObjects(List<GameObject> scrimList) {
        return true;
    }

    private void BoosterUIEventHandler(BoosterUIEvent msg) {
        // All three conditions must match: an enable event, the Enabled flag set, and the same
        // booster as the one being taught.
        if (msg.Event == BoosterUIEvent.UpdateEvent.ENABLE_BOOSTER_BUTTON && msg.Enabled && msg.Booster == _boosterTypeToPress) {
            Events.Instance.Raise(new BoardHUDUpdateEvent { Event = BoardHUDUpdateEvent.UpdateEvent.DISABLE_BOOSTER_BUTTONS });
            _messageController.CloseAttentionPopup(StopSequenceItem);
            _attentionGameObj.SetActive(false);
        }
    }

}
