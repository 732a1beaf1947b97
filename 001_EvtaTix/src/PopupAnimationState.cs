/// <summary>
/// Popup animator states; the names are the animator's trigger and state names.
/// </summary>
public enum PopupAnimationState
{
    Init,
    EnterPortrait,
    ExitPortrait,
    EnterPortraitAttachedWidget,
    ExitPortraitAttachedWidget,
    EnterBuildable,
    ExitBuildable,
    CoreLoopEnter,
    CoreLoopExit,
    OutofMoveEnter,
    OutofMoveExit,
    PolaroidEnter,
    PolaroidExit,
    PauseMenuSlideEnter,
    PauseMenuSlideExit
}
