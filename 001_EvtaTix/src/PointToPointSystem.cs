using System.Collections.Generic;
using EvtaTix.Match.Core;
using UnityEngine;

/// <summary>
/// Lays a colour breaker's arcs out: each bolt spans one piece to the next, in the order given.
/// </summary>
public class PointToPointSystem
{
    private static readonly PointToPointSystem _instance = new PointToPointSystem();

    public static PointToPointSystem Instance
    {
        get { return _instance; }
    }

    public void PerformArcEffect(BoardPieceColor color, List<Bolt> bolts, Vector2 origin, List<BoardBaseObject> destinations, bool isGolden)
    {
        for (int i = 0; i < bolts.Count && i + 1 < destinations.Count; i++)
        {
            if (bolts[i] != null)
            {
                bolts[i].Arc(destinations[i].CachedTransform.position, destinations[i + 1].CachedTransform.position);
            }
        }
    }
}
