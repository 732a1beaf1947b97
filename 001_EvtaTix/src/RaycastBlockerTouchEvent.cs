/// <summary>
/// A payload-free signal that a raycast blocker was touched.
/// </summary>
public class RaycastBlockerTouchEvent: GameEvent
{
    
}
