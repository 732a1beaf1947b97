/*
 * Waits for a BoosterEvent of type DeductedPreMatch for the serialized _boosterType, then ends the
 * sequence item.
 */
using EvtaTix.Match.Core;
using UnityEngine;

public class WaitForBoosterEvent : SequenceItem {

   [SerializeField] private BoosterType _boosterType;

   protected override void Enable() {
      Events.Instance.AddListener<BoosterEvent>(OnBoosterEvent);
   }

   protected override void Disable() {
      Events.Instance.RemoveListener<BoosterEvent>(OnBoosterEvent);
   }

   private void OnBoosterEvent(BoosterEvent msg) {
      // Both the event type and the booster must match; a deduction for another booster is
      // ignored.
      if (msg.Event == BoosterEvent.EventType.DeductedPreMatch && msg.BoosterEventType == _boosterType) {
         StopSequenceItem();
      }
   }
}
