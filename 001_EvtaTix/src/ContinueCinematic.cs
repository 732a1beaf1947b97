/// <summary>
/// A popup item that shows no popup: setting it up only raises a continue-cinematic sequence event
/// and finishes at once.
/// </summary>
public class ContinueCinematic : SequenceItemPopupUI {

    #region Private Methods
    protected override void SetupPopupUI(UnityEngine.GameObject popupRoot = null) { 
        Events.Instance.Raise(new SequenceEvent { Event = SequenceEvent.EventType.SEQUENCE_ITEM_CONTINUE_CINEMATIC }); // continue cinematic event
        StopSequenceItem();
    }

    protected override void RemovePopupUI() { }
    protected override void SetupController() { }
    #endregion
}
