/*
 * Base asset for sequence triggers: SetSequenceToTrigger stores the id and then calls
 * SequenceIDSet, so subclasses react only after _sequenceItemID holds the new value.
 */
using UnityEngine;

public abstract class SequenceTriggerScriptableObject : ScriptableObject {
    #region protected variables
    protected string _sequenceItemID;
    #endregion

    #region Abstract methods
    protected abstract void SequenceIDSet();
    #endregion

    #region public methods
    public void SetSequenceToTrigger(string sequenceId) {
        _sequenceItemID = sequenceId;
        SequenceIDSet();
    }

    public abstract void UnloadAsset();
    #endregion
}
