/*
 * Holds the state of one foliage generation run: the target area, the random stream that drives
 * it, and the placed objects and terrains it collects.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Landscaper
{
    [Serializable]
    public sealed class FoliageGenerationData
    {
        [SerializeField, HideInInspector] private FoliageArea area;
        [SerializeField, HideInInspector] private List<GameObject> placedObjects;
        [HideInInspector, SerializeField] private List<Terrain> usedTerrains;
        [HideInInspector, SerializeField] private System.Random randomStream;

        /// <summary>
        /// Starts with empty lists; callers add to them through the properties, which return the
        /// list instances themselves.
        /// </summary>
        public FoliageGenerationData(FoliageArea area, System.Random randomStream)
        {
            this.area = area;
            this.randomStream = randomStream;

            placedObjects = new List<GameObject>();
            usedTerrains = new List<Terrain>();
        }

        public FoliageArea Area { get { return area; } }
        public System.Random RandomStream { get { return randomStream; } }
        public List<GameObject> PlacedObjects { get { return placedObjects; } }
        public List<Terrain> UsedTerrains { get { return usedTerrains; } }
    }
}
