using Pantheon.Common;
using EvtaTix.Common;
using EvtaTix.Constants;
using EvtaTix.Match.Core;

/// <summary>
/// Score event wraps the type and the elements (tiles) involved
/// </summary>
public class ScoreEvent : GameEvent
{
   /// <summary>
   /// Actual score for the match
   /// </summary>
   public MatchInfo MatchInfo { set; get; }

   /// <summary>
   /// Combo type for specified match
   /// </summary>
   public ComboMatchType ComboMatchType { set; get; }
}

/// <summary>
/// Event to notify a score update
/// </summary>
public class ScoreUpdateEvent : GameEvent
{
   /// <summary>
   /// Score value before the match
   /// </summary>
   public int PrevScore = -1;

   /// <summary>
   /// Score value after the match
   /// </summary>
   public int Score = -1;
}
