using System.Collections.Generic;

/// <summary>
/// How many idle hint texts the map and each board game mode have, and when they show; part of the
/// game variables. The texts are localisation keys: a prefix and a number from 1.
/// </summary>
public class IdleTexts
{
    public static readonly Dictionary<string, string> GameModeTextKeyPrefix = new Dictionary<string, string>
    {
        { "Generic", "NUJ_IdleText_Generic_" },
        { "Collection", "NUJ_IdleText_Collection_" },
        { "ClearBehindBoard", "NUJ_IdleText_ClearBehind_" },
        { "FindBehindBoard", "NUJ_IdleText_FindBehind_" },
    };

    public int ReturnMapTextCount;
    public int LoginTextsCount;
    public Dictionary<string, int> GameModeIdleTextsCount = new Dictionary<string, int>();
    public int FirstDelay;
    public int RemainingDelay;
}
