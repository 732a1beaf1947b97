/*
 * A first-time-user popup that replaces the portrait enter and exit animations with the core-loop
 * ones and closes with the callback stored by Setup.
 */
using UnityEngine;
using System;
public class CoreGameLoopPopupController : PopupControllerFTUE
{
    private Action _closeCallback;
    protected override void TransitionIn(PopupAnimationState state = PopupAnimationState.EnterPortrait) {
        base.TransitionIn(PopupAnimationState.CoreLoopEnter);
    }

    protected override void TransitionOut(PopupAnimationState state = PopupAnimationState.ExitPortrait) {
        base.TransitionOut(PopupAnimationState.CoreLoopExit);
    }

    public void Setup(Action callback = null)
    {
        _closeCallback = callback;
    }

    protected override void ClosePopup(Action callback = null)
    {        
        if (callback != null)
        {
            // The passed callback is appended to the field itself, so on this and any later close
            // the Setup callback runs first, then this one.
            _closeCallback += callback;
        }
        base.ClosePopup(_closeCallback);
    }
}
