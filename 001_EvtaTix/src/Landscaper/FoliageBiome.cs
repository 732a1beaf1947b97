/*
 * Estimates how many foliage instances a biome would produce. The seed density is shared among
 * weighted species, and each species' count grows over generations.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Landscaper
{
    [Serializable]
    public sealed class SpeciesWeight
    {
        public FoliageSpecies Species;
        public float Weight = 1F;
    }

    [Serializable]
    public sealed class FoliageBiome : ScriptableObject
    {
        public List<SpeciesWeight> Species = new List<SpeciesWeight>();

        public void GetInstanceCountEstimate(int seed, float volume, int generationCount, FoliageArea foliageArea, out int estimate, out int estimateMax)
        {
            // totalWeight is really the mean weight, so a species of average weight keeps its
            // InitialSeedDensity unchanged; with no species the loop never runs and both estimates
            // stay 0.
            float totalWeight = Species
                .Select(x => x.Weight)
                .Sum() / Species.Count;

            estimate = 0;
            estimateMax = 0;

            foreach (var speciesWeight in Species)
            {
                float density = speciesWeight.Species.InitialSeedDensity * (speciesWeight.Weight / totalWeight);
                density *= foliageArea.DensityScale;

                var species = speciesWeight.Species;
                float count = Mathf.Round(volume * density);
                // Midpoint of the child range, e.g. MinChildren 1 and MaxChildren 3 give 2.
                float childrenAverage = ((species.MaxChildren - species.MinChildren) * 0.5F) + species.MinChildren; 
                // Each generation after the first multiplies by children plus the parent, e.g.
                // count 10, average 2 and 3 generations gives 10 × 3² = 90.
                int spawned = Mathf.CeilToInt(count * Mathf.Pow(childrenAverage + 1, generationCount - 1));
                estimate += spawned;

                // Upper bound uses MaxChildren instead, e.g. 10 × 4² = 160.
                int spawnedMax = Mathf.CeilToInt(count * Mathf.Pow(species.MaxChildren + 1, generationCount - 1));
                estimateMax += spawnedMax;
            }
        }
    }
}
