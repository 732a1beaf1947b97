/*
 * Reusable trail that flies a sprite along a curved path to a destination, with particles on
 * during the flight. On arrival it hides the sprite, waits, then lets the base class finish.
 */
using System;
using System.Collections;

using UnityEngine;

public class PassivePowerupTrail : BezierBaseTrail
{
    [SerializeField]
    private TrailRenderer _trailRenderer;
    [SerializeField]
    private SpriteRenderer _spriteRenderer;
    [SerializeField]
    private GameObject _particles;

    public void Init(string spriteId, Vector3 destination, float duration, Action onTweenEnds)
    {
        // Clearing first drops trail points left over from the previous flight.
        _trailRenderer.Clear();
        _spriteRenderer.sprite = ContentManager.Instance.GetSprite(spriteId);

        Init(destination, duration, onTweenEnds);

        _particles.SetActive(true);
    }

    protected override void ConstructPath()
    {
        // Example: from (0,0,0) to (5,5,0), the points are (0,0,0), (5,3.5,0), (3,0,0) and
        // (5,5,0).
        float distance = 3f;
        Vector3 pos1 = transform.position + new Vector3(distance, 0f);
        Vector3 destination = _destination + new Vector3(0f, -distance / 2);

        _path = new LTBezierPath(new Vector3[] { this.transform.position, destination, pos1, _destination });
    }

    protected override void OnReachDestination()
    {
        StartCoroutine(DelayDestroyTrail());
    }

    // Need the delay as the trail renderer needs to be cleaned up otherwise it will have a weird jump at the beginning of the next usage.
    private IEnumerator DelayDestroyTrail()
    {
        yield return null;

        _spriteRenderer.sprite = null;

        // The object stays alive for two seconds with its sprite hidden before the base arrival
        // handling runs.
        yield return new WaitForSeconds(2);

        base.OnReachDestination();
    }

    private void OnDisable()
    {
        _particles.SetActive(false);
    }
}
