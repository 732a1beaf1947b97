/// <summary>
/// Which part of the game a transaction error came from.
/// </summary>
public enum ErrorContext
{
    General,
    Guild
}
