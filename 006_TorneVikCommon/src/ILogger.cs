/*
 * IsEnabled lets a caller test a level before building a message for Log.
 */
namespace TorneVik.Common
{
    public interface ILogger
    {
        bool IsEnabled(LogLevel level);
        void Log(LogLevel level, string message);
    }
}
