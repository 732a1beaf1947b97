/*
 * Callback that receives a flag saying whether an action succeeded.
 */
namespace SRDebugger {
    public delegate void ActionCompleteCallback(bool success);
}
