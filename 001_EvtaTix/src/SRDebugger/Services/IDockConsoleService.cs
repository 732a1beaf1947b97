using SRF.Service;

namespace SRDebugger.Services {
    public interface IDockConsoleService {
        /// <summary>
        /// Gets or Sets if the dock console is visible or not.
        /// </summary>
        bool IsVisible {
            // This is independent of IsExpanded.
            get;
            set;
        }

        /// <summary>
        /// Gets or Sets if the dock consol es expanded or not
        /// </summary>
        bool IsExpanded {
            get;
            set;
        }

        /// <summary>
        /// Gets or Sets the console alignment.
        /// </summary>
        ConsoleAlignment Alignment {
            // Top is 0, so a default alignment anchors to the top.
            get;
            set;
        }
    }
}
