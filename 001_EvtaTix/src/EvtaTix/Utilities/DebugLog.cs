namespace EvtaTix.Utilities
{
    /// <summary>
    /// The game's log: the same calls as UnityEngine.Debug, so files can alias it as Debug.
    /// </summary>
    public static class DebugLog
    {
        public static void Log(object message)
        {
            UnityEngine.Debug.Log(message);
        }

        public static void LogWarning(object message)
        {
            UnityEngine.Debug.LogWarning(message);
        }

        public static void LogWarning(object message, UnityEngine.Object context)
        {
            UnityEngine.Debug.LogWarning(message, context);
        }

        public static void LogError(object message)
        {
            UnityEngine.Debug.LogError(message);
        }
    }
}
