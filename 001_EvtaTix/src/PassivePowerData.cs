using System;
using EvtaTix.Match.Core;

/// <summary>
/// A passive power: when it started, what it does, for how many minutes, and its extra moves or
/// free booster.
/// </summary>
public class PassivePowerData
{
    public PassivePowerData(DateTime timeStamp, PassivePowerType type, int timeInMinutes, int extraMoves, BoosterType freeBooster)
    {
        TimeStamp = timeStamp;
        Type = type;
        TimeInMinutes = timeInMinutes;
        ExtraMoves = extraMoves;
        FreeBooster = freeBooster;
    }

    public PassivePowerData(PassivePowerData other)
        : this(other.TimeStamp, other.Type, other.TimeInMinutes, other.ExtraMoves, other.FreeBooster)
    {
    }

    public DateTime TimeStamp { get; set; }
    public PassivePowerType Type { get; set; }
    public int TimeInMinutes { get; set; }
    public int ExtraMoves { get; set; }
    public BoosterType FreeBooster { get; set; }
}
