/*
 * Consent popup that shows a description looked up by localization key, starts its intro animation
 * and then runs the base popup setup. A separate handler tracks a custom analytics event.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using Cymetec;
using Pantheon;

public class GDPRPopupController : PopupController {
    [SerializeField]
    private TextMeshProUGUI _text = null;

    [SerializeField]
    Animator _animController = null;

    public void Init(string descriptionKey) {
        _text.text = LocalizationManager.GetString(descriptionKey);
        _animController.SetTrigger("Start");
        Init();
    }

    void HandleGDPRConsent() {
        CymetecPlatform.Instance.TrackCustomEvent("gdpr_consent_shown", null);
    }
}
