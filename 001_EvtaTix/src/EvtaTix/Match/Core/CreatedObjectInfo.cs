using UnityEngine;

namespace EvtaTix.Match.Core
{
    /// <summary>
    /// Pieces a matched object leaves behind: Count pieces like Info, the first in the object's
    /// own cell, shown after Delay.
    /// </summary>
    public class CreatedObjectInfo
    {
        public GameObject OriginObj { get; set; }
        public BoardPieceInfo Info { get; set; }
        public int Count { get; set; }
        public float Delay { get; set; }
    }
}
