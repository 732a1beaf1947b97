/*
 * Event payload classes for map and buildable cinematics, passed through the shared event hub.
 * Most are bare signals with no data. The rest carry a marker or region id, a pause flag, a
 * completion callback, or mesh highlight settings.
 */
using System;
using UnityEngine;

public class PlayMapIntroCinematic : GameEvent
{
    /// <summary>
    /// Callback carried with the intro request, for the handler to invoke when it is done.
    /// </summary>
    public Action callbackWhenDone;
}

public class PlayMapExitCinematic : GameEvent
{
    public int targetRegionId;
}

public class PlayBuildableCinematic : GameEvent
{
    public int mapMarkerId;
}

public class BuildableCinematicEndedEvent : GameEvent
{
}

public class PauseAfterBuildableAnimation : GameEvent
{
    public bool enabled;
}

public class BuildableSequenceEndedEvent : GameEvent
{
}

public class SequenceAnimationEvent : GameEvent
{
}

public class LoadMapScenePostCinematic : GameEvent
{
    public int regionId;
}

public class SkippingCinematic : GameEvent
{
}

public class CinematicCompleteEvent : GameEvent
{
}

public class PreTransitionToNextMarker : GameEvent
{
    public int finishedMapMarkerId;
}

public class SuppressFadeHud : GameEvent
{

}

public class EnableMeshHighlight : GameEvent
{
    /// <summary>
    /// The highlight target is looked up by GameObject name, not held by reference.
    /// </summary>
    public string gameObjectName;
    public float duration;
    public bool enable;
    public bool hideGameObjectOnDisable;
    public bool enableCinematicTouchEvent;
}
