/*
 * Console service exposing error, warning and info counts, two entry lists (Entries and
 * AllEntries), an Updated event raised with the service, and Clear.
 */
using System.Collections.Generic;

using SRF.Service;

namespace SRDebugger.Services {
    public interface IConsoleService {
        event ConsoleUpdatedEventHandler Updated;

        int ErrorCount {
            get;
        }

        int WarningCount {
            get;
        }

        int InfoCount {
            get;
        }

        IList<ConsoleEntry> Entries {
            get;
        }

        IList<ConsoleEntry> AllEntries { get; }

        void Clear();
    }
}
