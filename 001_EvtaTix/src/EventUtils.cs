/*
 * Event classes for Facebook login state, the buildable reward steps keyed by map marker ID, named
 * animation triggers and skip-button state, each carrying only public fields.
 */
using System;
using EvtaTix.Match.Core;

/// <summary>
/// Event to notify Facebook Auth status.
/// </summary>
public class FacebookAuthEvent : GameEvent
{
   public bool IsLoggedIn;
}

public class BuildableSequenceCancelEvent : GameEvent
{
}

public class BuildablePostRewardStep : GameEvent
{
   public int mapMarkerId;
}

public class PauseBuildablePostReward : GameEvent
{
   public int mapMarkerId;
   public bool paused;
}

public class BuildableRewardClaimed : GameEvent
{
}

public class TriggerSequenceAnimation : GameEvent
{
   public string gameObjectName;
   public String animationTrigger;
}

public class EnableSkipButtonEvent : GameEvent
{
   public bool enabled;
}
