/*
 * Ends the sequence item on the first BuildableSequenceEndedEvent received between Enable and
 * Disable.
 */
using UnityEngine;

public class WaitForCompletedBuildable : SequenceItem {
    protected override void Enable() {
        Events.Instance.AddListener<BuildableSequenceEndedEvent>(OnBuildableComplete);
    }

    protected override void Disable() {
        Events.Instance.RemoveListener<BuildableSequenceEndedEvent>(OnBuildableComplete);
    }

    private void OnBuildableComplete(BuildableSequenceEndedEvent ev) {
        StopSequenceItem();
    }
}
