/*
 * Wraps one RegionQuestData so the quest details UI can read any quest subtype through a single
 * type. Most properties forward straight to the wrapped data. QuestType is fixed at construction.
 * The target region and marker, the progress fraction and the progress counts are filled in
 * afterwards by QuestManager when it builds the current quest list.
 */
#region Using Statements
using System.Collections.Generic;
#endregion // Using Statements

/// <summary>
/// This class is a wrapper around Quest data to manage the current quests being offered to the player.
/// </summary>
public class CurrentQuest
{
	/// <summary>
	/// QuestManager fills these through out parameters for required-items and level-bracket quests
	/// only, and leaves them at 0 for buildable quests.
	/// </summary>
	public int _progressCompletedCount;
	public int _progressTotalCount;

    // This class exists to provide a common interface for the QuestDetailsPopup
    public enum Type
    {
        TimeLimited = 50,
            LevelChallenge = 40,
            RequiredItems = 60,
            ProgressionBuildable = 30,
            VanityBuildable = 20,
            LevelBracket = 10,
    }

    private RegionQuestData _questData;

    public CurrentQuest(RegionQuestData questData, Type type)
    {
        _questData = questData;
        QuestType = type;
    }

    public Type QuestType
    {
        get;
        private set;
    }
    public string QuestId
    {
        get
        {
            return (_questData.QuestId);
        }
    }

    public string LocalizedTitleKey
    {
        get
        {
            return (_questData.LocalizedTitleKey);
        }
    }

    public string LocalizedDescriptionKey
    {
        get
        {
            return (_questData.LocalizedDescriptionKey);
        }
    }

    public int TargetRegionId
    {
        get;
        set;
    }
    public int TargetMarkerId
    {
        get;
        set;
    }
    public string QuestIcon
    {
        get
        {
            return (_questData.QuestIcon);
        }
    }
    public bool CanBeCompleted
    {
        get
        {
            return _questData.CanBeCompleted();
        }
    }
    public bool CanBeClaimed
    {
        get
        {
            return _questData.CanBeClaimed();
        }
    }

	public string RewardBundleId
	{
		get
		{
			return ( _questData.RewardBundleId );
		}
	}

	public System.DateTime ExpirationTime
	{
		get
		{
			return ( _questData.ExpirationTime );
		}
	}

	public bool HasReward
	{
		get
		{
			return ( _questData.HasReward );
		}
	}

    public List<int> GetBuildableMarkerIds()
    {
        // Returns null rather than an empty list when the wrapped quest is not a buildable quest.
        RegionBuildableQuestData buildableQuestData = _questData as RegionBuildableQuestData;
        if (buildableQuestData != null)
        {
            return buildableQuestData.BuildableMarkerIds;
        }

        return null;
    }

    public string GetBuildableItemName(int markerId)
    {
        // Looks the marker up in the quest's whole region, so any marker id of that region works;
        // the result is null when that marker is not a buildable.
        RegionMarkerData regionMarkerData = _questData.RegionData.GetRegionMarkerData(markerId);
        BuildableMarkerData buildableMarkerData = regionMarkerData as BuildableMarkerData;
        if (buildableMarkerData != null)
        {
            return buildableMarkerData.BuildableItemName;
        }

        return null;
    }

    public Dictionary<string, int> GetRequiredItems()
    {
        // Expects the wrapped data to be a RegionRequiredItemsQuestData, which is the case for the
        // quests QuestManager builds with Type.RequiredItems.
        RegionRequiredItemsQuestData requiredItemsQuestData = _questData as RegionRequiredItemsQuestData;
        return requiredItemsQuestData.RequiredItems;
    }

    // See: QuestDetailsPopup
    public string QuestRegionName
    {
        get
        {
            return (_questData.RegionData.Name);
        }
    }

    /// <summary>
    /// Completed share between 0 and 1, e.g. 6 of 8 required items gives 0.75; buildable quests
    /// keep the default 0.
    /// </summary>
    public double Progess
    {
        get;
        set;
    }
}
