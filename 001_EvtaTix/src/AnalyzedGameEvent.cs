/*
 * Base event that tags each raised event with a category value from any enum type.
 */
using System;
using UnityEngine;

public class AnalyzedGameEvent<T> : GameEvent
{
    public AnalyzedGameEvent()
    {
    }

    public Enum EventType { get; set; }
}
