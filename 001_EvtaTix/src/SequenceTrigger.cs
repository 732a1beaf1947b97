using UnityEngine;

/* Abstract script derived from SequenceTriggerScriptableObject.
 * Used for trigger scripts that fire off sequences based on game play.
 */
public abstract class SequenceTrigger<T> : SequenceTriggerScriptableObject where T : GameEvent
{
    /// <summary>
    /// Mirrors whether OnEvent is registered, so add and remove calls stay paired.
    /// </summary>
    bool _listenerEnabled;

    // All derived classes need to implemen handling the type of events they care about.
    protected abstract void HandleEvent(T eventMessage);

    void OnDestroy()
    {
        // Ensure that event listeners are cleared for this script.
        EnableListener(false);
    }

    public override void UnloadAsset()
    {
		EnableListener(false);
    }

    /// <summary>
    /// Acts only on a state change, so repeated calls never register the handler twice or remove
    /// one that was never added.
    /// </summary>
    void EnableListener(bool enable)
    {
        if (_listenerEnabled != enable)
        {
            _listenerEnabled = enable;
            if (enable)
            {
                Events.Instance.AddListener<T>(OnEvent);
            }
            else
            {
                Events.Instance.RemoveListener<T>(OnEvent);
            }
        }
    }

    void OnEvent(T eventMessage)
    {
        HandleEvent(eventMessage);
    }

    /// <summary>
    /// A step already recorded as completed never starts listening, so its sequence is not
    /// replayed.
    /// </summary>
    protected override void SequenceIDSet()
    {
        if (!SingletonGameObject<PlayerPersistenceManager>.Instance.HasCompletedFTUEStep(_sequenceItemID))
        {
            EnableListener(true);
        }
    }

    protected void TriggerSequence(System.Action sequenceCompleteCallback = null)
    {
        if (string.IsNullOrEmpty(_sequenceItemID))
        {
            EvtaTix.Utilities.DebugLog.LogError("ERROR: Sequence Identifier not set in trigger.");
            return;
        }

        Events.Instance.Raise(new SequenceEvent()
        {
            Event = SequenceEvent.EventType.SELECT_SEQUENCE,
            SequenceIdentifier = _sequenceItemID,
            callback = sequenceCompleteCallback
        }
        );

        // Stops listening once the sequence is raised, so each trigger fires at most once per
        // enable.
        EnableListener(false);
    }
}
