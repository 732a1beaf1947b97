using SRDebugger.Internal;
using SRF.Service;

namespace SRDebugger.Services {
    /// <summary>
    /// Service for adding/modifying the pinned UI items.
    /// </summary>
    public interface IPinnedUIService {
        /// <summary>
        /// Gets or Sets if the profiler control is pinned in the pinned UI.
        /// </summary>
        bool IsProfilerPinned {
            get;
            set;
        }

        /// <summary>
        /// Pins a custom option to the pinned UI.
        /// </summary>
        /// <param name="option">Option.</param>
        /// <param name="order">Order in the pinned UI (-1 selects default)</param>
        void Pin(OptionDefinition option, int order = -1);

        /// <summary>
        /// This removes a pinned option.
        /// </summary>
        void Unpin(OptionDefinition option);

        /// <summary>
        /// This tells whether the option is currently pinned.
        /// </summary>
        bool HasPinned(OptionDefinition option);
    }
}
