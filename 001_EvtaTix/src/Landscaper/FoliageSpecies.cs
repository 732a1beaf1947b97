/*
 * Defines a foliage species asset: altitude, slope and shade limits, seeding and spreading
 * parameters, prefab archetypes and optional per-generation overrides. Archetype selection goes
 * through GetGeneration, so an enabled generation's overrides replace the species' own archetypes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
namespace Landscaper
{
    [Serializable]
    public sealed class FoliageSpecies : ScriptableObject
    {
        [HideInInspector]
        public float CollisionRangeSq;
        [HideInInspector]
        public float ShadeRangeSq;

        public bool CanGrowInShade;
        public float MinSlopeAngle;

        public List<FoliageArchetype> Archetypes = new List<FoliageArchetype>();
        public bool ConformToMeshSurface = true;
        public float InitialSeedDensity = 0.0003F;
        public float MaxSeedTravelDistance = 10.0F;
        public int MinChildren = 1;
        public int MaxChildren = 3;
        public float CollisionRange = 1.0F;
        public float ShadeRange = 5.0F;
        public float MinScaleMultiplier = 0.7F;
        public float MaxScaleMultiplier = 1.0F;
        public float MaxSlopeAngle = 30.0F;
        public float MinAltitude = -1000F;
        public float MaxAltitude = 1000F;
        public List<FoliageGeneration> Generations = new List<FoliageGeneration>();
        public List<Texture2D> PlacementTextureMask = new List<Texture2D>();

        public FoliageGeneration GetGeneration(int generation)
        {
            // With no generations defined, the shared disabled None is returned, so callers fall
            // back to Archetypes.
            if(Generations.Count == 0)
                return FoliageGeneration.None;

            // Out-of-range generations reuse the nearest entry, e.g. generation 5 with three
            // entries returns Generations[2] and negatives return Generations[0].
            generation = Mathf.Clamp(generation, 0, Generations.Count - 1);
            return Generations[generation];
        }

        public FoliageArchetype GetRandomArchetype(System.Random randomStream, int generation)
        {
            var gen = GetGeneration(generation);

            // Overrides apply only when the generation is enabled and lists at least one
            // archetype; Next's upper bound is exclusive, so every index is valid.
            if(gen.IsEnabled && gen.OverrideArchetypes.Count > 0)
                return gen.OverrideArchetypes[randomStream.Next(0, gen.OverrideArchetypes.Count)];

            // Requires at least one archetype, since Next(0, 0) returns 0 and indexing an empty
            // list throws.
            return Archetypes[randomStream.Next(0, Archetypes.Count)];
        }
    }
}
