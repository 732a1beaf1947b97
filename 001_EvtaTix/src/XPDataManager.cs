using System;
using System.Linq;
using EvtaTix;
using EvtaTix.Utilities;
using TorneVik.Client.Services;
using TorneVik.Common;
using TorneVik.Common.Progression;

/// <summary>
/// Holds the level table from the XP manifest and answers level, XP and reward questions from it.
/// </summary>
public class XPDataManager
{
	private class AllLevelUpData
	{
		public LevelUpData[] LevelUpData;
	}

	public class LevelUpData
	{
		public int Level;
		public long XPRequiredToLevelUp;
		public string[] Rewards;
	}

	public class XPDataLoadedEvent : GameEvent
	{
		public XPDataManager Manager { get; private set; }

		public XPDataLoadedEvent(XPDataManager manager)
		{
			this.Manager = manager;
		}
	}

	private AllLevelUpData _allLevelUpData;
	private ParallelOperationsCallback<string> _parallelOperationsCallback;

	public bool DataReady { get; private set; }

	/// <summary>
	/// DataReady stays false until a good manifest arrives. On error or null data it stays false
	/// and no event is raised.
	/// </summary>
	public void LoadLatestData()
	{
		DataReady = false;
		var request = CommonServiceFactory.GetService<PantheonNetworkRequestFactory>().GetXPManifest(HandleXPManifest);
		NetworkService.QueueNetworkRequest(request);
	}

	private void HandleXPManifest(Response<ProgressionManifestDto> response)
	{
		if (response.Error != null)
		{
			DebugLog.LogError("Failed to get XP manifest: " + response.Error);
			return;
		}
		if (response.Data == null)
		{
			DebugLog.LogError("Got null data for XP manifest");
			return;
		}

		// Levels are sorted by level number, and the cumulative Required totals are turned into
		// per-level steps. For example, Required 0, 100, 250 gives steps 0, 100, 150.
		var levels = new LevelUpData[response.Data.Levels.Count];
		var orderedLevels = response.Data.Levels.Values.OrderBy(levelDef => levelDef.Level);
		int index = 0;
		long prevXPRequirement = 0;
		foreach (var level in orderedLevels)
		{
			long xpToNextLevel = level.Required - prevXPRequirement;
			var levelData = new LevelUpData()
			{
				Level = level.Level,
				XPRequiredToLevelUp = xpToNextLevel,
				Rewards = level.Rewards.Select(x => x.CommodityKey).ToArray()
			};
			levels[index++] = levelData;
			prevXPRequirement = level.Required;
		}
		_allLevelUpData = new AllLevelUpData()
		{
			LevelUpData = levels
		};

		HandleLoadingComplete();
	}

	private void HandleLoadingComplete()
	{
		DataReady = true;
		Events.Instance.Raise(new XPDataLoadedEvent(this));
	}

	/// <summary>
	/// Returns the level up data for the given level.
	/// If no matching data is found, it will return the data for the level closest below it
	/// </summary>
	public LevelUpData GetLevelUpDataForLevel(int level)
	{
		// Throws when called before any data has loaded. For a level below the first entry it
		// returns the first entry, and for a level above the last it returns the last.
		if (_allLevelUpData.LevelUpData.Length == 0)
		{
			throw new Exception("No level up data configured");
		}

		var prevData = _allLevelUpData.LevelUpData[0];
		for (int i = 0; i < _allLevelUpData.LevelUpData.Length; i++)
		{
			var curData = _allLevelUpData.LevelUpData[i];
			if (curData.Level > level)
			{
				return prevData;
			}
			else if (curData.Level == level)
			{
				return curData;
			}
			prevData = curData;
		}
		return prevData;
	}

	/// <summary>
	/// Gets the XP required to reach the given level from the prior level
	/// </summary>
	public long GetXPRequiredToReachLevel(int level)
	{
		return GetLevelUpDataForLevel(level).XPRequiredToLevelUp;
	}

	/// <summary>
	/// Gets the XP required to reach the level after the given level
	/// </summary>
	public long GetXPRequiredToReachNextLevel(int level)
	{
		return GetLevelUpDataForLevel(level + 1).XPRequiredToLevelUp;
	}

	/// <summary>
	/// Gets the total XP required to reach the given level including at the given level
	/// </summary>
	public long GetTotalXPRequiredToReachLevel(int level)
	{
		// Adds up the steps for every entry up to and including the given level. With steps 0, 100
		// and 150 for levels 1 to 3, level 2 gives 100.
		long totalXPRequired = 0;
		foreach (var curData in _allLevelUpData.LevelUpData)
		{
			if (curData.Level > level)
			{
				break;
			}
			totalXPRequired += curData.XPRequiredToLevelUp;
		}
		return totalXPRequired;
	}

	public long GetTotalXPFromLevelAndXP(int level, long xp)
	{
		return GetTotalXPRequiredToReachLevel(level) + xp;
	}

	public int GetLevelForXP(long xp)
	{
		// Returns the highest level whose cumulative threshold is no more than xp, and never less
		// than 1. With steps 0, 100, 150, xp 120 gives level 2 and xp 250 gives level 3.
		long prevLevelXPThreshold = 0;
		int maxLevel = 1;
		foreach (var curData in _allLevelUpData.LevelUpData)
		{
			prevLevelXPThreshold += curData.XPRequiredToLevelUp;
			if (prevLevelXPThreshold > xp)
			{
				break;
			}
			maxLevel = curData.Level;
		}
		return maxLevel;
	}

	public int GetMaxLevel()
	{
		return _allLevelUpData.LevelUpData[_allLevelUpData.LevelUpData.Length - 1].Level;
	}

	public int GetLevelRequiredForCommodity(string rewardId)
	{
		// Returns the first level in order that lists the reward.
		var matchingLevel = Array.Find(_allLevelUpData.LevelUpData, o => o.Rewards.Contains(rewardId));
		if (matchingLevel != null)
			return matchingLevel.Level;
		return GetMaxLevel() + 1;//Can't find it, it must be greater than our max
	}
}
