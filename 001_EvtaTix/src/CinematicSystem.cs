/*
 * Holds the active cinematic data and starts it on Init with an optional completion callback,
 * which runs when SequenceCompleted is called. ChangeCinematicData swaps the data used by the next
 * Init.
 */
using System;
using FluffyUnderware.Curvy;
using Sequence;
using UnityEngine;

public class CinematicSystem : SingletonGameObject<CinematicSystem>
{
    public CinematicData DataModule;
    private Animator _cinCamAnimator;
    private Action _endFunc = null;
        
    public void Init(Action endFunc = null)
    {
        // The callback is replaced on every Init, even when no data module is set.
        _endFunc = endFunc;
        
        if (DataModule != null)
        {
            DataModule.Init();
            DataModule.StartSequence();
        }
        else
        {
            Debug.LogWarning("No cinematic data found!");
        }
    }

    /// <summary>
    /// The callback is cleared before it runs, so it fires at most once per Init.
    /// </summary>
    public void SequenceCompleted()
    {
        if (_endFunc != null)
        {
            Action endFunc = _endFunc;
            _endFunc = null;
            endFunc();
        }
    }

    public void ChangeCinematicData(CinematicData data)
    {
        // Does not start the new data; it takes effect at the next Init.
        DataModule = data;
    }
}
