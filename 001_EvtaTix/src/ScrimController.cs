using EvtaTix.Constants;
using UnityEngine;
using UnityEngine.UI;
using SystemDebug    = System.Diagnostics.Debug;
using DebugLog       = EvtaTix.Utilities.DebugLog;

/// <summary>
/// A scrim layer that contains a list of gameObjects to scrim and can be turned on/off based on an external trigger.
/// </summary>
public class ScrimLayer
{
   #region Private Member Variables
   private int _layerID                                                               = -1;
   /// <summary>
   /// One ScrimObject per GameObject; adding the same key twice is refused before Dictionary.Add
   /// can throw.
   /// </summary>
   private System.Collections.Generic.Dictionary<GameObject,ScrimObject> _layerGameObjectDictionary = new System.Collections.Generic.Dictionary<GameObject,ScrimObject>();
   private bool _scrimEnabled                                                         = false;
   #endregion

   #region Constructors
   public ScrimLayer( int layerID )
   {
      _layerID                   = layerID;
   }
   #endregion

   #region Public Member Properties
   public int LayerID { get { return _layerID; } }

   /// <summary>
   /// Stored for callers only; nothing in this class reads it.
   /// </summary>
   public bool UsesInvisibleScrim { get; set; }
   #endregion

   #region Public Member Functions

   /// <summary>
   /// Adds gameObjects to manage how they look when the scrim layer is enabled (1 per layer) / disabled.
   /// </summary>
   public void AddGameObjects( GameObject[] gameObjectsArray, int guiLayerMask, int scrimLayerMask, Shader scrimUnlitShader, Shader scrimParticleShaderAdditive, Shader scrimParticleShaderAlpha )
   {
      for ( int i = 0, ii = gameObjectsArray.Length; i < ii; i++ )
      {
         AddGameObject( gameObjectsArray[ i ], guiLayerMask, scrimLayerMask, scrimUnlitShader, scrimParticleShaderAdditive, scrimParticleShaderAlpha );
      }
   }
   public void RemoveGameObjects( GameObject[] gameObjectsArray )
   {
      for ( int i = 0, ii = gameObjectsArray.Length; i < ii; i++ )
      {
         RemoveGameObject( gameObjectsArray[ i ] );
      }
   }

   public void AddGameObject( GameObject gameObj, int guiLayerMask, int scrimLayerMask, Shader scrimUnlitShader, Shader scrimParticleShaderAdditive, Shader scrimParticleShaderAlpha )
   {
      if ( gameObj == null )
      {
         DebugLog.LogWarning( "Trying to add a null scrim object." );
         return;
      }

      if ( LayerContainsGameObject( gameObj ) )
      {
         DebugLog.LogWarning( string.Format( "ScrimLayer already has the GameObject: {0}", gameObj.name ) );
         return;
      }

      if ( gameObj.tag == Constants.GameObjectTagScrimNotAllowed )
      {
         DebugLog.LogWarning( string.Format( "Trying to add a GameObject this has the scrim not allowed tag: {0}", gameObj.name ) );
         return;
      }

      ScrimObject scrimObj = new ScrimObject( gameObj, guiLayerMask, scrimLayerMask, scrimUnlitShader, scrimParticleShaderAdditive, scrimParticleShaderAlpha );

      AddScrimObject( gameObj, scrimObj );
   }

   /// <summary>
   /// Applies the layer's current state at once, so objects added while enabled are dimmed straight
   /// away. Throws on a duplicate key, unlike AddGameObject.
   /// </summary>
   public void AddScrimObject( GameObject gameObj, ScrimObject scrimObj )
   {
      _layerGameObjectDictionary.Add( gameObj, scrimObj );

      if ( _scrimEnabled )
      {
         scrimObj.Scrim();
      }
      else
      {
         scrimObj.UnScrim();
      }
   }

   /// <summary>
   /// bypassUnScrimming leaves the object in its scrimmed state, for example when it is about to be
   /// destroyed.
   /// </summary>
   public void RemoveGameObject( GameObject gameObj, bool bypassUnScrimming = false )
   {
      if ( gameObj == null )
      {
         DebugLog.LogWarning( "Trying to remove a null scrim object." );
         return;
      }

      if ( _layerGameObjectDictionary.ContainsKey( gameObj ) )
      {
         if ( _scrimEnabled &&
              !bypassUnScrimming )
         {
            // If the scrim is enabled, make sure gets reset to prevent issues where the scrim layer can get applied to objects
            // outside of the scrim controller.
            _layerGameObjectDictionary[ gameObj ].UnScrim();
         }

         _layerGameObjectDictionary.Remove( gameObj );
      }
      else
      {
         DebugLog.LogWarning( "GameObject not found: " + gameObj.name );
      }
   }

   public void EnableScrim()
   {
      if ( _scrimEnabled )
      {
         return;
      }

      foreach ( ScrimObject scrimObj in _layerGameObjectDictionary.Values )
      {
         scrimObj.Scrim();
      }

      // Set after scrimming every object, while DisableScrim clears the flag first, so
      // AddScrimObject never sees a half-applied state.
      _scrimEnabled              = true;
   }

   public void DisableScrim()
   {
      if ( !_scrimEnabled )
      {
         return;
      }

      _scrimEnabled              = false;

      foreach ( ScrimObject scrimObj in _layerGameObjectDictionary.Values )
      {
         scrimObj.UnScrim();
      }
   }

   public bool LayerContainsGameObject( GameObject gameObj )
   {
      return _layerGameObjectDictionary.ContainsKey( gameObj );
   }

   public bool IsEmpty()
   {
      return (_layerGameObjectDictionary.Count <= 0);
   }

   public ScrimObject GetScrimObject( GameObject gameObj )
   {
      if ( _layerGameObjectDictionary.ContainsKey( gameObj ) )
      {
         return _layerGameObjectDictionary[ gameObj ];
      }

      return null;
   }
   #endregion
}

/// <summary>
/// A combination of one or more scrim items that manage how a GameObject looks when the scrim layer it is in is enabled / disabled.
/// </summary>
public class ScrimObject
{
   #region Private Member Variables
   private bool _scrimmed                             = false;
   private System.Collections.Generic.List<ScrimItem> _scrimItems = new System.Collections.Generic.List<ScrimItem>();
   #endregion

   #region Constructors
   /// <summary>
   /// Scrims an invisible GameObject that is assumed to have children that are visible
   /// and should be scrimmed.
   /// </summary>
   public ScrimObject( GameObject gameObj, int guiLayerMask, int scrimLayerMask, Shader scrimUnlitShader, Shader scrimParticleShaderAdditive, Shader scrimParticleShaderAlpha )
   {
      // The layer is compared directly with guiLayerMask, so this must be a layer index and not a
      // bit mask.
      if ( gameObj.layer == guiLayerMask )
      {
         // If this is a GUI, get all the Canvases and Renderers of this GameObject and its children.
         // This will make sure all elements in the GUI get scrimmed.
         // Any visible GameObjects that are not GUI elements should not be part of the scrimming in this case.

         bool containsMainCanvas                      = false;

         Canvas[] canvasArray                         = gameObj.GetComponentsInChildren<Canvas>( true );
         foreach ( Canvas canvas in canvasArray )
         {
            // Validate whether this is the main canvas.
            if ( canvas.gameObject == gameObj )
            {
               containsMainCanvas                     = true;
            }

            _scrimItems.Add( new UICanvasScrimItem( canvas ) );
         }

         // Renderers are scrimmed whether active or not, so inactive ones that turn on later are
         // already sorted.
         Renderer[] visibleGameObjectArray            = gameObj.GetComponentsInChildren<Renderer>( true );
         foreach ( Renderer visibleGameObject in visibleGameObjectArray )
         {
            _scrimItems.Add( new UIRendererScrimItem( visibleGameObject ) );
         }

         // A GUI root with no canvas of its own gets a UICanvasScrimItem that adds a temporary
         // canvas during Scrim.
         if ( !containsMainCanvas )
         {
            _scrimItems.Add( new UICanvasScrimItem( gameObj ) );
         }
      }
      else
      {
         // If it is not a GUI, assume that it (or its children) might have one or more visible components and treat them all the same.
         Transform[] componentArray                   = gameObj.GetComponentsInChildren<Transform>( true );
         // The list includes the root itself, so a root tagged scrim-not-allowed is skipped here
         // too.
         foreach ( Transform component in componentArray )
         {
            // Skip objects that are not allowed to be scrimmed.
            if ( component.tag == Constants.GameObjectTagScrimNotAllowed )
            {
               continue;
            }

            _scrimItems.Add( new GameObjectScrimItem( component.gameObject, scrimLayerMask, scrimUnlitShader, scrimParticleShaderAdditive, scrimParticleShaderAlpha ) );
         }
      }
   }
   #endregion

   #region Public Member Functions
   /// <summary>
   /// The _scrimmed guard makes repeated Scrim and UnScrim calls no-ops, so saved originals are not
   /// overwritten.
   /// </summary>
   public void Scrim()
   {
      if ( _scrimmed )
      {
         return;
      }

      foreach ( ScrimItem scrimItem in _scrimItems )
      {
         scrimItem.Scrim();
      }

      _scrimmed = true;
   }

   public void UnScrim()
   {
      if ( !_scrimmed )
      {
         return;
      }

      foreach ( ScrimItem scrimItem in _scrimItems )
      {
         scrimItem.UnScrim();
      }

      _scrimmed = false;
   }

   public bool IsScrimmed()
   {
      return _scrimmed;
   }
   #endregion
}

/// <summary>
/// Dims the screen behind popups, tutorials and highlights: the objects of the active scrim layer
/// are drawn above the scrim, everything else below it. Layers stack, so a tutorial can scrim on top
/// of a popup's scrim and pop back to it.
/// </summary>
public class ScrimController : SingletonGameObject<ScrimController>
{
   public enum ScrimStateEnum
   {
      None,
      On
   }

   #region Private Member Variables
   /// <summary>
   /// The dimming overlay; while shown it also blocks raycasts to what lies below.
   /// </summary>
   [SerializeField] private Image _scrimImage;
   [SerializeField] private Shader _scrimUnlitShader;
   [SerializeField] private Shader _scrimParticleShaderAdditive;
   [SerializeField] private Shader _scrimParticleShaderAlpha;

   private System.Collections.Generic.List<ScrimLayer> _layers = new System.Collections.Generic.List<ScrimLayer> { new ScrimLayer( 0 ) };
   private System.Collections.Generic.List<System.Action> _lateUpdateActions = new System.Collections.Generic.List<System.Action>();
   private bool _scrimVisible = true;
   #endregion

   #region Public Member Properties
   public ScrimStateEnum ScrimState { get; private set; }

   public bool InputBlocked { get; private set; }

   public bool IsScrimObjectListEmpty { get { return ActiveLayer.IsEmpty(); } }
   #endregion

   private ScrimLayer ActiveLayer { get { return _layers[ _layers.Count - 1 ]; } }

   #region Public Member Functions
   /// <summary>
   /// Adds the objects to the active layer and turns the scrim on.
   /// </summary>
   public void EnableScrim( System.Collections.Generic.IEnumerable<GameObject> scrimObjects, bool transition = true )
   {
      AddScrimObjects( scrimObjects );
      ActiveLayer.EnableScrim();
      ScrimState = ScrimStateEnum.On;
      RefreshOverlay();
   }

   public void DisableScrim( bool transition = true )
   {
      ActiveLayer.DisableScrim();
      ScrimState = ScrimStateEnum.None;
      RefreshOverlay();
   }

   /// <summary>
   /// Hiding keeps the scrim blocking input, only the dimming is not drawn.
   /// </summary>
   public void SetScrimVisibility( bool visible )
   {
      _scrimVisible = visible;
      RefreshOverlay();
   }

   public void AddScrimObject( GameObject gameObj, GameObject parent = null )
   {
      ActiveLayer.AddGameObject( gameObj, GuiLayer, ScrimLayerIndex, _scrimUnlitShader, _scrimParticleShaderAdditive, _scrimParticleShaderAlpha );
   }

   public void AddScrimObjects( System.Collections.Generic.IEnumerable<GameObject> gameObjects )
   {
      foreach ( GameObject gameObj in gameObjects )
      {
         if ( !ActiveLayer.LayerContainsGameObject( gameObj ) )
         {
            AddScrimObject( gameObj );
         }
      }
   }

   public void AddGameObjectToActiveScrimLayer( GameObject gameObj )
   {
      AddScrimObject( gameObj );
   }

   public void AddGameObjectsToActiveScrimLayer( GameObject[] gameObjects )
   {
      AddScrimObjects( gameObjects );
   }

   public void RemoveScrimObject( GameObject gameObj, bool bypassUnScrimming = false )
   {
      if ( gameObj != null && ActiveLayer.LayerContainsGameObject( gameObj ) )
      {
         ActiveLayer.RemoveGameObject( gameObj, bypassUnScrimming );
      }
   }

   public void RemoveScrimObjects( System.Collections.Generic.IEnumerable<GameObject> gameObjects, bool bypassUnScrimming = false )
   {
      foreach ( GameObject gameObj in gameObjects )
      {
         RemoveScrimObject( gameObj, bypassUnScrimming );
      }
   }

   /// <summary>
   /// Removes the object from whichever layer holds it.
   /// </summary>
   public void RemoveGameObjectFromScrim( GameObject gameObj, bool bypassUnScrimming, bool disableScrimIfEmpty = false )
   {
      foreach ( ScrimLayer layer in _layers )
      {
         if ( gameObj != null && layer.LayerContainsGameObject( gameObj ) )
         {
            layer.RemoveGameObject( gameObj, bypassUnScrimming );
         }
      }

      if ( disableScrimIfEmpty && IsScrimObjectListEmpty )
      {
         DisableScrim( false );
      }
   }

   public void RemoveGameObjectsFromScrim( GameObject[] gameObjects, bool bypassUnScrimming )
   {
      foreach ( GameObject gameObj in gameObjects )
      {
         RemoveGameObjectFromScrim( gameObj, bypassUnScrimming );
      }
   }

   public void RemoveAllScrimObjects()
   {
      ActiveLayer.DisableScrim();
      _layers[ _layers.Count - 1 ] = new ScrimLayer( ActiveLayer.LayerID );
      ScrimState = ScrimStateEnum.None;
      RefreshOverlay();
   }

   public bool IsObjectScrimmed( GameObject gameObj )
   {
      ScrimObject scrimObj = ActiveLayer.GetScrimObject( gameObj );
      return scrimObj != null && scrimObj.IsScrimmed();
   }

   /// <summary>
   /// Starts a new layer above the current one, scrimmed with the given objects. The layer below
   /// keeps its objects for PopScrimLayer.
   /// </summary>
   public void PushScrimLayer( GameObject[] gameObjects, bool invisibleScrim )
   {
      ActiveLayer.DisableScrim();
      _layers.Add( new ScrimLayer( _layers.Count ) { UsesInvisibleScrim = invisibleScrim } );
      EnableScrim( gameObjects, false );
      SetScrimVisibility( !invisibleScrim );
   }

   public void PopScrimLayer()
   {
      if ( _layers.Count <= 1 )
      {
         return;
      }

      ActiveLayer.DisableScrim();
      _layers.RemoveAt( _layers.Count - 1 );
      _scrimVisible = !ActiveLayer.UsesInvisibleScrim;

      if ( ActiveLayer.IsEmpty() )
      {
         DisableScrim( false );
      }
      else
      {
         ActiveLayer.EnableScrim();
         ScrimState = ScrimStateEnum.On;
         RefreshOverlay();
      }
   }

   /// <summary>
   /// Drops every layer and block, back to no scrim.
   /// </summary>
   public void Reset()
   {
      while ( _layers.Count > 1 )
      {
         PopScrimLayer();
      }

      RemoveAllScrimObjects();
      _scrimVisible = true;
      BlockInput( false );
   }

   public void BlockInput( bool block )
   {
      InputBlocked = block;
   }

   /// <summary>
   /// Runs the action once, in the next LateUpdate.
   /// </summary>
   public void AddLateUpdateAction( System.Action action )
   {
      _lateUpdateActions.Add( action );
   }
   #endregion

   private void LateUpdate()
   {
      if ( _lateUpdateActions.Count == 0 )
      {
         return;
      }

      System.Action[] actions = _lateUpdateActions.ToArray();
      _lateUpdateActions.Clear();
      foreach ( System.Action action in actions )
      {
         action();
      }
   }

   private static int GuiLayer { get { return LayerMask.NameToLayer( "UI" ); } }

   private static int ScrimLayerIndex { get { return LayerMask.NameToLayer( "Scrim" ); } }

   private void RefreshOverlay()
   {
      if ( _scrimImage != null )
      {
         _scrimImage.gameObject.SetActive( ScrimState == ScrimStateEnum.On );
         _scrimImage.enabled = _scrimVisible;
      }
   }
}
