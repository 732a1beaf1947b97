/*
 * Per-generation archetype overrides for a species; None is a shared disabled default used when a
 * species defines no generations.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Landscaper
{
    [Serializable]
    public sealed class FoliageGeneration
    {
        public bool IsEnabled;
        public List<FoliageArchetype> OverrideArchetypes = new List<FoliageArchetype>();

        public static readonly FoliageGeneration None = new FoliageGeneration();
    }
}
