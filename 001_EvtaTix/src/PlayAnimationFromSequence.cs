/*
 * Fires the named Animator trigger when a TriggerSequenceAnimation event names this object, and
 * SendAnimationEvent raises SequenceAnimationEvent back to the sequence system.
 */
using EvtaTix;
using EvtaTix.Match.Core;
using UnityEngine;

public class PlayAnimationFromSequence : MonoBehaviour
{
    [SerializeField]
    private Animator _animator;
    
    private void Awake()
    {
        Events.Instance.AddListener<TriggerSequenceAnimation>(OnTriggerEvent);
    }

    private void OnDestroy()
    {
        Events.Instance.RemoveListener<TriggerSequenceAnimation>(OnTriggerEvent);
    }

    private void OnTriggerEvent(TriggerSequenceAnimation ev)
    {
        // Matching is by object name, so every listening object with that name reacts.
        if (_animator != null && ev.gameObjectName == gameObject.name)
        {
            _animator.SetTrigger(ev.animationTrigger);
        }
    }

    public void SendAnimationEvent()
    {
        Events.Instance.Raise(new SequenceAnimationEvent());
    }
}
