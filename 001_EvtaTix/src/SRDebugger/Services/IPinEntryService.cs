using System.Collections.Generic;

using SRF.Service;

namespace SRDebugger.Services {
    /// <summary>
    /// validPinEntered is false when the entry is cancelled or wrong.
    /// </summary>
    public delegate void PinEntryCompleteCallback(bool validPinEntered);

    /// <summary>
    /// Service for displaying a pin-entry keypad.
    /// </summary>
    public interface IPinEntryService {
        /// <summary>
        /// Gets a value indicating whether the keypad is currently being shown or not.
        /// </summary>
        bool IsShowingKeypad {
            get;
        }

        /// <summary>
        /// Shows the pin-entry keypad.
        /// </summary>
        /// <param name="requiredPin">Required pin code.</param>
        /// <param name="message">Message.</param>
        /// <param name="callback">Callback.</param>
        /// <param name="allowCancel">If true, allows the user to press the cancel button to close the keypad without entering the correct pin.</param>
        void ShowPinEntry(IList<int> requiredPin, string message, PinEntryCompleteCallback callback, bool allowCancel = true);

        /// <summary>
        /// The blockInput argument is ignored; this overload only forwards to the other one.
        /// </summary>
        [System.Obsolete("blockInput param is deprecated (and ignored), please use overload without it.")]
        void ShowPinEntry(IList<int> requiredPin, string message, PinEntryCompleteCallback callback, bool blockInput, bool allowCancel);
    }
}
