/*
 * Extension methods over ILogger: a generic Log group plus one group per level from Trace to
 * Fatal. Each group offers a plain message, an exception, a message with an exception, a format
 * with arguments, and an object. Every overload ends in the logger's own Log(level, message). The
 * format, message-with-exception and object forms check IsEnabled first, so String.Format or
 * ToString runs only for enabled levels. The plain-message and exception forms pass straight
 * through and leave filtering to the logger.
 */
using System;

namespace TorneVik.Common
{
    public static class LoggerExtensions
    {
        /// <summary>
        /// Inside this body the call binds to ILogger's own Log method, because C# prefers an
        /// instance method over an extension with the same signature. It therefore does not
        /// recurse.
        /// </summary>
        public static void Log(this ILogger logger, LogLevel level, string message)
        {
            logger.Log(level, message);
        }

        // Note: None of the Exception extensions accept null exceptions.  This allows them to fall through to the method taking the format string and args.

        public static void Log(this ILogger logger, LogLevel level, Exception exception)
        {
            // The exception's ToString text, which includes its type, message and stack trace, is
            // built before the logger decides whether the level is enabled.
            logger.Log(level, exception.ToString());
        }

        public static void Log(this ILogger logger, LogLevel level, string message, Exception exception)
        {
            if (logger.IsEnabled(level))
            {
                // The exception is formatted through its ToString. "Save failed" with an
                // IOException yields "Save failed - System.IO.IOException: ..." followed by the
                // stack trace.
                message = String.Format("{0} - {1}", message, exception);
                logger.Log(level, message);
            }
        }

        /// <summary>
        /// A call with only a message string binds to the non-params overload, since C# prefers a
        /// normal-form match over an expanded params form. Braces in a lone message are therefore
        /// not parsed as placeholders.
        /// </summary>
        public static void Log(this ILogger logger, LogLevel level, string format, params object[] args)
        {
			if (logger.IsEnabled(level))
			{
				// Formatting waits until the level is known to be enabled. Log(level, "id {0}", 7)
				// produces "id 7".
				var message = String.Format(format, args);
				logger.Log(level, message);
			}
        }

        /// <summary>
        /// Gives the same output as the message-and-exception overload. The separate name lets
        /// callers choose it explicitly.
        /// </summary>
        public static void LogException(this ILogger logger, LogLevel level, string message, Exception exception)
        {
			if (logger.IsEnabled(level))
			{
				message = String.Format("{0} - {1}", message, exception);
				logger.Log(level, message);
			}
        }

        public static void Log(this ILogger logger, LogLevel level, object value)
        {
			if (logger.IsEnabled(level))
			{
				// The value must not be null, since ToString is called on it once the level is
				// enabled.
				var message = value.ToString();
				logger.Log(level, message);
			}
        }

        /// <summary>
        /// Trace level shortcuts. Each one mirrors the matching Log overload with LogLevel.Trace
        /// fixed.
        /// </summary>
        public static void Trace(this ILogger logger, string message)
        {
            logger.Log(LogLevel.Trace, message);
        }

        // Note: None of the Exception extensions accept null exceptions.  This allows them to fall through to the method taking the format string and args.

        public static void Trace(this ILogger logger, Exception exception)
        {
            // Not guarded by IsEnabled, so the exception text is built even when Trace is off.
            logger.Log(LogLevel.Trace, exception.ToString());
        }

        public static void Trace(this ILogger logger, string message, Exception exception)
        {
            if (logger.IsEnabled(LogLevel.Trace))
            {
                // Joins the parts as "message - exception", the same layout every level uses.
                message = String.Format("{0} - {1}", message, exception);
                logger.Log(LogLevel.Trace, message);
            }
        }

        public static void Trace(this ILogger logger, string format, params object[] args)
        {
			if (logger.IsEnabled(LogLevel.Trace))
			{
				// Formatting only happens when Trace is enabled, which keeps disabled trace calls
				// cheap.
				var message = String.Format(format, args);
				logger.Log(LogLevel.Trace, message);
			}
        }

        public static void TraceException(this ILogger logger, string message, Exception exception)
        {
			if (logger.IsEnabled(LogLevel.Trace))
			{
				message = String.Format("{0} - {1}", message, exception);
				logger.Log(LogLevel.Trace, message);
			}
        }

        public static void Trace(this ILogger logger, object value)
        {
			if (logger.IsEnabled(LogLevel.Trace))
			{
				var message = value.ToString();
				logger.Log(LogLevel.Trace, message);
			}
        }

        /// <summary>
        /// Debug level shortcuts, identical in shape to the Trace group.
        /// </summary>
        public static void Debug(this ILogger logger, string message)
        {
            logger.Log(LogLevel.Debug, message);
        }

        // Note: None of the Exception extensions accept null exceptions.  This allows them to fall through to the method taking the format string and args.

        public static void Debug(this ILogger logger, Exception exception)
        {
            // Passes straight to the logger with no IsEnabled check, unlike the guarded forms
            // below.
            logger.Log(LogLevel.Debug, exception.ToString());
        }

        public static void Debug(this ILogger logger, string message, Exception exception)
        {
            if (logger.IsEnabled(LogLevel.Debug))
            {
                message = String.Format("{0} - {1}", message, exception);
                logger.Log(LogLevel.Debug, message);
            }
        }

        /// <summary>
        /// A mismatched format, such as "{1}" with one argument, throws FormatException only when
        /// Debug is enabled, because the format is never evaluated otherwise.
        /// </summary>
        public static void Debug(this ILogger logger, string format, params object[] args)
        {
			if (logger.IsEnabled(LogLevel.Debug))
			{
				var message = String.Format(format, args);
				logger.Log(LogLevel.Debug, message);
			}
        }

        public static void DebugException(this ILogger logger, string message, Exception exception)
        {
			if (logger.IsEnabled(LogLevel.Debug))
			{
				message = String.Format("{0} - {1}", message, exception);
				logger.Log(LogLevel.Debug, message);
			}
        }

        /// <summary>
        /// Guarded so that an expensive ToString on the value runs only when Debug output is
        /// enabled.
        /// </summary>
        public static void Debug(this ILogger logger, object value)
        {
			if (logger.IsEnabled(LogLevel.Debug))
			{
				var message = value.ToString();
				logger.Log(LogLevel.Debug, message);
			}
        }

        /// <summary>
        /// Info level shortcuts. The plain message goes straight to the logger.
        /// </summary>
        public static void Info(this ILogger logger, string message)
        {
            logger.Log(LogLevel.Info, message);
        }

        // Note: None of the Exception extensions accept null exceptions.  This allows them to fall through to the method taking the format string and args.

        public static void Info(this ILogger logger, Exception exception)
        {
            // Not guarded, so ToString on the exception runs even when Info is off.
            logger.Log(LogLevel.Info, exception.ToString());
        }

        public static void Info(this ILogger logger, string message, Exception exception)
        {
            if (logger.IsEnabled(LogLevel.Info))
            {
                message = String.Format("{0} - {1}", message, exception);
                logger.Log(LogLevel.Info, message);
            }
        }

        public static void Info(this ILogger logger, string format, params object[] args)
        {
			if (logger.IsEnabled(LogLevel.Info))
			{
				var message = String.Format(format, args);
				logger.Log(LogLevel.Info, message);
			}
        }

        /// <summary>
        /// Same result as Info(message, exception).
        /// </summary>
        public static void InfoException(this ILogger logger, string message, Exception exception)
        {
			if (logger.IsEnabled(LogLevel.Info))
			{
				message = String.Format("{0} - {1}", message, exception);
				logger.Log(LogLevel.Info, message);
			}
        }

        public static void Info(this ILogger logger, object value)
        {
			if (logger.IsEnabled(LogLevel.Info))
			{
				var message = value.ToString();
				logger.Log(LogLevel.Info, message);
			}
        }

        /// <summary>
        /// Warn level shortcuts, following the Trace pattern.
        /// </summary>
        public static void Warn(this ILogger logger, string message)
        {
            logger.Log(LogLevel.Warn, message);
        }


        // Note: None of the Exception extensions accept null exceptions.  This allows them to fall through to the method taking the format string and args.

        public static void Warn(this ILogger logger, Exception exception)
        {
            logger.Log(LogLevel.Warn, exception.ToString());
        }

        public static void Warn(this ILogger logger, string message, Exception exception)
        {
            if (logger.IsEnabled(LogLevel.Warn))
            {
                // Warn("retrying", ex) logs "retrying - " followed by the full exception text.
                message = String.Format("{0} - {1}", message, exception);
                logger.Log(LogLevel.Warn, message);
            }
        }

        public static void Warn(this ILogger logger, string format, params object[] args)
        {
			if (logger.IsEnabled(LogLevel.Warn))
			{
				var message = String.Format(format, args);
				logger.Log(LogLevel.Warn, message);
			}
        }

        public static void WarnException(this ILogger logger, string message, Exception exception)
        {
			if (logger.IsEnabled(LogLevel.Warn))
			{
				// Same result as Warn(message, exception).
				message = String.Format("{0} - {1}", message, exception);
				logger.Log(LogLevel.Warn, message);
			}
        }

        public static void Warn(this ILogger logger, object value)
        {
			if (logger.IsEnabled(LogLevel.Warn))
			{
				var message = value.ToString();
				logger.Log(LogLevel.Warn, message);
			}
        }

        /// <summary>
        /// Error level shortcuts, following the Trace pattern. The plain message is not guarded.
        /// </summary>
        public static void Error(this ILogger logger, string message)
        {
            logger.Log(LogLevel.Error, message);
        }

        // Note: None of the Exception extensions accept null exceptions.  This allows them to fall through to the method taking the format string and args.

        public static void Error(this ILogger logger, Exception exception)
        {
            logger.Log(LogLevel.Error, exception.ToString());
        }

        public static void Error(this ILogger logger, string message, Exception exception)
        {
            if (logger.IsEnabled(LogLevel.Error))
            {
                message = String.Format("{0} - {1}", message, exception);
                logger.Log(LogLevel.Error, message);
            }
        }

        public static void Error(this ILogger logger, string format, params object[] args)
        {
			if (logger.IsEnabled(LogLevel.Error))
			{
				// When Error is disabled, String.Format never runs, so the arguments' ToString
				// calls are skipped entirely.
				var message = String.Format(format, args);
				logger.Log(LogLevel.Error, message);
			}
        }

        public static void ErrorException(this ILogger logger, string message, Exception exception)
        {
			if (logger.IsEnabled(LogLevel.Error))
			{
				message = String.Format("{0} - {1}", message, exception);
				logger.Log(LogLevel.Error, message);
			}
        }

        public static void Error(this ILogger logger, object value)
        {
			if (logger.IsEnabled(LogLevel.Error))
			{
				var message = value.ToString();
				logger.Log(LogLevel.Error, message);
			}
        }

        /// <summary>
        /// Fatal level shortcuts, following the Trace pattern.
        /// </summary>
        public static void Fatal(this ILogger logger, string message)
        {
            logger.Log(LogLevel.Fatal, message);
        }

        // Note: None of the Exception extensions accept null exceptions.  This allows them to fall through to the method taking the format string and args.

        public static void Fatal(this ILogger logger, Exception exception)
        {
            // Unguarded: the exception text is built and handed to the logger, which does the
            // filtering.
            logger.Log(LogLevel.Fatal, exception.ToString());
        }

        public static void Fatal(this ILogger logger, string message, Exception exception)
        {
            if (logger.IsEnabled(LogLevel.Fatal))
            {
                message = String.Format("{0} - {1}", message, exception);
                logger.Log(LogLevel.Fatal, message);
            }
        }

        public static void Fatal(this ILogger logger, string format, params object[] args)
        {
			if (logger.IsEnabled(LogLevel.Fatal))
			{
				var message = String.Format(format, args);
				logger.Log(LogLevel.Fatal, message);
			}
        }

        public static void FatalException(this ILogger logger, string message, Exception exception)
        {
			if (logger.IsEnabled(LogLevel.Fatal))
			{
				// Identical to Fatal(message, exception). Both check the level first and join the
				// parts with " - ".
				message = String.Format("{0} - {1}", message, exception);
				logger.Log(LogLevel.Fatal, message);
			}
        }

        public static void Fatal(this ILogger logger, object value)
        {
			if (logger.IsEnabled(LogLevel.Fatal))
			{
				// The value must not be null. It is converted only when Fatal is enabled.
				var message = value.ToString();
				logger.Log(LogLevel.Fatal, message);
			}
        }
    }
}
