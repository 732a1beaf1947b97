/*
 * Ends the sequence item on the first SequenceEvent whose type equals the serialized
 * _sequenceEventType, whichever sequence raised it.
 */
using UnityEngine;

public class WaitForSequenceEvent : SequenceItem {

   [SerializeField] private SequenceEvent.EventType _sequenceEventType;

   protected override void Enable() {
      Events.Instance.AddListener<SequenceEvent>(SequenceEventHandler);
   }

   protected override void Disable() {
      Events.Instance.RemoveListener<SequenceEvent>(SequenceEventHandler);
   }

   private void SequenceEventHandler(SequenceEvent msg) {
      if (msg.Event == _sequenceEventType) {
         StopSequenceItem();
      }
   }
}
