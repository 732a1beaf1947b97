/*
 * Message severity levels: none, info, warning and error.
 */
namespace FluffyUnderware.DevTools
{
    public enum DTMessageType
    {
        None, Info, Warning,Error
    }
}
