/*
 * Runs an optional callback once the current frame has finished rendering, using a coroutine that
 * waits on WaitForEndOfFrame.
 */
using System;
using System.Collections;
using UnityEngine;

public class TransitionManager : SingletonGameObject<TransitionManager>
{
	
	public void Transition(Action endFunc = null)
    { 
		StartCoroutine(TransitionRoutine(endFunc));
	}

	IEnumerator TransitionRoutine(Action endFunc = null)
    { 
		yield return new WaitForEndOfFrame();
		if (endFunc != null)
        { 
			endFunc();
		}
        
	}
}
