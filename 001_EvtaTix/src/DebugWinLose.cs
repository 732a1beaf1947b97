/*
 * Two empty GameEvent subclasses that carry no data beyond their type.
 */
using EvtaTix.Match.Core;
using UnityEngine;

public class DebugWinEvent : GameEvent {

}

public class DebugLoseEvent : GameEvent {

}
