using Pantheon.Common.Models;
using EvtaTix.NavigationPanel;
using EvtaTix.Constants;

/// <summary>
/// Event to notify the timed booster list has been refreshed
/// </summary>
public class TimedBoostersRefreshedEvent : GameEvent
{
}
