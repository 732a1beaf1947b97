/*
 * Shows the level editor's modal dialog with one setting panel chosen by a DialogOption, and hides
 * it again. Init activates the dialog root and the chosen panel and records that panel in
 * _activeSetting. InitAdditively adds one more panel without clearing the list, and OnClosePopup
 * deactivates the root and every recorded panel. Activating a panel runs its scripts' OnEnable
 * once the panel is active in the hierarchy, and that is where the setting panels in this document
 * load their data.
 */
using System.Collections.Generic;
using UnityEngine;

namespace EvtaTix.LevelEditor {
    public class DialogManager : SingletonGameObject<DialogManager> {
        [SerializeField]
        private GameObject _dialog;
        [SerializeField]
        private GameObject _mainMenuConfirmation;
        [SerializeField]
        private GameObject _genericSetting;
        [SerializeField]
        private GameObject _collectionSetting;
        [SerializeField]
        private GameObject _clearBehindboardSetting;
        [SerializeField]
        private GameObject _findBehindboardSetting;
        [SerializeField]
        private GameObject _objectiveScrollingSetting;
        [SerializeField]
        private GameObject _collectibleFollowingSetting;
        [SerializeField]
        private GameObject _levelBoostersSetting;
        [SerializeField]
        private GameObject _prelevelBoosterSetting;
        [SerializeField]
        private GameObject _levelVariationSetting;
        [SerializeField]
        private GameObject _warningMessageGameObject;

        /// <summary>
        /// These are the panels shown since the last close or Init. OnClosePopup hides exactly
        /// these, so a panel activated without being added here is not hidden by it.
        /// </summary>
        private List<GameObject> _activeSetting = new List<GameObject>();

        public void Init (DialogOption option, List<string> message = null) {
            _dialog.SetActive(true);
            // Only panels recorded after this point are hidden by the next OnClosePopup.
            _activeSetting.Clear();

            // An option with no case here shows only the dialog root.
            switch (option) {
                case DialogOption.QuitEditor:
                    _mainMenuConfirmation.SetActive(true);
                    _activeSetting.Add(_mainMenuConfirmation);
                    break;
                case DialogOption.GenericSetting:
                    _genericSetting.SetActive(true);
                    _activeSetting.Add(_genericSetting);
                    break;
                case DialogOption.CollectionSetting:
                    _collectionSetting.SetActive(true);
                    _activeSetting.Add(_collectionSetting);
                    break;
                case DialogOption.ClearBehindboardSetting:
                    _clearBehindboardSetting.SetActive(true);
                    _activeSetting.Add(_clearBehindboardSetting);
                    break;
                case DialogOption.FindBehindboardSetting:
                    _findBehindboardSetting.SetActive(true);
                    _activeSetting.Add(_findBehindboardSetting);
                    break;
                case DialogOption.ObjectiveScrollingSetting:
                    _objectiveScrollingSetting.SetActive(true);
                    _activeSetting.Add(_objectiveScrollingSetting);
                    break;
                case DialogOption.CollectibleFollowingSetting:
                    _collectibleFollowingSetting.SetActive(true);
                    _activeSetting.Add(_collectibleFollowingSetting);
                    break;
                case DialogOption.LevelBoostersSetting:
                    _levelBoostersSetting.SetActive(true);
                    _activeSetting.Add(_levelBoostersSetting);
                    break;
                case DialogOption.BoardVariationSetting:
                    _levelVariationSetting.SetActive(true);
                    _activeSetting.Add(_levelVariationSetting);
                    break;
                case DialogOption.WarningMessage:
                    _warningMessageGameObject.SetActive(true);
                    _activeSetting.Add(_warningMessageGameObject);
                    // The panel is activated before Init is called, so its OnEnable runs before it
                    // receives the message list.
                    _warningMessageGameObject.GetComponent<WarningMessage>().Init(message);
                    break;
                case DialogOption.PrelevelBoosterSetting:
                    _prelevelBoosterSetting.SetActive(true);
                    _activeSetting.Add(_prelevelBoosterSetting);
                    // Only whether a list was passed matters: any non-null list, even an empty
                    // one, passes true.
                    _prelevelBoosterSetting.GetComponent<PrelevelBoosterSetting>().Init(message != null);
                    break;
            }
        }

        public void InitAdditively (DialogOption option) {
            // Only ObjectiveScrollingSetting can be stacked on top of the current panel; any other
            // option does nothing here.
            switch (option) {
                case DialogOption.ObjectiveScrollingSetting:
                    _objectiveScrollingSetting.SetActive(true);
                    _activeSetting.Add(_objectiveScrollingSetting);
                    break;
            }
        }

        public void OnClosePopup () {
            _dialog.SetActive(false);
            // Every recorded panel is deactivated, and then the list is cleared for the next Init.
            foreach (var setting in _activeSetting) {
                setting.SetActive(false);
            }
            _activeSetting.Clear();
        }
    }
}
