/*
 * Short stop between Stable and Matchable that holds play while a sequence item has paused
 * preparation. Unless a pause event arrives before the first reason call, the state passes
 * straight to Matchable. After a pause it waits for the matching unpause event.
 */
namespace EvtaTix.Match.Core
{
    using Prime31.StateKit;

    public class Preparation : SKState<BoardManager>
    {
        private bool _waitingForPreparations;

        public override void begin()
        {
            this._waitingForPreparations = false;
            Events.Instance.AddListener<SequenceEvent>(this.SequenceEventHandler);
        }

        public override void reason()
        {
            if (!this._waitingForPreparations)
            {
                this._machine.changeState<Matchable>();
            }
        }

        public override void update(float deltaTime)
        {
        }

        public override void end()
        {
            Events.Instance.RemoveListener<SequenceEvent>(this.SequenceEventHandler);
        }

        /// <summary>
        /// Other sequence events leave the flag unchanged.
        /// </summary>
        private void SequenceEventHandler(SequenceEvent msg)
        {
            if (msg.Event == SequenceEvent.EventType.SEQUENCE_ITEM_PREPARATION_STATE_PAUSE)
            {
                this._waitingForPreparations = true;
            }
            else if (msg.Event == SequenceEvent.EventType.SEQUENCE_ITEM_PREPARATION_STATE_UNPAUSE)
            {
                this._waitingForPreparations = false;
            }
        }
    }
}
