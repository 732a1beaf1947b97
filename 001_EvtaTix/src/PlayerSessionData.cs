/// <summary>
/// What the player did in this session; PlayerPersistenceManager starts a new one on each
/// (re)start.
/// </summary>
public class PlayerSessionData
{
}
