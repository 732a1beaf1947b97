/// <summary>
/// Player data change notices. Bare signals cover profile, initialization, region, level and quest
/// data changes. Other events carry a highest unlocked region id, a leaderboard level id, a
/// generator id, a quest id, a buildable's region and marker, or experiment variables.
/// </summary>
public class PlayerProfileUpdatedEvent : GameEvent
{

}

public class PlayerInitializedEvent: GameEvent
{
    
}

public class RegionDataUpdatedEvent: GameEvent
{

}

public class RegionDataHighestUnlockRegionEvent : GameEvent
{
    public RegionDataHighestUnlockRegionEvent(int regionId)
    {
        HighestUnlockedRegionID = regionId;
    }

    public int HighestUnlockedRegionID { get; set; }
}

public class LevelDataUpdatedEvent : GameEvent
{

}

public class LeaderboardUpdatedEvent : GameEvent
{
    public LeaderboardUpdatedEvent(int levelId)
    {
        LevelId = levelId;
    }

    public int LevelId { get; private set; }
}

public class GeneratorUpdatedEvent : GameEvent
{

    public GeneratorUpdatedEvent(string generatorId)
    {
        GeneratorId = generatorId;
    }

    public string GeneratorId { get; private set; }
}


public class QuestDataUpdatedEvent : GameEvent
{ 
}

public class QuestCompletedEvent : GameEvent
{
    public QuestCompletedEvent(string questId)
    {
        QuestID = questId;
    }

    public string QuestID { get; set; }
}

/// <summary>
/// Unlike QuestCompletedEvent, this has no constructor, so QuestID must be set with an initializer.
/// </summary>
public class QuestClaimedEvent : GameEvent
{
    public string QuestID { get; set; }
}

public class BuildableBuiltEvent : GameEvent
{
    public BuildableBuiltEvent(int region, int marker)
    {
        RegionID = region;
        MarkerID = marker;
    }

    public int RegionID { get; set; }

    public int MarkerID { get; set; }
}

public class PlayerExperimentDataLoadedEvent: GameEvent
{

    /// <summary>
    /// This form leaves ExperimentVariables null, so listeners must check it before reading.
    /// </summary>
    public PlayerExperimentDataLoadedEvent() { }
    public PlayerExperimentDataLoadedEvent(System.Collections.Generic.Dictionary<string, object> vars)
    {
        // Stores the caller's dictionary itself, so later changes the caller makes show through.
        ExperimentVariables = vars;
    }

    public System.Collections.Generic.Dictionary<string, object> ExperimentVariables { get; private set; }
}
