/*
 * Sends the library's log messages to Unity's console, matching each level to a Unity call.
 */
using TorneVik.Common;
using UnityEngine;

public class UnityLogger : ILogger
{
	public bool IsEnabled(LogLevel level)
	{
		// A level passes when it compares at or above the LogManager threshold.
		return LogManager.Instance.LogLevel <= level;
	}

	public void Log(LogLevel level, string message)
	{
		switch (level)
		{
			case LogLevel.Trace:
			case LogLevel.Debug:
			case LogLevel.Info:
				UnityEngine.Debug.Log(message); break;
			case LogLevel.Warn:
				UnityEngine.Debug.LogWarning(message); break;
			case LogLevel.Error:
				UnityEngine.Debug.LogError(message); break;
			// For any other level, a fixed error is logged and the message itself is dropped.
			default:
				UnityEngine.Debug.LogError("Attempt to log a new logging level that hasn't been implemented yet");
				break;
		}
	}
}
