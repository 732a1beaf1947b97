/*
 * Lifts one renderer above the scrim by moving it to the Scrim sorting layer, then restores its
 * recorded sorting layer and order on unscrim.
 */
using UnityEngine;

/// <summary>
/// A scrim item that handles modifying a UI renderer on a specific GameObject.
/// </summary>
public class UIRendererScrimItem : ScrimItem
{
   #region Private Member Variables
   private Renderer _renderer                      = null;
   private string _originalSortingLayerName        = null;
   private int _originalSortingOrder               = 0;
   private int _scrimmedSortingOrder               = 0;
   #endregion

   #region Constructors
   public UIRendererScrimItem( Renderer renderer ) : base()
   {
      _renderer                  = renderer;

      // With a null renderer, Scrim and UnScrim both do nothing.
      if ( renderer != null )
      {
         _originalSortingLayerName     = renderer.sortingLayerName;
         _originalSortingOrder         = renderer.sortingOrder;
         // The original sorting layer's value is folded into the order so relative stacking
         // carries over onto the single Scrim layer. For example, order 5 on a layer of value 2
         // becomes 205.
         _scrimmedSortingOrder         = renderer.sortingOrder + ( SortingLayer.GetLayerValueFromName( renderer.sortingLayerName ) * 100 );
      }
   }
   #endregion

   #region Public Member Functions
   override public void Scrim()
   {
      if ( _renderer != null )
      {
         _renderer.sortingLayerName = _scrimLayerName;
         _renderer.sortingOrder     = _scrimmedSortingOrder;
      }
   }

   override public void UnScrim()
   {
      // Renderer might be destroyed already.
      if ( _renderer != null )
      {
         _renderer.sortingLayerName = _originalSortingLayerName;
         _renderer.sortingOrder     = _originalSortingOrder;
      }
   }
   #endregion
}
