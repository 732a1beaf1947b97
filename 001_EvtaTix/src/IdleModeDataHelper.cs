/*
 * Static lookups over idle-mode config lists: level configs by level number, chest configs by
 * order, the chest after a given key, and the chests in a location. The level and chest searches
 * walk the sequence in order and fall back to the nearest entry below the requested value, so they
 * rely on the data being sorted ascending.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pantheon.Common.Modules.Idle;
using EvtaTix.Constants;
using UnityEngine;

public static class IdleModeDataHelper
{
	public static IdleRunnerLevelConfig GetLevelConfigForLevel(IEnumerable<IdleRunnerLevelConfig> data, int level)
	{
		// For entries numbered 1, 3 and 5, level 4 returns 3, level 7 returns 5 and level 0
		// returns 1; a null or empty sequence throws.
		if (data != null && data.Count() > 0)
		{
			IdleRunnerLevelConfig lastConfig = data.First();
			foreach (var levelData in data)
			{
				if (levelData.Number > level)
				{
					return lastConfig;
				}
				if (levelData.Number == level)
				{
					return levelData;
				}
				
				lastConfig = levelData;
			}

			return lastConfig;
		}
		
		throw new Exception("No level config data configured");
	}
	
	public static IdleRunnerLevelConfig GetLevelConfigForNextLevel(IEnumerable<IdleRunnerLevelConfig> data, int level)
	{
		return GetLevelConfigForLevel(data, level + 1);
	}

	public static int GetMaxLevel(IEnumerable<IdleRunnerLevelConfig> data)
	{
		return data.Count() > 0 ? data.Last().Number : 0;
	}
	
	public static IdleChestConfigDto GetChestDataForOrder(IEnumerable<IdleChestConfigDto> data, int order)
	{
		if (data != null && data.Count() > 0)
		{
			IdleChestConfigDto lastConfig = data.First();
			foreach (var chestData in data)
			{
				if (chestData.Order > order)
				{
					return lastConfig;
				}
				if (chestData.Order == order)
				{
					return chestData;
				}

				lastConfig = chestData;
			}

			return lastConfig;
		}
		throw new Exception("No level config data configured");
	}

	/// <summary>
	/// Returns null when no entry has the key; for the chest with the highest order it returns that
	/// same chest, because order + 1 falls back to the last entry.
	/// </summary>
	public static IdleChestConfigDto GetNextChestData(List<IdleChestConfigDto> data, String lastChest)
	{
		var last = data.Find( other => other.Key == lastChest);
		if (last != null)
		{
			return GetChestDataForOrder(data, last.Order + 1);
		}

		return null;
	}
	
	public static List<IdleChestConfigDto> GetAllChestsInLocation(List<IdleChestConfigDto> data, string locationId)
	{
		var chests = data.Where( o => o.Location == locationId );
		return chests.ToList();
	}
}
