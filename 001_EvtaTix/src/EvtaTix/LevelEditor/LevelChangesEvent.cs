/*
 * A bare level editor signal with no data; its type alone identifies it.
 */
using UnityEngine;

namespace EvtaTix.LevelEditor
{
    public class LevelChangesEvent : GameEvent
    {
        public LevelChangesEvent()
        {
        }
    }
}
