/// <summary>
/// A transaction error payload, built from a message alone, from a message with a status code and
/// context, or from a server Error whose status code is cast to int. Fields a constructor does not
/// set keep their defaults, 0 or null.
/// </summary>
public class TransactionErrorEvent : GameEvent
{
    public TransactionErrorEvent(string message)
    {
        Message = message;
    }

    public TransactionErrorEvent(string message, int statusCode, ErrorContext context)
    {
        Message = message;
        StatusCode = statusCode;
        Context = context;
    }

    /// <summary>
    /// A game-server call's failure, its error attached (RequestManager's puzzle starts).
    /// </summary>
    public TransactionErrorEvent(string message, TorneVik.Common.Error error)
    {
        Message = message;
        StatusCode = (int)error.StatusCode;
        Error = error;
    }

    public string Message { get; private set; }
    public TorneVik.Common.Error Error { get; private set; }
    public int StatusCode { get; private set; }
    public ErrorContext Context { get; private set; }
}
