namespace TelriLia
{
    /// <summary>
    /// A platform's ads manager (AdsManageriOS is the iOS one). Nothing calls one through this
    /// interface, so it names no member.
    /// </summary>
    public interface IAdsManager
    {
    }
}
