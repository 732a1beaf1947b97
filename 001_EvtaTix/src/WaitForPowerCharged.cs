/*
 * Ends the sequence item at once if BoardHUD already reports the power as charged; otherwise it
 * waits for PowerFullyChargedEvent.
 */
using EvtaTix.Match.UI;

public class WaitForPowerCharged : SequenceItem {

   protected override void Enable() {
      if (BoardHUD.Instance.IsPowerCharged) {
         StopSequenceItem();
         return;
      }
      Events.Instance.AddListener<PowerFullyChargedEvent>(OnPowerFullyCharged);
   }

   protected override void Disable() {
      Events.Instance.RemoveListener<PowerFullyChargedEvent>(OnPowerFullyCharged);
   }

   private void OnPowerFullyCharged(PowerFullyChargedEvent ev) {
      StopSequenceItem();
   }

}
