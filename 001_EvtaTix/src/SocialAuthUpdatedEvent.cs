/// <summary>
/// Reports the social login state through the LoggedIn flag.
/// </summary>
public class SocialAuthUpdatedEvent : GameEvent
{
    public SocialAuthUpdatedEvent(bool loggedIn)
    {
        LoggedIn = loggedIn;
    }

    public bool LoggedIn;

}
