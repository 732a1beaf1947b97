/*
 * Waits for the sequence named by _sequenceID to end. If that sequence is not running on Enable,
 * the item ends immediately; otherwise it ends on a SEQUENCE_END event whose SequenceIdentifier
 * equals _sequenceID.
 */
using UnityEngine;

public class WaitForSequenceEnd : SequenceItem {

   [SerializeField] private string _sequenceID;

   protected override void Enable() {
      if (!SingletonGameObject<SequenceManager>.Instance.IsSequenceIdRunning(_sequenceID)) {
         StopSequenceItem();
      } else {
         Events.Instance.AddListener<SequenceEvent>(SequenceEventHandler);
      }
   }

   protected override void Disable() {
      Events.Instance.RemoveListener<SequenceEvent>(SequenceEventHandler);
   }

   private void SequenceEventHandler(SequenceEvent msg) {
      if (msg.Event == SequenceEvent.EventType.SEQUENCE_END && msg.SequenceIdentifier == _sequenceID) {
         StopSequenceItem();
      }
   }
}
