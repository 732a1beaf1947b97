/*
 * Carries one touch sample: its point, phase and touch count, and optionally a list of restricted
 * board coordinates.
 */
using System.Collections.Generic;
using UnityEngine;

namespace EvtaTix.Match.Core
{
    public class TouchEvent : GameEvent
    {
        public Vector3 TouchPoint { get; set; }

        public TouchPhase TouchState { get; set; }

        public int TouchCount { get; set; }

        public List<BoardCoordinates> RestrictedBoardCoordinates { get; set; }
    }
}
