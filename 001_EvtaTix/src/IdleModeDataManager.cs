/*
 * Gathers idle mode configuration from two asynchronous sources: runner and chest settings from a
 * server request, and random reward settings from a JSON file in streaming assets. Each callback
 * stores its part and calls HandleLoadingComplete. That method sets DataReady and raises
 * DataLoadedEvent only once all three parts are present, in whatever order they arrive. The
 * getters hand out the stored lists and objects and are only meaningful after that event. The
 * nested BoostData maps a multiplier or a coin count to its configured level.
 */
using Newtonsoft.Json;
using Pantheon;
using Pantheon.Common.Modules.Idle;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class IdleModeDataManager
{
    [Serializable]
    public class BoostData {
        public float SecondsToDecay;
        public LevelConfigData[] LevelData;

        [Serializable]
        public class LevelConfigData
        {
            public int BoostMultiplier;
            public Range CoinsNeeded;

            [Serializable]
            public class Range
            {
                public int Min;
                public int Max;
            }
        }

        /// <summary>
        /// Walks the levels in array order and returns the one with an equal multiplier, or else
        /// the last one below the given value. With levels 1, 2 and 4, a multiplier of 3 gives
        /// level 2, 0 gives level 1 and 5 gives level 4. Throws when no levels are configured.
        /// </summary>
        public LevelConfigData GetLevelDataForMultiplier(int multiplier)
        {
            if(LevelData != null && LevelData.Length > 0)
            { 
                LevelConfigData prevConfig = LevelData[0];
                for(int idx = 0; idx < LevelData.Length; idx++)
                {
                    var configData = LevelData[idx];
                    if(configData.BoostMultiplier > multiplier)
                    {
                        return prevConfig;
                    }
                    else if (configData.BoostMultiplier == multiplier)
                    {
                        return configData;
                    }
                    prevConfig = configData;
                }
                return prevConfig;
            }
            throw new Exception("No level config data configured");
        }

        public LevelConfigData GetLevelDataForCount(int count)
        {
            if (LevelData != null && LevelData.Length > 0)
            {
                int minCount = LevelData[0].CoinsNeeded.Min;
                int maxCount = LevelData[LevelData.Length - 1].CoinsNeeded.Max;
                // The count is clamped between the first level's Min and the last level's Max, and
                // the first range that contains it is returned. With ranges 0-9, 10-29 and 30-50,
                // a count of 100 becomes 50 and picks the third range. A count that falls in a gap
                // between ranges gives null.
                int coinCount = Mathf.Clamp(count, minCount, maxCount);

                return Array.Find(LevelData, o => coinCount >= o.CoinsNeeded.Min && coinCount <= o.CoinsNeeded.Max);
            }
            throw new Exception("No level config data configured");
        }

        public int GetMaxMultiplier()
        {
            // Starts at 0, so levels with only negative multipliers give 0.
            int value = 0;
            foreach(LevelConfigData configData in LevelData)
            {
                value = Mathf.Max(value, configData.BoostMultiplier);
            }
            return value;
        }
    }

    [Serializable]
    public class AllRandomRewardData
    {
        /// <summary>
        /// These initial values stay in effect for any field the JSON leaves out, since Json.NET
        /// only overwrites the fields it finds.
        /// </summary>
        public float InstantRewardCooldown = 60;
        public float InstantRewardDelay = 3;
        public float RollTickMin = 3;
        public float RollTickMax = 5;
        public int RewardChance = 50;
        public int HcRewardChance = 50;
        public int LifeRewardChance = 50;
        public float RewardLifetime = 1;
    }

    public class DataLoadedEvent : GameEvent
    {
        public DataLoadedEvent(IdleModeDataManager manager)
        {
            Manager = manager;
        }

        public IdleModeDataManager Manager { get; private set; }
    }

    public bool DataReady { get; private set; }

    List<IdleRunnerConfigDto> _runnerData;
    List<IdleChestConfigDto> _chestData;
    AllRandomRewardData _randomReward;

    public IdleModeDataManager()
    {
    }

    public void LoadLatestData()
    {
        DataReady = false;

        // The two loads run independently and may finish in either order. On a repeat call the
        // fields still hold the previous results, so the first callback to return can already find
        // all three set and raise the event.
        RequestManager.Idle.GetConfig((IdleConfigResponse data) => {
            _runnerData = data.Runners.ToList();
            // Runners are kept in ascending XpLevelRequirement, so the indexes from
            // GetRunnerIndexById follow that order.
            _runnerData.Sort((IdleRunnerConfigDto lhs, IdleRunnerConfigDto rhs) => {
                return lhs.XpLevelRequirement.CompareTo(rhs.XpLevelRequirement);
            });
            _chestData = data.Chests.ToList();
            _chestData.Sort((IdleChestConfigDto lhs, IdleChestConfigDto rhs) => {
                return lhs.Order.CompareTo(rhs.Order);
            });

            HandleLoadingComplete();
        });

        SingletonGameObject<StreamingAssetsManager>.Instance.LoadTextStreamingAssetAsync("Idle/RandomRewardData.json", (string json) => {
            _randomReward = JsonConvert.DeserializeObject<AllRandomRewardData>(json);
            HandleLoadingComplete();
        });
    }

    void HandleLoadingComplete()
    {
        if (_runnerData != null && _chestData != null && _randomReward != null)
        {
            DataReady = true;
            Events.Instance.Raise(new DataLoadedEvent(this));
        }
    }

    public List<IdleRunnerConfigDto> GetRunnerConfig()
    {
        // The stored list itself is returned, so changes made by callers affect this manager.
        return _runnerData;
    }

    public IdleRunnerConfigDto GetRunnerConfigById(string id)
    {
        return _runnerData.Find((IdleRunnerConfigDto other) => { return other.Key == id; });
    }

    public int GetRunnerIndexById(string id)
    {
        // An unknown id gives null from the lookup, and IndexOf then returns -1.
        return _runnerData.IndexOf(GetRunnerConfigById(id));
    }

    public List<IdleChestConfigDto> GetIdleChestConfig()
    {
        return _chestData;
    }

    public AllRandomRewardData GetRandomRewardConfig()
    {
        return _randomReward;
    }
}
