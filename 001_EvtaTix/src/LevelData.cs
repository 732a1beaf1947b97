using EvtaTix.Match.Core;

/// <summary>
/// A level file as LevelDataManager loads it by level id.
/// </summary>
public class LevelData : IVersionableData
{
    public int DataId { get; set; }
    public string Version { get; set; }

    public LevelProfile LevelProfile { get; set; }
}
