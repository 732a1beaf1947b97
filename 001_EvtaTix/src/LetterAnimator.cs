/*
 * A pooled per-letter driver: Init adds an Animator once, assigns the given controller and sets
 * Special to true; DeInit only clears the in-use flag so the owner can reuse it.
 */
using UnityEngine;
using TMPro;

public class LetterAnimator : MonoBehaviour {

    bool _inUse;
    Animator _thisAnim;

    public void Init(RuntimeAnimatorController controller)
    {
        if (_thisAnim == null)
        {
            _thisAnim = gameObject.AddComponent<Animator>();
        }
        _thisAnim.runtimeAnimatorController = controller;
        _thisAnim.SetBool("Special", true);
        _inUse = true;
    }

    public void DeInit()
    {
        _inUse = false;
    }

    public Animator TheAnimator
    {
        get { return _thisAnim; }
    }

    public bool InUse
    {
        get { return _inUse;  }
    }
}
