/*
 * Describes one grass prefab and its randomised placement options; GetRandomScale draws from
 * Unity's global random generator.
 */
using System;
using UnityEngine;
namespace Landscaper
{
    public sealed class GrassType
    {
        public GameObject Prefab;
        public bool UseRandomRotation = true;
        public float MinScale = 0.75F, MaxScale = 1.25F;
        public bool UniformScaling = true;
        public bool AlignToSurfaceNormal = true;
        public float Density = 1F;

        public Vector3 GetRandomScale()
        {
            // Uniform scaling draws one value for all three axes to keep proportions; otherwise
            // each axis gets its own draw between MinScale and MaxScale.
            if(UniformScaling)
            {
                float scale = UnityEngine.Random.Range(MinScale, MaxScale);
                return new Vector3(scale, scale, scale);
            }

            return new Vector3(
                UnityEngine.Random.Range(MinScale, MaxScale),
                UnityEngine.Random.Range(MinScale, MaxScale),
                UnityEngine.Random.Range(MinScale, MaxScale));
        }
    }
}
