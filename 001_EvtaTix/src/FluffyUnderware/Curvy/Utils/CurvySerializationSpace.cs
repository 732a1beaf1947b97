/*
 * Space for serialized data: World, Self or WorldSpline.
 */
using UnityEngine;

namespace FluffyUnderware.Curvy.Utils
{
    public enum CurvySerializationSpace { World, Self, WorldSpline }
}
