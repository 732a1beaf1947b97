/*
 * On entering its animator state, this optionally fires a trigger, then sets one layer's weight.
 */
using UnityEngine;

public class ChangeAnimLayerWeights : StateMachineBehaviour {
    public int layerWeight;
    /// <summary>
    /// Defaults to layer 1, the first layer above Unity's base layer 0.
    /// </summary>
    public int animationLayer = 1;
    public string animationTrigger;

    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
        if (animationTrigger != null) {
            animator.SetTrigger(animationTrigger);
        }

        animator.SetLayerWeight(animationLayer, layerWeight);
    }
}
