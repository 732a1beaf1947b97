/*
 * Dismisses an energy bolt effect. It stops the particle systems and hides the canvas group at
 * once. It then waits until no live particles remain before destroying the object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MapEnergyBolt : MonoBehaviour
{
    [SerializeField]
    private CanvasGroup _canvasGroup;
    [SerializeField]
    private ParticleSystem[] _particleSystems;

    public void DestroyBolt()
    {
        int numParticles = 0;
        foreach(var ps in _particleSystems)
        {
            ps.Stop();
            numParticles += ps.particleCount;
        }
        _canvasGroup.alpha = 0.0f;

        StartCoroutine(CleanupParticles(numParticles));
    }

    private IEnumerator CleanupParticles(int numParticles)
    {
        // Particle counts are polled once per frame. If none were alive when DestroyBolt ran, the
        // object is destroyed on the coroutine's first step.
        while(numParticles > 0)
        {
            numParticles = 0;
            
            foreach(var ps in _particleSystems)
            {
                numParticles += ps.particleCount;
            }

            yield return null;
        }

        Destroy(gameObject);

        yield return null;
    }
}
