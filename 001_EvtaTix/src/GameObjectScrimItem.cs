/*
 * Scrims one GameObject by moving it to the scrim layer and changing how its renderers draw, then
 * restores them on unscrim. The constructor records the original layer. For sprite and mesh
 * renderers it records the shared material only when that material is tagged Stencil "true". For a
 * particle renderer it records the shared material only on objects tagged as scrim allowed. Scrim
 * edits per-renderer material instances, either turning the stencil compare off or swapping the
 * shader. UnScrim puts the recorded shared materials back. A renderer whose material was not
 * recorded is left untouched in both directions.
 */
using EvtaTix.Constants;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A scrim item that handles modifying the associated GameObject for a scrimming.
/// </summary>
public class GameObjectScrimItem : ScrimItem
{
   #region Private Member Variables
   private GameObject _gameObject           = null;
   private int _originalLayer               = -1;
   private int _scrimLayerMask              = -1;
   private Shader _scrimUnlitShader         = null;
   private Shader _scrimParticleShaderAdditive = null;
   private Shader _scrimParticleShaderAlpha = null;
   private SpriteRenderer _spriteRenderer   = null;
   private Material _originalSpriteRendererMaterial = null;
   private MeshRenderer _meshRenderer       = null;
   private Material _originalMeshRendererMaterial = null;
   private Renderer _particleRenderer       = null;
   private Material _originalParticleRendererMaterial = null;
   #endregion

   #region Constructors
   public GameObjectScrimItem( GameObject gameObj, int scrimLayerMask, Shader scrimUnlitShader, Shader scrimParticleShaderAdditive, Shader scrimParticleShaderAlpha ) : base()
   {
      _gameObject                = gameObj;
      // This is recorded once, at construction, so UnScrim restores the layer the object had when
      // the item was created, not the layer it had when Scrim ran.
      _originalLayer             = gameObj.layer;
      _scrimLayerMask            = scrimLayerMask;
      _scrimUnlitShader          = scrimUnlitShader;
      _scrimParticleShaderAdditive  = scrimParticleShaderAdditive;
      _scrimParticleShaderAlpha     = scrimParticleShaderAlpha;

      _spriteRenderer                  = gameObj.GetComponent<SpriteRenderer>();
      if ( _spriteRenderer != null )
      {
         // The tag lookup falls back to "false", so an untagged material is not recorded and Scrim
         // and UnScrim both skip this renderer.
         if ( _spriteRenderer.sharedMaterial.GetTag( "Stencil", false, "false" ) == "true" )
         {
            _originalSpriteRendererMaterial  = _spriteRenderer.sharedMaterial;
         }
      }
      _meshRenderer                    = gameObj.GetComponent<MeshRenderer>();
      if ( _meshRenderer != null )
      {
         if ( _meshRenderer.sharedMaterial.GetTag( "Stencil", false, "false" ) == "true" )
         {
            _originalMeshRendererMaterial    = _meshRenderer.sharedMaterial;
         }
      }

      // Particle renderers are handled only on objects that carry the scrim-allowed tag.
      if ( gameObj.tag == Constants.GameObjectTagScrimAllowed )
      {
         ParticleSystem particleSystem    = gameObj.GetComponent<ParticleSystem>();
         if ( particleSystem != null )
         {
            _particleRenderer                = particleSystem.GetComponent<Renderer>();
            if ( _particleRenderer != null )
            {
               _originalParticleRendererMaterial= _particleRenderer.sharedMaterial;
            }
         }
      }
   }
   #endregion

   #region Public Member Functions
   override public void Scrim()
   {
      _gameObject.layer          = _scrimLayerMask;

      if ( _spriteRenderer != null &&
           _originalSpriteRendererMaterial != null )
      {
         // Reading material gives this renderer its own material instance, so the shared material
         // stays intact for UnScrim to reassign.
         _spriteRenderer.material.SetInt( "_StencilComp", 0 );
      }

      if ( _meshRenderer != null &&
           _originalMeshRendererMaterial != null )
      {
         _meshRenderer.material.shader = _scrimUnlitShader;
      }

      if ( _particleRenderer != null &&
           _originalParticleRendererMaterial != null )
      {
         // Change the shader used so that it will blend with the scrim layer and appear less abrupt (no scrim hardline effect).
         if ( _originalParticleRendererMaterial.shader.name.Contains( "Add" ) )
         {
            // "Add" is checked first, and a shader name containing neither "Add" nor "Alpha" keeps
            // its shader.
            _particleRenderer.material.shader = _scrimParticleShaderAdditive;
         }
         else if ( _originalParticleRendererMaterial.shader.name.Contains( "Alpha" ) )
         {
            _particleRenderer.material.shader = _scrimParticleShaderAlpha;
         }
      }
   }

   override public void UnScrim()
   {
      // Assigning the recorded sharedMaterial replaces the instance created in Scrim.
      _gameObject.layer          = _originalLayer;

      if ( _spriteRenderer != null &&
           _originalSpriteRendererMaterial != null )
      {
         _spriteRenderer.sharedMaterial   = _originalSpriteRendererMaterial;
      }

      if ( _meshRenderer != null &&
           _originalMeshRendererMaterial != null )
      {
         _meshRenderer.sharedMaterial  = _originalMeshRendererMaterial;
      }

      if ( _particleRenderer != null &&
           _originalParticleRendererMaterial != null )
      {
         _particleRenderer.sharedMaterial = _originalParticleRendererMaterial;
      }
   }
   #endregion
}
