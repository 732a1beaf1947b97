/*
 * Identifies boosters by fixed numbers: INVALID is zero, match-3 boosters run from 1 to 11, and
 * the rest start at 1000.
 */
namespace EvtaTix.Match.Core
{
    public enum BoosterType
    {
        /// <summary>
        /// Zero, so a booster field left at its default value reads as INVALID.
        /// </summary>
        INVALID                         = 0,
        
        // Match 3 boosters
        SINGLE_BREAKER                  = 1,
        ROW_BREAKER                     = 2,
        COLUMN_BREAKER                  = 3,
        PLUS_BREAKER                    = 4,
        FREE_SWAP                       = 5,
        COLOR_BREAKER                   = 6,
        STAR_BREAKER                    = 7,
        X_BREAKER                       = 8,
        EXPLOSION_BREAKER               = 9,
        DOUBLE_ROW_BREAKER              = 10,
        DOUBLE_COLUMN_BREAKER           = 11,
        
        // Activated boosters
        MATCH5_RANDOM_REPLACEMENT       = 1000,
        /// <summary>
        /// Values are explicit, so an entry added later, such as MATCH4_RANDOM_REPLACEMENT at 1005,
        /// leaves the existing numbers unchanged.
        /// </summary>
        MATCH6_RANDOM_REPLACEMENT       = 1001,
        MATCH4L_RANDOM_REPLACEMENT      = 1002,
        
        // Booster that grants characters boost when given
        CHARACTER_BOOST                 = 1003,
        
        // Booster that grants extra move
        EXTRA_MOVE                      = 1004,

        // Replaces a random gem (Match4ReplacementBooster)
        MATCH4_RANDOM_REPLACEMENT       = 1005
        
    }
}
