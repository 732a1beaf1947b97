/*
 * Defines an empty GameEvent type that carries no data of its own.
 */
namespace EvtaTix.TransactionServer
{
	public class StaleClientVersionDetected : GameEvent
	{
	}
}
