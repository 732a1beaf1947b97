/// <summary>
/// An empty base that the Events hub constrains every listened and raised type to.
/// </summary>
public class GameEvent 
{
}
