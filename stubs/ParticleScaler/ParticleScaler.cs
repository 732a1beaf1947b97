// Stand-in for the ParticleScaler utility (global namespace), which resizes particle effects made at full
// size. The particle systems of this build draw nothing and model no particle sizes, so there is nothing
// to resize: the calls are accepted and leave the systems as they are.
using UnityEngine;

public static class ParticleScaler
{
    public static void Scale(ParticleSystem particles, float scale, bool includeChildren, ParticleSystem[] currentSystems)
    {
    }

    public static void ScaleByTransform(ParticleSystem particles, float scale, bool includeChildren)
    {
    }
}
