/*
 * Callback that receives a flag saying whether something is now visible.
 */
namespace SRDebugger {
    public delegate void VisibilityChangedDelegate(bool isVisible);
}
