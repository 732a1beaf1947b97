/// <summary>
/// Fades the HUD in or out. Input is blocked during a fade in, and fading out never waits.
/// </summary>
public class FadeHUD : SequenceItem {

    #region Exposed Inspector Variables
    [UnityEngine.SerializeField]
    private bool _fadeIn;
    [UnityEngine.SerializeField]
    private bool _doNotWaitForFadeIn; // this is used to fade in the hud and move on w/o waiting for HUD to finish fading
    #endregion

    #region Private Methods
    protected override void Enable() {
        // if fade in, fadein canvas w/ callback otherwise fadeout
        if(_fadeIn) {
            SingletonGameObject<UIManager>.Instance.BlockAllInput(UIManager.BlockInputType.Default);

            // The fade is started without a callback and the item finishes at once, unblocking
            // input before the fade ends.
            if (_doNotWaitForFadeIn) {
                SingletonGameObject<GameCanvas>.Instance.FadeHUDIn(null);
                OnFadeHUDInComplete();
            }
            else { 
                SingletonGameObject<GameCanvas>.Instance.FadeHUDIn(OnFadeHUDInComplete);
            }
        }
        else {
            SingletonGameObject<GameCanvas>.Instance.FadeHUDOut(null);
            StopSequenceItem();
        }
    }

    protected override void Disable() { }

    #region Callbacks
    /// <summary>
    /// Must run exactly once per fade in, or the Default input block is not released.
    /// </summary>
    private void OnFadeHUDInComplete() {
        SingletonGameObject<UIManager>.Instance.UnBlockAllInput(UIManager.BlockInputType.Default);
        StopSequenceItem();        
    }
    #endregion
    #endregion
}
