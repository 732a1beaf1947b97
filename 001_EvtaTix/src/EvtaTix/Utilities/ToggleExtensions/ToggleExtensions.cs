namespace EvtaTix.Utilities.ToggleExtensions
{
    using UnityEngine;
    using UnityEngine.UI;

    public static class ToggleExtensions
    {
        /// <summary>
        /// Replaces the callbacks on a toggle with an empty list while keeping
        /// references to the previous onValueChanged callbacks.
        /// </summary>
        /// <returns>A reference to the original callback list.</returns>
        public static Toggle.ToggleEvent SwapOnValueChangedForEmpty(this Toggle toggle)
        {
            // Grab a refrence to the toggles current callbacks.
            var onValueChanged = toggle.onValueChanged;

            // Replace the toggles onValueChanged callbacks with an empty callback list.
            // This will allow us to set the isOn field of the toggle without invoking the callbacks.
            toggle.onValueChanged = _emptyEvent;

            return onValueChanged;
        }

        private static readonly Toggle.ToggleEvent _emptyEvent = new Toggle.ToggleEvent();
    }
}
