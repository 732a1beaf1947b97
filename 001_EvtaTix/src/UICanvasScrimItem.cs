using EvtaTix.Utilities;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A scrim item that handles modifying either a GameObject with a canvas or a canvas on a child GameObject.
/// 
/// In the latter case, in order to scrim the canvas, a GameObject with a canvas is created above the GameObject in the hierarchy.
/// It is done this way in order to reference the same renderTexture the original canvas did.
/// </summary>
public class UICanvasScrimItem : ScrimItem
{
   #region Private Member Variables
   private Canvas _canvas                          = null;
   private GraphicRaycaster _graphicRaycaster      = null;
   private GameObject _gameObject                  = null;
   private string _originalSortingLayerName        = null;
   private int _originalSortingOrder               = 0;
   private int _scrimmedSortingOrder               = 0;
   private bool _originalOverrideSorting           = false;
   private bool _deleteCanvas                      = false;
   private bool _lateDestroyEnabled                = false;
   private AdditionalCanvasShaderChannels _shaderChannels = AdditionalCanvasShaderChannels.None;
   #endregion

   #region Constructors
   public UICanvasScrimItem( Canvas canvas ) : base()
   {
      PreserveOriginalCanvasValues( canvas );
   }

   public UICanvasScrimItem( GameObject gameObject ) : base()
   {
      _gameObject       = gameObject;

      PreserveOriginalCanvasValues( _gameObject.GetComponent<Canvas>() );
   }
   #endregion

   #region Private Functions
   /// <summary>
   /// A null canvas leaves the defaults in place, so Scrim will add a temporary canvas to the
   /// GameObject.
   /// </summary>
   private void PreserveOriginalCanvasValues( Canvas canvas )
   {
      _canvas = canvas;

      if ( canvas != null )
      {
         _originalSortingLayerName              = canvas.sortingLayerName;
         _originalSortingOrder                  = canvas.sortingOrder;
         _originalOverrideSorting               = canvas.overrideSorting;
         // Folds the original layer into the order so relative stacking survives the move onto one
         // layer, e.g. layer value 2 and order 5 give 205. Orders of 100 or more can collide with
         // the next layer.
         _scrimmedSortingOrder                  = canvas.sortingOrder + ( SortingLayer.GetLayerValueFromName( canvas.sortingLayerName ) * 100 );
         _shaderChannels                        = canvas.additionalShaderChannels;
      }
   }
   #endregion

   #region Public Member Functions
   override public void Scrim()
   {
      // Unity is weird about using the renderTexture of a canvas on a new canvas that's a child of the canvas's parent,
      // in some cases Unity might display the old canvas twice?? So if there is a new scrim, delete the old temporary canvas.
      if ( _lateDestroyEnabled )
      {
         _lateDestroyEnabled = false;

         _deleteCanvas = true;
      }

      // Only the GameObject constructor without a canvas reaches here. The canvas and raycaster
      // added here are marked for deletion on UnScrim.
      if ( _canvas == null &&
           _gameObject != null )
      {
         GraphicRaycaster graphicRaycaster = _gameObject.GetComponent<GraphicRaycaster>();
         if ( graphicRaycaster != null )
         {
            DebugLog.LogWarning( "WARNING: GameObject has a GraphicRaycaster but no canvas!" );

            _graphicRaycaster                   = graphicRaycaster;
         }
         else
         {
            _graphicRaycaster                   = _gameObject.AddComponent<GraphicRaycaster>();
         }

         _canvas                          = _gameObject.GetComponent<Canvas>();
         if ( _canvas == null )
         {
            _canvas                          = _gameObject.AddComponent<Canvas>();
         }
         // A newly added canvas has no own order, so only the layer value times 100 is used.
         _scrimmedSortingOrder            = SortingLayer.GetLayerValueFromName( _canvas.sortingLayerName ) * 100;

         _deleteCanvas                    = true;
      }

      if ( _canvas != null )
      {
         _canvas.overrideSorting          = true;
         _canvas.sortingLayerName         = _scrimLayerName;
         _canvas.sortingOrder             = _scrimmedSortingOrder;
         // TexCoord1 is added for the scrim and removed again by restoring the saved channel
         // flags.
         _canvas.additionalShaderChannels |= AdditionalCanvasShaderChannels.TexCoord1;
      }
   }

   override public void UnScrim()
   {
      if ( _lateDestroyEnabled )
      {
         // Unscrimming is handled when late destroy is run.
         return;
      }

      // Temporary canvases are not reverted; they are destroyed one LateUpdate later, and until
      // then UnScrim does nothing.
      if ( _deleteCanvas )
      {
         // This temp canvas can get destroyed immediately but for some reason
         // changing the sorting layer / order of the canvas works if we wait a frame.
         _lateDestroyEnabled              = true;

         SingletonGameObject<ScrimController>.Instance.AddLateUpdateAction( LateUpdateAction );

         _deleteCanvas                    = false;
      }
      else if ( _canvas != null )
      {
         _canvas.sortingLayerName         = _originalSortingLayerName;
         _canvas.sortingOrder             = _originalSortingOrder;
         _canvas.overrideSorting          = _originalOverrideSorting;
         _canvas.additionalShaderChannels = _shaderChannels;
      }
   }
   #endregion

   #region Misc Functions
   /// <summary>
   /// Runs once from the controller's late update. It is skipped if a new Scrim cleared the flag
   /// first, and that Scrim then sets the canvas for deletion again.
   /// </summary>
   private void LateUpdateAction()
   {
      if ( _lateDestroyEnabled )
      {
         if ( _graphicRaycaster != null )
         {
            Object.Destroy( _graphicRaycaster );
            _graphicRaycaster                = null;
         }

         if ( _canvas != null )
         {
            Object.Destroy( _canvas );
            _canvas                          = null;
         }

         _lateDestroyEnabled              = false;
      }
   }
   #endregion
}
