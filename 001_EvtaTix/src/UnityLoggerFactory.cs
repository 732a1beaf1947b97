/*
 * Returns the same shared UnityLogger for every name requested.
 */
using TorneVik.Common;

public class UnityLoggerFactory : ILoggerFactory
{
	private static UnityLogger logger = new UnityLogger();

	public ILogger GetLogger(string name = null)
	{
		return logger;
	}
}
