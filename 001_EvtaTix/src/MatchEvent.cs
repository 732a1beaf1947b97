/*
 * A match scoring event carrying a multiplier, backed by a static table of base scores per match
 * kind.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// Event class that records info about combo match types and destruction.
/// Also stores the base score for each type.
/// </summary>
public class MatchEvent : AnalyzedGameEvent<MatchEvent>
{
    #region Public Classes and Enumerations

    public enum Type
    {
        Destroy,
        Match3,
        LayerRemoval,
        RegularBlocker,
        Match4,
        MatchL,
        MatchT,
        Match5,
        Match6,
        Collect,
        SpecialBonus
    }

    #endregion

    #region Static initializers

    /// <summary>
    /// The static constructor runs once before first use, so Scores is filled before any lookup.
    /// </summary>
    static MatchEvent()
    {
        // Keys are boxed as Enum, so a value from another enum with the same number will not
        // match.
        var tempDict = new Dictionary<Enum, int>();
        // All eleven Type values get an entry, so looking up any Type in Scores finds a score.
        tempDict.Add(Type.Destroy, 25);
        tempDict.Add(Type.Match3, 75);
        tempDict.Add(Type.Match4, 200);
        tempDict.Add(Type.MatchL, 350);
        tempDict.Add(Type.MatchT, 350);
        tempDict.Add(Type.Match5, 500);
        tempDict.Add(Type.Match6, 1000);
        tempDict.Add(Type.LayerRemoval, 100);
        tempDict.Add(Type.RegularBlocker, 100);
        tempDict.Add(Type.Collect, 750);
        tempDict.Add(Type.SpecialBonus, 500);
        Scores = tempDict;
    }
    #endregion

    #region Instance Variables and Properties

    public static Dictionary<Enum, int> Scores;

    public int Multipler { get; set; }

    #endregion
}
