/*
 * Forwards its animator state's enter and exit callbacks to the event hub as AnimatorEvent
 * messages. Each message copies the animator, the state info and the layer index.
 */
using UnityEngine;

public class SlideInTextAnimBehaviour : StateMachineBehaviour {
    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
        var eventMessage = new AnimatorEvent();
        eventMessage.Event = AnimatorEvent.EventType.STATE_ENTER;
        eventMessage.SourceAnimator = animator;
        eventMessage.SourceStateInfo = stateInfo;
        eventMessage.SourceLayerIndex = layerIndex;

        // Raise invokes listeners directly, so every listener runs before the base callback.
        Events.Instance.Raise(eventMessage);
        base.OnStateEnter(animator, stateInfo, layerIndex);
    }

    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
        var eventMessage = new AnimatorEvent();
        eventMessage.Event = AnimatorEvent.EventType.STATE_EXIT;
        eventMessage.SourceAnimator = animator;
        eventMessage.SourceStateInfo = stateInfo;
        eventMessage.SourceLayerIndex = layerIndex;

        Events.Instance.Raise(eventMessage);
        base.OnStateExit(animator, stateInfo, layerIndex);
    }
}
