using UnityEngine;
using System.Collections;
using EvtaTix.Utilities;

public class CharacterAnimationEvent : GameEvent
{
	public string Name;
	public CharacterAnimationEvent(string name)
	{
		this.Name = name;
	}
}

/// <summary>
/// This component should be attached to a character prefab. Task of this script to play
/// animations on call.
/// </summary>
public class SplitScreenCharacter : MonoBehaviour
{
	#region Member Variables
	/// <summary>
	/// Name of the character (Diver, Hacker).
	/// </summary>
	[SerializeField]
	protected string _characterName;

	/// <summary>
	/// Renderer of the character. This will allow us to change its visibility and material.
	/// </summary>
	[SerializeField]
	private Renderer _characterRenderer;

	/// <summary>
	/// Material to use when the character's power is being highlighted. Will make
	/// a critter and the character glow.
	/// </summary>
	[SerializeField]
	private Material _powerMaterial;

	#region Balloon Attachments
	/// <summary>
	/// Bone attachment for the right hand.
	/// </summary>
	[SerializeField]
	private Transform _rightAttachPoint;
	
	/// <summary>
	/// Bone attachment for the left hand.
	/// </summary>
	[SerializeField]
	private Transform _leftAttachPoint;
	#endregion
	
	/// <summary>
	/// Accessory mesh renderers, like headphones and the iPod.
	/// They will also get disabled when the character is not visible.
	/// </summary>
	[SerializeField]
	private MeshRenderer[] _accessories;
	
	/// <summary>
	/// A <see cref="CharacterAbility"/> allows us to know what power this character currently has.
	/// It is public because it needs to be set by the <see cref="SplitScreenController" />
	/// </summary>
	public CharacterAbility AbilityPower;
	
	/// <summary>
	/// How fast the character moves around.
	/// </summary>
	public float MoveSpeed;
	
	/// <summary>
	/// Our animator component. Used to set triggers.
	/// </summary>
	private Animator _animator;
	
	/// <summary>
	/// CharacterPowerAnimation component attached to the same game object
	/// as Animator. Used for character's unique powers.
	/// </summary>
	private CharacterPowerAnimation _charPowerAnimation;

	/// <summary>
	/// Flag determining a popup version of character.
	/// </summary>
	private bool _isPopupCharacter;
	#endregion
	
	
	#region properties
	/// <summary>
	/// Public access to private variable _characterName.
	/// Useful in other classes where we can tell whether we already 
	/// set a particular valid character game object.
	/// </summary>
	public string Name
	{
		set { _characterName = value; }
		get { return _characterName; }
	}
	
	/// <summary>
	/// Getter for the animator. If it was not set initially, we will
	/// set it in this method.
	/// </summary>
	public Animator GetCharacterAnimator()
	{
		// The animator is looked up lazily and cached. The object itself is searched first, then
		// its direct children, stopping at the first hit.
		if (_animator != null)
			return _animator;
		else
		{
			_animator = GetComponent<Animator>();
			if (_animator == null) // in rare cases the PG could contain the animator on the child object.
			{
				for (int i = 0; i < transform.childCount && _animator == null; ++i) // usually a single direct descendant.
					_animator = transform.GetChild(i).GetComponent<Animator>();
			
			}
		}

		return _animator;
	}
	#endregion

	#region Character Animations
	void Start()
	{
		GetCharacterAnimator();
		
		if (_animator == null)
			DebugLog.LogError("Couldn't find animator on this character!");

		SetupCharacterSettings();
	}

	#region Battle
	/// <summary>
	/// Triggers specific animation.
	/// </summary>
	public void TriggerAnimation(string anim)
	{
		if (_animator == null) // Animator was null in Start()
		{
			GetCharacterAnimator();
		}
		
		if (_animator != null)
		{
			_animator.SetTrigger(anim);
		}
	}
		

	/// <summary>
	/// Used when start level marker happens
	/// </summary>
	public void StartLevelMarkerRun()
	{
		TriggerAnimation("enter run");
	}

	/// <summary>
	/// Used when end level marker happens
	/// </summary>
	public void StopLevelMarkerRun()
	{
		TriggerAnimation("exit run");
	}

	/// <summary>
	/// Tells rigging script to change the mode to campfire state
	/// </summary>
	public void EnterCampfireAnimationMode()
	{
		TriggerAnimation("mode_campfire");
	}


	/// <summary>
	/// Used for balloon projectiles.
	/// </summary>
	public void AttachWeaponToRightHand(Transform attachment, bool orient = false)
	{
		if (_rightAttachPoint != null)
		{
			attachment.SetParent(_rightAttachPoint);
			attachment.localPosition = Vector3.zero;
			if (orient)
				attachment.localEulerAngles = Vector3.zero;
		}
	}

	/// <summary>
	/// Used for balloon projectiles.
	/// </summary>
	public void AttachWeaponToLeftHand(Transform attachment, bool orient = false)
	{
		if (_leftAttachPoint != null)
		{
			attachment.SetParent(_leftAttachPoint);
			attachment.localPosition = Vector3.zero;
			if (orient)
				attachment.localEulerAngles = Vector3.zero;
		}
	}

	/// <summary>
	/// Used to destroy any weapon attachments, balloon projectiles, and other gameobjects.
	/// </summary>
	public void ClearWeapon()
	{
		if (_rightAttachPoint != null && _rightAttachPoint.childCount > 0)
			Destroy(_rightAttachPoint.GetChild(0).gameObject);
		
		if (_leftAttachPoint != null && _leftAttachPoint.childCount > 0)
			Destroy(_leftAttachPoint.GetChild(0).gameObject);
	}


	public void EnableAccessories()
	{
		// This assumes that no entry of _accessories is null.
		foreach(MeshRenderer mesh in _accessories)
			mesh.enabled = true;
	}

	public void DisableAccessories()
	{
		foreach(MeshRenderer mesh in _accessories)
			mesh.enabled = false;
	}

		
	public void TriggerAnimationEvent(string eventName)
	{
		Events.Instance.Raise (new CharacterAnimationEvent (eventName));
	}
	
	#endregion

	#region General-Purpose


	/// <summary>
	/// Call to fade this behind gui map scene dimming panel.
	/// </summary>
	private void SetMaterialForFadeIn(Material mat)
	{
		// Switches the material to alpha blending, with curved world off. The alpha starts at 0 so
		// the first frame of the intro is invisible.
		mat.SetFloat("_UseAlpha", 1f);
		mat.SetFloat("_UseCW", 0f);

		mat.SetFloat("_LightIntensity", 1.5f);
		mat.SetFloat("_ShadowIntensity", 0.5f);
		mat.SetFloat("_LightX", -1f);
		mat.SetFloat("_LightZ", -1f);
		mat.SetFloat("_Alpha", 0f);
		
		// Alpha Blending
		mat.SetFloat("_SrcBlend", 5f);
		mat.SetFloat("_DstBlend", 10f);
	}

	
	/// <summary>
	/// Fades the character.
	/// </summary>
	public void PopupFadeIn()
	{
		// This must be set before Start runs, so that SetupCharacterSettings does not overwrite
		// the popup's fade material.
		_isPopupCharacter = true;

		SetMaterialForFadeIn(_characterRenderer.material);
		// The renderers stay hidden until PopupIntro re-enables them after its initial delay.
		_characterRenderer.enabled = false;
		
		foreach(MeshRenderer mesh in _accessories)
		{
			SetMaterialForFadeIn(mesh.material);
			mesh.enabled = false;
		}

		TriggerAnimation("popup");
		// Started by name so that it can be started as a string coroutine.
		StartCoroutine ("PopupIntro");
	}

	
	private void ConfigureShaderFade()
	{
		// Unlike SetMaterialForFadeIn, this leaves _Alpha and the accessories untouched, so only
		// the body fades.
		Material mat = _characterRenderer.material;
		
		mat.SetFloat("_UseAlpha", 1f);
		mat.SetFloat("_UseCW", 0f);
		
		mat.SetFloat("_LightIntensity", 1.5f);
		mat.SetFloat("_ShadowIntensity", 0.5f);
		mat.SetFloat("_LightX", -1f);
		mat.SetFloat("_LightZ", -1f);
		
		// Alpha Blending
		mat.SetFloat("_SrcBlend", 5f);
		mat.SetFloat("_DstBlend", 10f);
	}


	/// <summary>
	/// Tells this splitscreencharacter to fade out and self destruct when done.
	/// </summary>
	public void AlphaFadeOut()
	{
		ConfigureShaderFade();
		// The negative speed makes AlphaFadeCoroutine step downward. For example, at -4 per
		// second, going from 1 to 0 takes about 0.25 s of unscaled time.
		StartCoroutine(AlphaFadeCoroutine(1f, 0f, -4f, true));
	}

	public void AlphaFadeIn()
	{
		ConfigureShaderFade();
		StartCoroutine(AlphaFadeCoroutine(0f, 1f, 4f, false));
	}

	/// <summary>
	/// Sets the alpha.
	/// </summary>
	public void SetAlpha(float a)
	{
		_characterRenderer.material.SetFloat("_Alpha", a);
	}


	/// <summary>
	/// Fades the character out.
	/// </summary>
	public void PopupFadeOut()
	{
		StartCoroutine ("PopupOutro");
	}
	#endregion
	#endregion

	#region Coroutines
	/// <summary>
	/// Plays fade-in animation. Animates fade in-glow. Alpha of characters fades from
	/// zero to 1.
	/// </summary>
	private IEnumerator PopupIntro()
	{
		// The delay uses scaled time, while the fade itself uses unscaled time, so it keeps
		// running while the game is paused.
		yield return new WaitForSeconds(0.5f); // wait for character init
		
		_characterRenderer.enabled = true;
		EnableAccessories();
		
		float alpha = 0.0f; // alpha can not be negative
		while (alpha < 1f)
		{
			_characterRenderer.material.SetFloat("_Alpha", alpha);
			foreach(MeshRenderer mesh in _accessories)
			{
				mesh.material.SetFloat("_Alpha", alpha);
			}
			// At 3 per second, a full fade takes about 0.33 s. The last step can overshoot 1
			// before the loop exits.
			alpha += Time.unscaledDeltaTime * 3f; // we want it to be not too fast. About 0.3 secs
			yield return null;
		}
		
		// The body ends at 1.5 rather than 1, while the accessories keep the last value of the
		// loop.
		_characterRenderer.material.SetFloat("_Alpha", 1.5f);
	}
	
	
	/// <summary>
	/// Gradually decreasing the alpha of the character until it is zero. Then
	/// destroys this game object (popup object).
	/// </summary>
	private IEnumerator PopupOutro()
	{		
		// we won't destroy this object when the renderer is deactivated.
		if (_characterRenderer != null)
		{ 
			// Same logic as in intro. Just reversed.
			float alpha = 1f;
			
			while (alpha > 0f)
			{
				_characterRenderer.material.SetFloat("_Alpha", alpha);
				foreach(MeshRenderer mesh in _accessories)
				{
					mesh.material.SetFloat("_Alpha", alpha);
				}
				alpha -= Time.unscaledDeltaTime * 4f;
				yield return null;
			}
			
			_characterRenderer.material.SetFloat("_Alpha", 0f);
		}
		
		// The object is destroyed even when there is no renderer to fade.
		DestroyObject(this.gameObject);
	}


	private IEnumerator AlphaFadeCoroutine(float beginAlpha, float endAlpha, float speed, bool destroyOnComplete)
	{
		float totalFade = Mathf.Abs(endAlpha - beginAlpha);
		// The remaining distance always shrinks by the absolute size of each step, whatever the
		// direction. For example, with begin 1, end 0 and speed -4, totalFade drops by 4×dt each
		// frame.
		float modifier = speed > 0 ? 1f : -1f;

		if (_characterRenderer != null)
		{
			float alpha = beginAlpha;

			// A speed of 0 never reduces totalFade, so the loop would never end. Equal begin and
			// end values skip the loop.
			while(totalFade > 0f)
			{
				_characterRenderer.material.SetFloat("_Alpha", alpha);

				float delta = Time.unscaledDeltaTime * speed;
				alpha += delta;
				totalFade -= delta * modifier;
				yield return null;
			}

			// The final value is set exactly, so the overshoot from the last step is removed.
			_characterRenderer.material.SetFloat("_Alpha", endAlpha);
		}

		if (destroyOnComplete)
		{
			DestroyObject(this.gameObject);
		}
	}

	#endregion

	/// <summary>
	/// An render should already exists on this charactergo. Use this
	/// method to disable/enable its rendering.
	/// </summary>
	public void SetRenderingEnabled(bool shouldRender)
	{
		_characterRenderer.enabled = shouldRender;
	}

	/// <summary>
	/// Sets up character cw, alpha and light settings when instantiated in battle mode
	/// </summary>
	private void SetupCharacterSettings()
	{
		// Popup characters keep their fade material. Other characters copy the scene's
		// CharacterSettings, if there is one, onto the body and each accessory.
		if (!_isPopupCharacter)
		{
			CharacterSettings charSettings = GameObject.FindObjectOfType (typeof(CharacterSettings)) as CharacterSettings;

			// Character settings will exist in the scene if we started from the intro match play scene.
			if (charSettings != null)
			{
				Material mat = _characterRenderer.material;
				mat.SetFloat("_UseCW", charSettings.UseCurvedWorld ? 1f : 0f);
				mat.SetFloat("_UseAlpha", charSettings.UseAlpha ? 1f : 0f);
				mat.SetFloat("_UseLP", charSettings.UseLightProbes ? 1f : 0f);
				mat.SetFloat("_Alpha", charSettings.Alpha);
				mat.SetFloat("_LightIntensity", charSettings.LightIntensity);
				mat.SetFloat("_ShadowIntensity", charSettings.ShadowIntensity);
				// LightX and LightZ are truncated to whole numbers before they reach the shader.
				mat.SetFloat("_LightX", (int)charSettings.LightX);
				mat.SetFloat("_LightZ", (int)charSettings.LightZ);
				mat.SetColor("_ShadowColor", charSettings.ShadowColor);

				foreach(MeshRenderer accessory in _accessories)
				{
					mat = accessory.material;
					mat.SetFloat("_UseCW", charSettings.UseCurvedWorld ? 1f : 0f);
					mat.SetFloat("_UseAlpha", charSettings.UseAlpha ? 1f : 0f);
					mat.SetFloat("_UseLP", charSettings.UseLightProbes ? 1f : 0f);
					mat.SetFloat("_Alpha", charSettings.Alpha);
					mat.SetFloat("_LightIntensity", charSettings.LightIntensity);
					mat.SetFloat("_ShadowIntensity", charSettings.ShadowIntensity);
					mat.SetFloat("_LightX", (int)charSettings.LightX);
					mat.SetFloat("_LightZ", (int)charSettings.LightZ);
					mat.SetColor("_ShadowColor", charSettings.ShadowColor);
				}
			}
		}
	}


	/// <summary>
	/// Get the Renderer component of the character gameobject
	/// </summary>
	public SkinnedMeshRenderer GetRenderer()
	{
		// Returns null when the renderer is not a SkinnedMeshRenderer.
		return _characterRenderer as SkinnedMeshRenderer;
	}
}
