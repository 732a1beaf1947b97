/// <summary>
/// Carries which danger transition the game mode should animate.
/// </summary>
public class GameModeAnimationEvent : GameEvent
{
	public enum AnimType
	{
		EnterDanger,
		ExitDanger
	}

	public AnimType AnimationType;

	public GameModeAnimationEvent(AnimType animType)
	{
		AnimationType = animType;
	}
}
