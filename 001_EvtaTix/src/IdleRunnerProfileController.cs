/*
 * Shows a profile popup for one runner: a localised name and tagline from keys built on the runner
 * id, the icon stored under the plain runner id, and the shared stats control. The close button
 * only closes the popup.
 */
using UnityEngine;
using UnityEngine.UI;

public class IdleRunnerProfileController : PopupController
{
    [SerializeField] private Button _closeButton = null;
    [SerializeField] private Text _titleText = null;
    [SerializeField] private Text _quoteText = null;
    [SerializeField] private Image _runnerIcon = null;
    [SerializeField] private IdleRunnerInfoControl _infoControl = null;

    private string _runnerId = string.Empty;

    public InteractableUIElement Init(string runnerId)
    {
        _runnerId = runnerId;

        IdleRunner runner = GameManager.Instance.IdleModeManager.GetRunnerById(_runnerId);
        if (runner != null)
        {
            // Keys are the id plus "_name" and "_tagline", so id "abc" reads "abc_name" and
            // "abc_tagline".
            _titleText.text = Pantheon.LocalizationManager.GetString(runnerId + "_name");
            _quoteText.text = Pantheon.LocalizationManager.GetString(runnerId + "_tagline");

            if (ContentManager.Instance.ContainsItemId(runnerId))
            {
                ItemEntry entry = ContentManager.Instance.GetItem(runnerId);
                _runnerIcon.sprite = entry.ItemSprite;
            }

            _infoControl.Init(runner);
        }

        // Added whether or not the runner was found, and removed in OnDestroy.
        _closeButton.onClick.AddListener(HandleCloseButtonClicked);

        return base.Init();
    }

    #region Callback Functions

    private void HandleCloseButtonClicked()
    {
        ClosePopup();
    }

    #endregion

    #region Monobehaviour Functions

    public override void OnDestroy()
    {
        _closeButton.onClick.RemoveListener(HandleCloseButtonClicked);
        base.OnDestroy();
    }

    #endregion
}
