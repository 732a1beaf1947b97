namespace EvtaTix.Enumerations
{
    public enum AudioIdentifier
    {
        /// <summary>
        /// Value 0 is reserved as invalid, so a default AudioIdentifier never names a real sound.
        /// </summary>
        INVALID_AUDIO_ID = 0,
        
        // Map music
        MAP_MUSIC_01 = 1,
        
        // Board scene music
        
        //  40 ... 49   :   New set of dedicated board scene background musics
        BOARD_SCENE_GENERIC_MUSIC       = 40,
        BOARD_SCENE_COLLECTION_MUSIC    = 41,
        BOARD_SCENE_FINDBEHIND_MUSIC    = 42,
        BOARD_SCENE_CLEARBEHIND_MUSIC   = 43,
        BOARD_SCENE_HARD_MUSIC          = 44,
        
        // Old set of board scene music. Kept for backward compatibility
        BOARD_SCENE_MUSIC_01 = 50,
        BOARD_SCENE_MUSIC_02 = 51,
        BOARD_SCENE_MUSIC_03 = 52,
        BOARD_SCENE_MUSIC_04 = 53,

        OUT_OF_MOVES_M_PIECE = 55,
        
        // UI
        TAP_BUTTON = 100,
        POPUP_OPEN = 101,
        POPUP_CLOSE = 102,
        COUNTDOWN_TICK = 103,
        SIDEPANEL_OPEN = 104,
        SIDEPANEL_CLOSE = 105,

        // BOARD
        NO_MATCH = 200,
        BONUS_PIECE_BREAK = 202,
        MATCH3 = 203,
        UNCOVER_TICKET = 204,
        /// <summary>
        /// Series 01 to 03 form the legacy trio that the comment describes.
        /// </summary>
        MATCH_SERIES_01 = 207, // There are two ways to do high match series. Playing any 1 of the 3 (Legacy) or do clear and playing any 1 of the 4 variations.
        MATCH_SERIES_02 = 208, // There are two ways to do high match series. Playing any 1 of the 3 (Legacy) or do clear and playing any 1 of the 4 variations. 
        MATCH_SERIES_03 = 209, // There are two ways to do high match series. Playing any 1 of the 3 (Legacy) or do clear and playing any 1 of the 4 variations.       
        ROCK_BREAK = 210,
        MATCH_L = 211,
        ROCKET_LAUNCH = 212,
        COLOR_WHEEL_GLOW = 214,
        COLOR_WHEEL_EXPLOSION = 215,
        SHUFFLING= 216,
        COLLECT_SOUVENIER = 221,
        MATCH_4_HORIZONTAL = 223,
        MATCH_4_VERTICAL = 224,
        MATCH_T = 225,
        SAND_BREAKING = 227,
        BONUS_PIECE_CREATED_MATCH_4 = 229,
        BONUS_PIECE_CREATED_MATCH_5 = 230,
        BONUS_PIECE_CREATED_MATCH_6 = 231,
        BONUS_PIECE_CREATED_MATCH_L = 232,
        BONUS_PIECE_CREATED_MATCH_T = 233,
        MATCH_5_AND_5               = 234, // There are two ways to do high match series. Playing any 1 of the 3 (Legacy) or do clear and playing any 1 of the 4 variations.
        LANTERN_ON                  = 235,
        LANTERN_BREAK               = 236,
        MATCH_5_AND_6               = 237,
        MATCH_6_AND_6               = 238,
        MATCH_5_GLOW                = 239,
        MATCH_5_LINES               = 240,
        MATCH_5_BREAK               = 241,
        MATCH_6_AND_6_ROUND2        = 242,

        // Blockers/Missions
        BLOCKER_CAGE_BREAK = 280,
        BLOCKER_OBJECT_CREATOR_BREAK = 281,
        BLOCKER_MAP_BREAK = 282,
        BLOCKER_COLOR_CHANGE = 283,
        BLOCKER_OBJECT_CREATOR_REMOVE = 284,
        BLOCKER_COLOR_MATCHED = 285,
        BLOCKER_MULTILAYER_BREAK = 286,
        BLOCKER_POTTERY_BREAK = 287,
        BLOCKER_TWO_BY_TWO_BREAK = 288,
        BLOCKER_TWO_BY_TWO_COMPLETED = 289,
        BLOCKER_COLOR_IMMOVABLE_BREAK = 290,

        // Boosters
        GOAL_ACHIEVED = 303,
        PORTAL_MOVE = 304,
        WIN_GAME_1 = 306,
        WIN_GAME_2 = 307,
        WIN_GAME_3 = 308,
        /// <summary>
        /// This is played once for each move decremented while the board settles at the end of a
        /// level.
        /// </summary>
        MOVES_COUNT_REMAING = 309,      // This is triggered when we decrement the moves while board settling at the end of level   
        MOVE_CONVEYOR_BELT = 310,
        WIN_CELEBRATION = 311,          // This audio need to be triggered on completion of the WHEE VO, specifically after the audio chest loop ends
        POWER_FILLED = 312,

        // Map
        MAP_OPEN_CHEST = 320,
        MAP_BUY_GEMS = 321,
        MAP_CHEST_REWARD = 322,
        MAP_COLLECT_COINS = 323,
        MAP_NUMBER_INCREMENT = 324,
                                        
        // VO
        VO_START_ID = 500,              // VOs should start at 500 and end at 699. No audios should be added in between this range
        /// <summary>
        /// Tiers are spaced by 20: T1 covers 500 to 510, T2 covers 520 to 530 and T3 covers 540 to
        /// 550.
        /// </summary>
        VO_T1A_BRILLIANT = 500,
        VO_T1B_EXQUISITE = 501,
        VO_T1C_FLAWLESS = 502,
        VO_T1D_GOLDEN = 503,
        VO_T1E_GORGEOUS = 504,
        VO_T1F_MAGNIFICENT = 505,
        VO_T1G_PRECIOUS = 506,
        VO_T1H_PREMIER = 507,
        VO_T1I_PRICELESS = 508,
        VO_T1J_SPARKLING = 509,
        VO_T1K_SPLENDID = 510,
        VO_T2A_BRILLIANT = 520,
        VO_T2B_EXQUISITE = 521,
        VO_T2C_FLAWLESS = 522,
        VO_T2D_GOLDEN = 523,
        VO_T2E_GORGEOUS = 524,
        VO_T2F_MAGNIFICENT = 525,
        VO_T2G_PRECIOUS = 526,
        VO_T2H_PREMIER = 527,
        VO_T2I_PRICELESS = 528,
        VO_T2J_SPARKLING = 529,
        VO_T2K_SPLENDID = 530,
        VO_T3A_BRILLIANT = 540,
        VO_T3B_EXQUISITE = 541,
        VO_T3C_FLAWLESS = 542,
        VO_T3D_GOLDEN = 543,
        VO_T3E_GORGEOUS = 544,
        VO_T3F_MAGNIFICENT = 545,
        VO_T3G_PRECIOUS = 546,
        VO_T3H_PREMIER = 547,
        VO_T3I_PRICELESS = 548,
        VO_T3J_SPARKLING = 549,
        VO_T3K_SPLENDID = 550,
        /// <summary>
        /// This is the inclusive upper bound of the VO range; any non-VO id must stay outside 500
        /// to 699.
        /// </summary>
        VO_END_ID = 699,                // VOs should start at 500 and end at 699. No audios should be added in between this range

        // Loot
        REWARD_CHEST_SLIDE_IN =  700, 
        REWARD_CARD_PRESENTATION = 701,
        REWARD_CARD_FLIP = 702,

        // Power ups in match3 mode
        POWER_ROW_BREAKER           = 710,
        POWER_COLUMN_BREAKER        = 711,
        POWER_PLUS_BREAKER          = 712,
        POWER_X_BREAKER             = 713,
        POWER_FREE_SWAP             = 714,
        POWER_STAR_BREAKER          = 715,
        POWER_COLOR_BREAKER_INTRO   = 716,
        POWER_COLOR_BREAKER_PULSE   = 717,
        POWER_SINGLE_BREAKER        = 718,
        POWER_EXPLOSION_BREAKER     = 719,
        POWER_ACTIVATED_BURST       = 720,
        POWER_ACTIVATED_LOOP        = 721,
        BOOSTER_ACTIVATED_LOOP      = 722,
        OUT_OF_MOVES_COUNTER        = 723,
        DAILY_SPIN_TICK             = 724,
        ENERGYBOLT_TWEEN            = 725,
        SCARAB_ACTIVATED            = 726,
        XP_STAR_EARN                = 727
    }

    /// <summary>
    /// This is a uint bit set; combine members with | and test them with &amp;.
    /// </summary>
    public enum BoardVariations : uint
    {
        /// <summary>
        /// Each variation owns one bit: bit 0 is 1 and bit 1 is 2.
        /// </summary>
        SPECIFIC_GRAVITY = ( 1U << 0 ),
        HARD_LEVEL       = ( 1U << 1 )
    }
}
