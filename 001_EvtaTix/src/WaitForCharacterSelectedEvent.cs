using UnityEngine;

public class WaitForCharacterSelectedEvent : SequenceItem {

    protected override void Enable() {
        Events.Instance.AddListener<NewCharacterOnSplineController>(OnNewCharacterOnSplineController);
    }

    protected override void Disable() {
        Events.Instance.RemoveListener<NewCharacterOnSplineController>(OnNewCharacterOnSplineController);
    }

    /// <summary>
    /// Ends on the first NewCharacterOnSplineController event, whatever its contents.
    /// </summary>
    private void OnNewCharacterOnSplineController(NewCharacterOnSplineController ev) {
        StopSequenceItem();
    }
}
