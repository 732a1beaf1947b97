/*
 * Classifies game modes by whether they are single-player and whether they are time-limited.
 * TreeClimb is both.
 */
namespace TorneVik.Common
{
    public static class GameModeExtensions
    {
        public static bool IsSinglePlayer(this GameMode value)
        {
            // Any mode not listed here, including an unrecognised value, counts as multiplayer.
            switch(value)
            {
                case GameMode.SitAndGo:
                case GameMode.Tournament:
                case GameMode.TreeClimb:
                case GameMode.BossChallenge:
                case GameMode.MasterShowdown:
                    return true;
            }
            return false;
        }
        public static bool IsTimeLimited(this GameMode value)
        {
            return value == GameMode.TreeClimb;
        }
    }
}
