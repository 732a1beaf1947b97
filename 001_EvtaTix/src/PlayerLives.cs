/// <summary>
/// The player's lives as the transaction server reports them; times are milliseconds since the
/// epoch.
/// </summary>
public class PlayerLives
{
    public int CurrentNumLives { get; set; }
    public int MaxNumLives { get; set; }
    public int LifeLifterLives { get; set; }
    public long NextLifeTimeMillis { get; set; }
    public long UnlimitedLivesExpirationTimeMillis { get; set; }
}
