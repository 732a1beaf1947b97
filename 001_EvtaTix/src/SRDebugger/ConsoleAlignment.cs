using UnityEngine;
using SRDebugger.Services;
using SRDebugger.UI.Controls;

namespace SRDebugger
{ 
    public enum ConsoleAlignment
    {
        /// <summary>
        /// Console is anchored to the top of the display
        /// </summary>
        Top,
        /// <summary>
        /// Console is anchored to the bottom of the display
        /// </summary>
        Bottom
    }
}
