/*
 * Connection heading and Bezier mode options; the Bezier modes use powers of two up to Combine
 * (8), and the advanced set omits 4.
 */
using UnityEngine;
using FluffyUnderware.DevTools;
using FluffyUnderware.DevTools.Extensions;

namespace FluffyUnderware.Curvy
{
    public enum ConnectionHeadingEnum { Minus = -1, Sharp = 0, Plus = 1, Auto = 2 }
    public enum CurvyBezierModeEnum { None = 0, Direction = 1, Length = 2, Connections = 4, Combine = 8 }
    public enum CurvyAdvBezierModeEnum { None = 0, Direction = 1, Length = 2, Combine = 8 }

}
