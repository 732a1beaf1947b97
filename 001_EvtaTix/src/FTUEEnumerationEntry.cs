/// <summary>
/// One FTUE step of the shared enumeration: the step's id as the maps name it and the number the
/// player's profile records for it (FTUESharedContentManager.GetFTUENumber).
/// </summary>
[System.Serializable]
public class FTUEEnumerationEntry : ContentEntry
{
    public string Id;
    public string Number;

    public override string ContentKey
    {
        get { return Id; }
    }
}
