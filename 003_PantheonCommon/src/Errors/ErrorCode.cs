/*
 * Error codes for location, puzzle, idle and Temple of Champions failures. Each has an explicit
 * negative value. The values run consecutively downward from -1000 to -1023, one per member. Code
 * that stores or sends these numbers depends on each value staying fixed, so reordering members is
 * harmless but changing an assigned value is not.
 */
namespace Pantheon.Common.Errors
{
    public enum ErrorCode
    {
        MissingLocationRecord = -1000,
LocationMetaCacheAlreadyRunning = -1001,
LocationCacheAlreadyRunning = -1002,
MissingActiveLocationMetaGameConfig = -1003,
MissingLocationMetaRecord = -1004,
PuzzleProgressActive = -1005,
PuzzleProgressNotActive = -1006,
InvalidPuzzleLocation = -1007,
InvalidPreloadBoosterUsed = -1008,
InvalidBoosterUsed = -1009,
MissingExtraMoveCostGameConfig = -1010,
UpdateUserPuzzleProgressRecordMismatch = -1011,
UnknownPuzzleMode = -1012,
ToResponseMismatch = -1013,
IdleChestCacheAlreadyRunning = -1014,
IdleRunnerCacheAlreadyRunning = -1015,
RunnerNotFound = -1016,
CannotLevelRunner = -1017,
MissingActiveTempleOfChampionRunRecord = -1018,
MissingTempleOfChampionsRunWithId = -1019,
InvalidPuzzleMode = -1020,
ModeNotAccessible = -1021,
InsufficientIdleCoins = -1022,
IdleResetNotAvailable = -1023,
    }
}
