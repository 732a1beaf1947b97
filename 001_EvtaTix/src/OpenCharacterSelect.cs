/// <summary>
/// Opens the runner select popup through the UI manager, initializes it, and finishes at once
/// without waiting for the popup to close.
/// </summary>
public class OpenCharacterSelect : SequenceItem {

    #region Private Methods
    protected override void Enable() {
        RunnerSelectMapPopupController runnerSelectPopup = SingletonGameObject<UIManager>.Instance.OpenPopup<RunnerSelectMapPopupController>(null, false);
        runnerSelectPopup.Init();

        StopSequenceItem();
    }

    protected override void Disable() { }
    #endregion
}
