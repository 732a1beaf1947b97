/*
 * Ends the sequence item on the first SocialPanelClosedEvent received between Enable and Disable.
 */
using UnityEngine;

public class WaitForSocialPanelClose : SequenceItem {

   protected override void Enable() {
      Events.Instance.AddListener<SocialPanelClosedEvent>(OnJournalClosed);
   }

   protected override void Disable() {
      Events.Instance.RemoveListener<SocialPanelClosedEvent>(OnJournalClosed);
   }

   private void OnJournalClosed(SocialPanelClosedEvent msg) {
      StopSequenceItem();
   }

}
