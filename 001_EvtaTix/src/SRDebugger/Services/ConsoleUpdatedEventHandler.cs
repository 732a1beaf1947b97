/*
 * Handler invoked with the console service whose contents changed.
 */
using SRF;

namespace SRDebugger.Services {
    public delegate void ConsoleUpdatedEventHandler(IConsoleService console);
}
