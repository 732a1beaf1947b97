/*
 * Serializable settings for one placeable prefab: its placement method, its scale range and how
 * much its colour may vary.
 */
using System;
using UnityEngine;
namespace Landscaper
{
    [Serializable]
    public sealed class FoliageArchetype
    {
        public GameObject Prefab;
        public FoliagePlacementMethod PlacementMethod;
        public float MaximumScale = 1F;
        public float MinimumScale = 0.8F;
        public float ColourVariation = 0.4F;
    }
}
