/*
 * GetLogger's name is optional and defaults to null.
 */
namespace TorneVik.Common
{
    public interface ILoggerFactory
    {
        ILogger GetLogger(string name=null);
    }
}
