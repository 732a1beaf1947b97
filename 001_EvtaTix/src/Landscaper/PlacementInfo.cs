/*
 * Records where a foliage instance of a given species and generation should go, with its world
 * position and surface normal.
 */
using System;
using UnityEngine;

namespace Landscaper
{   
    public struct PlacementInfo
    {
        public FoliageSpecies Species;
        public int Generation;
        public Vector3 Position, Normal;

        public PlacementInfo(FoliageSpecies species, int generation, Vector3 position, Vector3 normal, System.Random randomStream)
        {
            Species = species;
            Generation = generation;

            Position = position;
            Normal = normal;
        }
    }
}
