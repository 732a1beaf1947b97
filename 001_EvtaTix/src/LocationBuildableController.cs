/*
 * Runs a completion sequence for a location's buildable. Input is blocked, every listed animator
 * gets the completed-build trigger after a delay, and after a second delay the sequence unblocks
 * input and raises events announcing its end. A small state machine drives the progress, and
 * callbacks re-enter its step method.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using EvtaTix.Constants;
using EvtaTix.BingoGame;

public class LocationBuildableController : MonoBehaviour
{
    public Action onBuildableCompleted;

    public Animator[] _buildableAnimators;

    public GameObject[] CompleteEffects;

    public bool PlayCompleteCinematic;

    public float DelayBeforeCompleteAnimation;
    public float DelayAfterCompleteAnimation;

    /// <summary>
    /// Holds the step to run on the next call of BuildBuildableSequence. None means idle.
    /// </summary>
    private BuildableTransitionState _buildableTransitionState;

    private enum BuildableTransitionState
    {
        None,
        Complete,
        Cinematic,
        End
    }


    public void StartBuildableTransition()
    {
        UIManager.Instance.BlockAllInput( UIManager.BlockInputType.Default );

        _buildableTransitionState = BuildableTransitionState.Complete;
        BuildBuildableSequence();
    }

    private void BuildBuildableSequence()
    {
        // Each case advances the state before running its step, because the step calls back into
        // this method, either at once or from a coroutine, and must then find the next state. None
        // does nothing.
        switch( _buildableTransitionState )
        {
            case BuildableTransitionState.Complete:
                _buildableTransitionState = BuildableTransitionState.Cinematic;
                CompleteStep();
                break;
            case BuildableTransitionState.Cinematic:
                _buildableTransitionState = BuildableTransitionState.End;
                CinematicStep();
                break;
            case BuildableTransitionState.End:
                // With delays of 0.5 and 1.0, this point is reached about 1.5 seconds after
                // StartBuildableTransition, since the cinematic step continues at once in both
                // branches.
                Events.Instance.Raise( new SequenceEvent() { Event = SequenceEvent.EventType.SEQUENCE_ITEM_UNBLOCK_INPUT } );
                UIManager.Instance.UnBlockAllInput( UIManager.BlockInputType.Default );
                Events.Instance.Raise( new BuildableSequenceEndedEvent() );
                _buildableTransitionState = BuildableTransitionState.None;
                break;
        }
    }

    private void CompleteStep()
    {
        StartCoroutine( DelaySetTriggerAnims( DelayBeforeCompleteAnimation, DelayAfterCompleteAnimation,
            Constants.CompletedBuildTrigger, _buildableAnimators, BuildBuildableSequence ) );
    }

    private void CinematicStep()
    {
        if( PlayCompleteCinematic )
        {
            BuildBuildableSequence();
        }
        else
        {
            BuildBuildableSequence();
        }
    }

    private void OnBuildableCinematicEndedEvent( BuildableCinematicEndedEvent msg )
    {
        // The handler removes itself first, so one event advances the sequence only once.
        Events.Instance.RemoveListener<BuildableCinematicEndedEvent>( OnBuildableCinematicEndedEvent );
        BuildBuildableSequence();
    }

    private IEnumerator DelaySetTriggerAnims( float startDelay, float endDelay, string trigger, Animator[] controllers, Action callback = null )
    {
        // WaitForSeconds uses scaled time, so a time scale of zero stalls the sequence here.
        yield return new WaitForSeconds( startDelay );
        foreach( var animator in controllers )
        {
            animator.SetTrigger( trigger );
        }
        yield return new WaitForSeconds( endDelay );
        if( callback != null )
        {
            callback();
        }

    }
}
