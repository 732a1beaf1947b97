/*
 * Shows a top-screen speech bubble by raising a TopScreenDialogEvent built from the inspector
 * settings. With auto destroy on, the item finishes right after raising the event. With it off,
 * StopSequenceItem is passed as the dialog's close callback, so the item finishes only when that
 * callback is invoked.
 */
using System;

public class RaiseSpeechBubbleEvent : SequenceItem {

    #region Exposed Inspector Variables
    [UnityEngine.SerializeField]
    private string _speechLocalizedTerm;
    [UnityEngine.SerializeField]
    private bool _disableRaycastBlocking;
    [UnityEngine.SerializeField]
    private float _duration = 4f;
    /// <summary>
    /// The defaults of 4 for duration and 250 for max width are sent unchanged in the event.
    /// </summary>
    [UnityEngine.SerializeField]
    private float _maxBubbleWidth = 250f;
    [UnityEngine.SerializeField]
    private bool _autoDestroy = true;
    #endregion

    #region Private Methods
    protected override void Enable() {
        Action callback = null;

        // if it's not auto destroyed, stop sequence item with callback
        if(!_autoDestroy) {
            callback = StopSequenceItem;
        }

        // create event binding
        // include callback to close dialog to stop sequenceItem
        Events.Instance.Raise(new TopScreenDialogEvent {
            LocalizedTerm = _speechLocalizedTerm,
            DialogDuration = _duration,
            MaxWidth = _maxBubbleWidth,
            DisableRaycastBlocking = _disableRaycastBlocking,
            AutoDestroy = _autoDestroy,
            CloseDialogCallback = callback
        });

        if (_autoDestroy) {
            StopSequenceItem();
        }
    }

    protected override void Disable() { }
    #endregion
}
