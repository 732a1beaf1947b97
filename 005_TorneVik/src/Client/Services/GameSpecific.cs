/*
 * Holds a process-wide switch, set through the write-only Game property, and uses it to pick
 * between two values, factories or actions.
 */
using System;

namespace TorneVik.Client.Services
{
    class GameSpecific
    {
        private static bool _isDice;
        internal static int Game
        {
            // Game values 0 and 14 select the first argument of each Choice; any other value, or
            // never setting Game, selects the second.
            set { _isDice = value == 0 || value == 14; }
        }

        internal static T Choice<T>(T diceChoice, T otherChoice)
        {
            return _isDice ? diceChoice : otherChoice;
        }
        internal static T Choice<T>(Func<T> diceChoice, Func<T> otherChoice)
        {
            // Only the chosen factory runs.
            return _isDice ? diceChoice() : otherChoice();  
        }

        internal static void Choice(Action diceChoice, Action otherChoice)
        {
            if (_isDice)
                diceChoice();
            else
                otherChoice();
        }
    }
}
