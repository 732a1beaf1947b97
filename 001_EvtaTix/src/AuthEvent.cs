/// <summary>
/// Sign-in progress from AuthManager: the Cognito identity and the Facebook login. Info carries the
/// identity id or the error text.
/// </summary>
public class AuthEvent : GameEvent
{
    public enum Type
    {
        CognitoAuthComplete,
        CognitoAuthError,
        IdentityChanged,
        FBLoginRequested,
        FBLoginRequestComplete,
        HTTPError
    }

    public Type EventType { get; set; }
    public string Info { get; set; }
}
