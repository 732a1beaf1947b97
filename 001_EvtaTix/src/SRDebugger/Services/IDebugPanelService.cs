using System;
using SRF.Service;

namespace SRDebugger.Services {
    /// <summary>
    /// Service for showing/hiding and opening panel tabs.
    /// </summary>
    public interface IDebugPanelService {
        /// <summary>
        /// Raised when the panel visibility has changed.
        /// </summary>
        event Action<IDebugPanelService, bool> VisibilityChanged;

        /// <summary>
        /// Gets a value indicating if the panel is loaded
        /// </summary>
        bool IsLoaded {
            // This is read-only; loading happens through IsVisible or OpenTab.
            get;
        }

        /// <summary>
        /// Gets or Sets the visiblity of the debug panel.
        /// </summary>
        /// <remarks>
        /// Changing the value of this can cause the debug panel to be loaded and unloaded.
        /// </remarks>
        bool IsVisible {
            get;
            // Setting this may load or unload the panel and raises VisibilityChanged.
            set;
        }

        /// <summary>
        /// Gets the active tab, or null if no tab is active (panel is not loaded)
        /// </summary>
        DefaultTabs? ActiveTab {
            // This is nullable; null means the panel is not loaded.
            get;
        }

        /// <summary>
        /// Unloads the panel and releases used resources.
        /// </summary>
        /// <remarks>
        /// This will prevent the profiler from working, until the panel is loaded again.
        /// </remarks>
        void Unload();

        /// <summary>
        /// Ensures the debug panel is visible and switches to the specified tab.
        /// </summary>
        void OpenTab(DefaultTabs tab);
    }
}
