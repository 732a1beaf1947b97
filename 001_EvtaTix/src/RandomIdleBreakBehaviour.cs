/*
 * Fires animator triggers at random intervals to break up an idle loop. Start fires the optional
 * InitialTrigger once, then runs a coroutine for the object's lifetime that waits a random delay
 * and fires one randomly chosen trigger from IdleBreakTriggers. If there is no Animator, neither
 * happens.
 */
using System.Collections;
using UnityEngine;
using EvtaTix.Constants;

public class RandomIdleBreakBehaviour : MonoBehaviour
{
    Animator _animator;

    public string[] IdleBreakTriggers = new string[] { "idlebreak 01" };
    public string InitialTrigger = string.Empty;
    public float minTime = 25;
    public float maxTime = 50;

	// Use this for initialization
	void Start () 
    {
        _animator = GetComponent<Animator>();
        if (_animator != null)
        {
            if (!string.IsNullOrEmpty(InitialTrigger))
            {
                _animator.SetTrigger(InitialTrigger);
            }

            StartCoroutine(IdleBreakCoroutine());
        }
	}

    IEnumerator IdleBreakCoroutine()
    {
        // The first break also waits a full random delay, so none fires as soon as the object
        // starts.
        yield return new WaitForSeconds(GetRandomDelay());

        while (true)
        {
            // The integer Range excludes its upper bound, so three triggers yield an index of 0, 1
            // or 2.
            int randomTrigger = Random.Range(0, IdleBreakTriggers.Length);
            _animator.SetTrigger(IdleBreakTriggers[randomTrigger]);

            yield return new WaitForSeconds(GetRandomDelay());
        }
    }

    private float GetRandomDelay()
    {
        // The float Range includes both ends; with the defaults each wait is between 25 and 50
        // seconds.
        return Random.Range(minTime, maxTime);
    }
}
