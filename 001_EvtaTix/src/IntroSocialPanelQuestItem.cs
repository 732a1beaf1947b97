/*
 * Anchors an intro indicator and its dialog box to the quest panel's list container, reached
 * through the parent of the first list item in the social panel's active widget, and closes the
 * popup once a quest item is selected. When the active widget is not a QuestPanelWidget it logs an
 * error and returns null.
 */
using EvtaTix.Utilities;
using UnityEngine;

public class IntroSocialPanelQuestItem : IntroHUDItem<HUDIndicatorController> {
   protected override Transform GetIndicatorParent() {
      QuestPanelWidget widget = SingletonGameObject<SocialPanelController>.Instance.GetActiveWidgetController() as QuestPanelWidget;
      if (widget != null) {
         Transform t = widget.GetFirstItemTransformInListView();
         return t.parent;
      }
      DebugLog.LogError("Unable to get widgetController: QuestPanelWidget");
      return null;
   }

   protected override Transform GetDialogBoxParent() {
      // The dialog box shares the indicator's anchor, so it resolves, and logs on failure, the
      // same way.
      return GetIndicatorParent();
   }

   protected override void OnMapHUDEvent(MapHUDEvent msg) {
      if (msg.EventType == MapHUDEvent.Type.SOCIAL_PANEL_QUEST_ITEM_SELECTED) {
         ClosePopup();
      }
   }

   protected override bool UseExitButton() {
      return false;
   }
}
