/*
 * Game event with no payload; its type alone identifies the occurrence.
 */
using UnityEngine;

public class PrelevelBoosterPoppedEvent : GameEvent {
	public PrelevelBoosterPoppedEvent () {
	}
}
