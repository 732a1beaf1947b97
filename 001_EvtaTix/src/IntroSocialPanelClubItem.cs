/*
 * Shows an exit button and closes its popup once a club join is selected; it supplies no indicator
 * or dialog-box parent, and logs an error when asked for the indicator one.
 */
using EvtaTix.Utilities;
using UnityEngine;

public class IntroSocialPanelClubItem : IntroHUDItem<HUDIndicatorController> {
   protected override Transform GetIndicatorParent() {
      DebugLog.LogError("Unable to get widgetController: GuildRequirementPanelWidget");
      return null;
   }

   protected override Transform GetDialogBoxParent() {
      return null;
   }

   protected override void OnMapHUDEvent(MapHUDEvent msg) {
      if (msg.EventType == MapHUDEvent.Type.SOCIAL_PANEL_CLUB_JOIN_SELECTED) {
         ClosePopup();
      }
   }

   protected override bool UseExitButton() {
      return true;
   }
}
