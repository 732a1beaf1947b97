/*
 * A GameEvent subclass with no data; its type alone is the signal.
 */
namespace EvtaTix.Match.Core
{
    public class BoardStabledEvt : GameEvent
    {
    }
}
