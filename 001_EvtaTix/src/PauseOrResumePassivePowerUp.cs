/*
 * Pauses or resumes the board manager's passive power-up use. Pausing sets a flag on the board
 * manager and waits for a PassivePowerUpPausedEvent before finishing. Resuming calls the resume
 * method and finishes at once.
 */
using EvtaTix.Match.Core;

public class PauseOrResumePassivePowerUp : SequenceItem {

    #region Exposed Inspector Variables
    [UnityEngine.SerializeField]
    private bool _pause;
                           
    #endregion

    #region Private Methods
    protected override void Enable() {
        // if should pause, pause the board manager and add listener, otherwise
        // resume passive powerup coroutine
        if (_pause) {
            SingletonGameObject<BoardManager>.Instance.PauseNextPassivePowerupUsage = true;
            Events.Instance.AddListener<PassivePowerUpPausedEvent>(OnPowerUpPaused);    
        } else {
            SingletonGameObject<BoardManager>.Instance.ResumeLastPassivePowerUpUsage();
            StopSequenceItem();
        }
    }

    protected override void Disable() {
        // The listener was added only when pausing, so removal depends on the same flag.
        if (_pause) {
            Events.Instance.RemoveListener<PassivePowerUpPausedEvent>(OnPowerUpPaused);
        }
    }

    #region Callbacks
    private void OnPowerUpPaused(PassivePowerUpPausedEvent evt) {
        StopSequenceItem();
    }
    #endregion
    #endregion
}

/// <summary>
/// Carries no data; the item listens for this type only to learn that the pause has taken effect.
/// </summary>
public class PassivePowerUpPausedEvent : GameEvent { }
