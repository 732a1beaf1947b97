namespace EvtaTix.Match.Core
{
    public enum BoardPieceType
    {
        /// <summary>
        /// The leading zeros are decimal, since C# has no octal literal, so 0020 is twenty.
        /// </summary>
        Gem             = 0000,
        HMatchFour      = 0001,
        VMatchFour      = 0002,
        /// <summary>
        /// MatchT, MatchL and BonusCombo are the combo pieces.
        /// </summary>
        MatchT          = 0003, /* Combo Piece */
        MatchL          = 0004, /* Combo Piece */
        MatchFive       = 0005,
        MatchSix        = 0006,
        BonusCombo      = 0007, /* Combo Piece */
        MultiLayeredBlocker
                        = 0008,
        MLayeredBehindBoardBlocker
                        = 0009,
        Collectible     = 0010,
        ColorImmovable  = 0011,
        TwoByTwoImmovable= 0012,

        ColorWheel      = 0013,

        ObjectCreator   = 0014,
        Cage            = 0015,
        MLayeredBehindBoardBaseBlocker
                        = 0016,
        
        ColorChangingBlocker
                        = 0017,
        /// <summary>
        /// The jump from 17 to 20 leaves 18 and 19 unused.
        /// </summary>
        FilmCanisterBlocker
                        = 0020,
        DualColorMovable= 0021, // This should be always movable but could be made immovable if need be.
        LighthouseBlocker=22,
        HiddenObject    =23,
        Swapper         = 24,
        BonusCreator    = 25,
        Binoculars      = 26,
        Balloon         = 27,
        Goggle          = 28,
        Virus           = 29,
        Spreader        = 30,
        
        /// <summary>
        /// Booster sits at 1000, apart from the board piece numbers.
        /// </summary>
        Booster         = 1000,

        /// <summary>
        /// No type: a tutorial step that highlights no piece type (TutorialData).
        /// </summary>
        NONE            = -1

    }
}
