/*
 * Game event with no payload; its type alone is the message.
 */
using UnityEngine;

public class StartMapInit : GameEvent
{
	public StartMapInit () {
	}
}
