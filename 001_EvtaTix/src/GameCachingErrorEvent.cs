/// <summary>
/// Event the asset bundle cache raises to report a failure kind with a message. The parameterless
/// constructor gives Unknown with a generic loading message.
/// </summary>
public class GameCachingErrorEvent : GameEvent {
    public enum ErrorType {
        Unknown,
        FetchManifestFailed,
        FetchBundleFailed,
        FetchBundleFailedDiskSpace,
        LoadAssetBundleFailed,
    }

    public GameCachingErrorEvent() {
        Message = "Error loading asset bundle";
        Type = ErrorType.Unknown;
    }

    public GameCachingErrorEvent(ErrorType errorType, string msg) {
        Type = errorType;
        Message = msg;
    }
    
    public string Message { get; private set; }
    public ErrorType Type { get; private set;}
}
