using System;

using UnityEngine;
using UnityEngine.EventSystems;

using SRDebugger.Services;
using SRF;

namespace SRDebugger {
    /// <summary>
    /// Default tabs which are provided by SRDebugger.
    /// </summary>
    public enum DefaultTabs {
        /// <summary>
        /// SystemInformation is 0, so it is the default tab.
        /// </summary>
        SystemInformation,
        Options,
        Console,
        Profiler,
        BugReporter,
    }
}
