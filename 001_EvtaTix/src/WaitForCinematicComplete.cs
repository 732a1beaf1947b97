/*
 * Ends the sequence item on the first CinematicCompleteEvent received between Enable and Disable.
 */
using UnityEngine;

public class WaitForCinematicComplete : SequenceItem {

    protected override void Enable() {
        Events.Instance.AddListener<CinematicCompleteEvent>(OnCinematicComplete);
    }

    protected override void Disable() {
        Events.Instance.RemoveListener<CinematicCompleteEvent>(OnCinematicComplete);
    }

    private void OnCinematicComplete(CinematicCompleteEvent ev) {
        StopSequenceItem();
    }
}
