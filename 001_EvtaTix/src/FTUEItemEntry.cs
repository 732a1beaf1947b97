/// <summary>
/// One FTUE sequence of a region's or the static FTUE content: the sequence's id, the trigger that
/// starts it (told its id by FTUEContentManager) and the sequencer that SequenceManager instantiates.
/// </summary>
[System.Serializable]
public class FTUEItemEntry : ContentEntry
{
    public string ItemID;
    public SequenceTriggerScriptableObject Trigger;
    public GameObjectSequencer FTUESequence;

    public override string ContentKey
    {
        get { return ItemID; }
    }
}
