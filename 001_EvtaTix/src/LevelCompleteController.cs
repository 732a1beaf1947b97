/*
 * Plays a level-complete animation: it activates the animator's object, checks each frame until
 * layer 0 reaches the finish state, invokes the callback, and deactivates the object 0.2 seconds
 * later.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public sealed class LevelCompleteController : MonoBehaviour
{
    [SerializeField] private Animator _animator;
    [SerializeField] private BoosterScrims _scrim;

    private const string END_STATE = "Level_Complete_Finish";
    private const float DEACTIVATE_WAIT = 0.2f;

    public void Play(Action onComplete)
    {
        _scrim.Show();
        _animator.gameObject.SetActive(true);
        StartCoroutine(PlayCoroutine(onComplete));
    }

    private IEnumerator PlayCoroutine(Action onComplete)
    {
        _scrim.Hide();
        // Waits indefinitely if layer 0 never reaches END_STATE, and onComplete is called
        // unguarded, so it must be non-null.
        while(!_animator.GetCurrentAnimatorStateInfo(0).IsName(END_STATE))
        {
            yield return null;
        }
        onComplete();
        StartCoroutine(DeactivateAfterTime());
    }

    private IEnumerator DeactivateAfterTime()
    {
        yield return new WaitForSeconds(DEACTIVATE_WAIT);
        _animator.gameObject.SetActive(false);
    }
}
