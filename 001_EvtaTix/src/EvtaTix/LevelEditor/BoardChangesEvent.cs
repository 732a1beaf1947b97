/*
 * Level editor events: bare board-change and scene-unload signals, plus a custom spawn setting for
 * one board cell given by row and column.
 */
using UnityEngine;

namespace EvtaTix.LevelEditor
{
    public class BoardChangesEvent : GameEvent
    {
        public BoardChangesEvent()
        {
        }
    }

    public class BoardSceneUnloadedEvent : GameEvent
    {
        public BoardSceneUnloadedEvent()
        {
        }
    }

    public class CustomSpawnSettingEvent : GameEvent
    {
        public CustomSpawnSettingEvent()
        {
        }

        public int Row;
        public int Column;
        public bool IsSet { get; set; }
        public bool Viewing { get; set; }
    }
}
