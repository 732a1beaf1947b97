/*
 * On state entry, writes a random index into an animator integer parameter so transitions can
 * branch on it. On exit, it resets the parameter to -1.
 */
using UnityEngine;
using EvtaTix.Utilities;

public class TriggerRandomStateTransition: StateMachineBehaviour
{
    #region Instance variables

    public int _numOutTransitionStates;
    public string _triggerName;

    #endregion

    #region StateMachineBehavior callbacks

    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        if(_numOutTransitionStates > 0 && _triggerName != null)
        {
            // Uses the shared RandomNumberManager when one exists, and falls back to Unity's
            // generator otherwise.
            if (SingletonGameObject<RandomNumberManager>.Exists)
            {
                animator.SetInteger(_triggerName, SingletonGameObject<RandomNumberManager>.Instance.Range(0, _numOutTransitionStates, false));
            }
            else
            {
                // The int overload excludes the maximum, so 3 states give 0, 1 or 2.
                animator.SetInteger(_triggerName, UnityEngine.Random.Range(0, _numOutTransitionStates));
            }
        }
        else
        {
            // Reached when the state count is zero or negative, or when the trigger name is null.
            DebugLog.LogError("Unable to execute a random trigger.");
        }
    }

    override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        if(_triggerName != null)
        {
            // -1 lies outside the 0-based range written on entry, which marks the parameter as
            // unset.
            animator.SetInteger(_triggerName, -1);
        }
    }

    #endregion
}
