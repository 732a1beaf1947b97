    /// <summary>
    /// Holds a player's level, the highest level claimed, current XP and XP needed for the next
    /// level; both levels start at 1, the copy constructor copies all four fields, and
    /// HasUnclaimedLevels is true when Level exceeds ClaimedLevel.
    /// </summary>
    public class PlayerLevelData
    {
        public int Level = 1;
        public int ClaimedLevel = 1;
        public long XP;
        public long XPRequiredToReachNextLevel;

        public PlayerLevelData()
        {

        }

        public PlayerLevelData(PlayerLevelData other)
        {
            Level = other.Level;
            ClaimedLevel = other.ClaimedLevel;
            XP = other.XP;
            XPRequiredToReachNextLevel = other.XPRequiredToReachNextLevel;
        }

        public bool HasUnclaimedLevels
        {
            get
            {
                return Level > ClaimedLevel;
            }
        }
    }
