/*
 * Popup sequence item that opens the go-to-quest-requirement popup for _questMarkerId with the
 * localized term, and ends when the popup calls StopSequenceItem.
 */
using UnityEngine;

public class QuestRequirementPopup : SequenceItemPopupUI {

   [SerializeField] private int _questMarkerId;

   private GoToQuestRequirementController _messageController;

   protected override void SetupPopupUI(GameObject popupRoot = null) {
      _messageController = SingletonGameObject<UIManager>.Instance.OpenPopup<GoToQuestRequirementController>(popupRoot);
      EnableUI(_messageController);
   }

   protected override void RemovePopupUI() {
      DisableUI(_messageController);
   }

   protected override void SetupController() {
      _messageController.Setup(_questMarkerId, LocalizedTerm, StopSequenceItem);
   }
}
