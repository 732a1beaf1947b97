using EvtaTix.Enumerations;

namespace EvtaTix.Match.Core
{
    /// <summary>
    /// Holds the level being played or edited: AllLevelInfos is the whole level file,
    /// CurrentLevelInfo the variation in use. The game's levels come from LevelDataManager.
    /// </summary>
    public class LevelManager : SingletonGameObject<LevelManager>
    {
        public LevelProfile AllLevelInfos { get; set; }

        public SingleLevelProfile CurrentLevelInfo { get; set; }

        /// <summary>
        /// Makes the level current and returns its variation for the difficulty, a copy the
        /// session may change; null when the level or the variation is unknown.
        /// </summary>
        public SingleLevelProfile GetLevelProfile(int levelId, int difficulty)
        {
            LevelProfile level = GetLevel(levelId);
            if (level == null || level.GetLevelByDifficulty(difficulty) == null)
            {
                return null;
            }

            AllLevelInfos = level;
            CurrentLevelInfo = new SingleLevelProfile(level.GetLevelByDifficulty(difficulty));
            return CurrentLevelInfo;
        }

        public bool IsHardLevel(int levelId)
        {
            LevelProfile level = GetLevel(levelId);
            return level != null && (level.BoardVariationBitmask & (uint)BoardVariations.HARD_LEVEL) != 0;
        }

        public SingleLevelProfile SwitchDifficultyTo(int difficulty)
        {
            CurrentLevelInfo = AllLevelInfos.GetLevelByDifficulty(difficulty);
            return CurrentLevelInfo;
        }

        public void ParseLevelFromInput(string levelString)
        {
            AllLevelInfos = LevelDataParser.ParseLevelString(levelString);
        }

        public string ParseLevelToOutput()
        {
            return LevelDataParser.GetLevelString(AllLevelInfos);
        }

        /// <summary>
        /// The level held already when it is the one asked for (a level read from a file), else the
        /// game's level data.
        /// </summary>
        private LevelProfile GetLevel(int levelId)
        {
            if (AllLevelInfos != null && AllLevelInfos.AllLevelVariations.Count > 0 && AllLevelInfos.AllLevelVariations[0].LevelID == levelId)
            {
                return AllLevelInfos;
            }

            if (!SingletonGameObject<GameManager>.Exists || SingletonGameObject<GameManager>.Instance.LevelDataManager == null)
            {
                return null;
            }

            LevelData data = SingletonGameObject<GameManager>.Instance.LevelDataManager.GetDataById(levelId);
            return data == null ? null : data.LevelProfile;
        }
    }
}
