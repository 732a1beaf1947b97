/*
 * Enums describing a match board: its layout kind, its game mode, its gravity direction and how a
 * scrolling board advances.
 */
namespace EvtaTix.Match.Core
{
    public enum GameBoardType
    {
        SingleBoard     = 0000,
        ScrollingBoard  = 0001,
        MultipleBoards  = 0002,
    }

    public enum GameMode
    {
        /// <summary>
        /// None is zero, so a mode that was never set reads as None, and the playable modes run
        /// from 1 to 4.
        /// </summary>
        None                    = 0,
        Generic                 = 0001,
        Collection              = 0002,
        ClearBehindBoard        = 0003,
        FindBehindBoard         = 0004
    }

    /// <summary>
    /// Down is zero, so gravity defaults to Down.
    /// </summary>
    public enum Gravity
    {
        Down                    = 0000,
        Left                    = 0001,
        Right                   = 0002,
        Up                      = 0003
    }

    public enum ScrollingBoardType
    {
        ObjectiveTriggered      = 0000,
        CollectibleFollowing    = 0001
    }
}
