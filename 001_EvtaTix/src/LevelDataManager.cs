using EvtaTix.Match.Core;

/// <summary>
/// The game's levels: Levels/Level&lt;id&gt; files, versioned by Levels/LevelHashes, bundled in
/// Resources or fetched from the server.
/// </summary>
public class LevelDataManager : VersionableDataManager<LevelData>
{
    protected override string GetDataName()
    {
        return "Level";
    }

    protected override string GetDataPath()
    {
        return "Levels/";
    }

    protected override bool ParseDataIntoObject(string data, ref LevelData levelData)
    {
        LevelProfile level = LevelDataParser.ParseLevelString(data);
        if (level == null)
        {
            return false;
        }

        // The file's id and the variations' order are what the game asks by, whatever the file
        // says.
        for (int i = 0; i < level.AllLevelVariations.Count; i++)
        {
            level.AllLevelVariations[i].LevelID = levelData.DataId;
            level.AllLevelVariations[i].DifficultyID = i + 1;
        }

        levelData.LevelProfile = level;
        return true;
    }

    protected override void HandleDataLoaded()
    {
        Events.Instance.Raise(new LevelDataUpdatedEvent());
    }
}
