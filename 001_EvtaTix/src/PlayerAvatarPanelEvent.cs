/*
 * Event that tells the avatar panel which actions to take as combinable flags, plus move targets
 * and transition choice.
 */
using UnityEngine;

public class PlayerAvatarPanelEvent : GameEvent
{
	[System.Flags]
	public enum EventType
	{
		None = 0,
		Show = 1,
		Hide = 2,
		MoveDown = 4,
		MoveUp = 8
	}

	public EventType Type { get; set; }
	public bool DoTransition { get; set; }
	public Vector3 TargetPosition { get; set; }
	public Vector2 TargetSize { get; set; } 
}
