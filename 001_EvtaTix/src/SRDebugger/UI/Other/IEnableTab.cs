/*
 * Tab that reports whether it is currently enabled.
 */
namespace SRDebugger.UI.Other {
    public interface IEnableTab {
        bool IsEnabled {
            get;
        }
    }
}
