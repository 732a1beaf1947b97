/*
 * Game event with no payload; listeners react to its type alone.
 */
using UnityEngine;

public class ShowingMapMarkerUI : GameEvent
{
    public ShowingMapMarkerUI () {
    }
}
