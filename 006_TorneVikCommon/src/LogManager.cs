/*
 * Single shared logging entry point. GetLogger asks the assigned factory for a logger and returns
 * a shared do-nothing logger when no factory is set or the factory returns null.
 */
namespace TorneVik.Common
{
    public class LogManager
    {
        private static readonly NullLogger NullLoggerInstance = new NullLogger();

        public static readonly LogManager Instance = new LogManager();

        public ILoggerFactory Factory { get; set; }
        public LogLevel LogLevel { get; set; }

        private LogManager() { }

        public ILogger GetLogger(string context = null)
        {
            return Factory?.GetLogger(context) ?? NullLoggerInstance;
        }

        /// <summary>
        /// Reports every level as disabled, so guarded extension calls skip all formatting work.
        /// </summary>
        private class NullLogger : ILogger
        {
            public bool IsEnabled(LogLevel level)
            {
                return false;
            }

            public void Log(LogLevel level, string message)
            {
            }
        }
    }
}
