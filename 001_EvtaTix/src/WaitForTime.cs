/*
 * Blocks input for a fixed pause: Enable raises SEQUENCE_ITEM_BLOCK_INPUT and blocks default UI
 * input, then a coroutine waits secondsToWait (1 by default) before ending the item. Disable
 * raises the matching unblock event and lifts the UI block.
 */
using System.Collections;
using UnityEngine;

public class WaitForTime : SequenceItem {

    [SerializeField] private float secondsToWait = 1f;

    protected override void Enable() {
        Events.Instance.Raise(new SequenceEvent() { Event = SequenceEvent.EventType.SEQUENCE_ITEM_BLOCK_INPUT });
        SingletonGameObject<UIManager>.Instance.BlockAllInput(UIManager.BlockInputType.Default);
        StartCoroutine(HandleWait(secondsToWait));
    }

    protected override void Disable() {
        Events.Instance.Raise(new SequenceEvent() { Event = SequenceEvent.EventType.SEQUENCE_ITEM_UNBLOCK_INPUT });
        SingletonGameObject<UIManager>.Instance.UnBlockAllInput(UIManager.BlockInputType.Default);
    }

    private IEnumerator HandleWait(float seconds) {
        yield return new WaitForSeconds(seconds);
        StopSequenceItem();
    }
}
