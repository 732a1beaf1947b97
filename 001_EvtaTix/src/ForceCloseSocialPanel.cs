/// <summary>
/// Closes the social panel if open and waits for its closed event; if it is not open, continues at
/// once.
/// </summary>
public class ForceCloseSocialPanel : SequenceItem {

    #region Privates Variables
    private bool _remove = false;
    #endregion

    #region Private Methods
    protected override void Enable() {
        // Check if the social panel is open
        if(SingletonGameObject<SocialPanelController>.Exists && SingletonGameObject<SocialPanelController>.Instance.IsOpen()) {
            // Recorded so Disable removes only a listener that was actually added.
            _remove = true;

            // Add a close event listener and then call the close
            Events.Instance.AddListener<SocialPanelClosedEvent>(OnJournalClosed);
            SingletonGameObject<SocialPanelController>.Instance.ClosePanel();
        }
        else {
            StopSequenceItem();
        }
    }

    protected override void Disable() {
        // Clean up all listeners
        if(_remove) {
            Events.Instance.RemoveListener<SocialPanelClosedEvent>(OnJournalClosed);
        }
    }

    #region Callbacks
    private void OnJournalClosed(SocialPanelClosedEvent msg) {
        StopSequenceItem();
    }
    #endregion
    #endregion
}
