using UnityEngine;

/// <summary>
/// A scrim object contains a list of this type which handles the modification of a GameObject and its possible childrens.
/// </summary>
public abstract class ScrimItem
{
   #region Public Static Members
   /// <summary>
   /// Sorting layer name that canvases and UI renderers are moved to while scrimmed.
   /// </summary>
   protected static readonly string _scrimLayerName            = "Scrim";
   #endregion

   #region Public Member Functions
   /// <summary>
   /// Implementations must be reversible by UnScrim, which restores the captured state.
   /// </summary>
   abstract public void Scrim();

   abstract public void UnScrim();
   #endregion
}
