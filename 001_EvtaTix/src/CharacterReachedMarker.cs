/*
 * Event raised when the map character completes a run to a marker, carrying the marker it reached.
 */
using UnityEngine;


public class CharacterReachedMarker : GameEvent
{
    public CharacterReachedMarker(MapMarker marker)
    {
        Marker = marker;
    }

    public MapMarker Marker { get; private set; }
    
}
