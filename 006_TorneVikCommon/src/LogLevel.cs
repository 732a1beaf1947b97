/*
 * Values run 0 for Trace up to 5 for Fatal, in declaration order.
 */
namespace TorneVik.Common
{
    public enum LogLevel
    {
        Trace,
        Debug,
        Info,
        Warn,
        Error,
        Fatal
    }
}
