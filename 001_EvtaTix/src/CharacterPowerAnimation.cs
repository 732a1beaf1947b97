/*
 * Spawns the selected character under a parent, attaches an optional hand prop, and plays a timed
 * power animation that highlights board slots and fades materials in and out. Start spawns the
 * character and gathers the child materials that have a _Color property, leaving out the tint
 * renderer. It then readies the prop, hides everything at once and schedules Death after
 * _timeToLive seconds. TriggerIntroSequence collects the affected slots and starts the intro
 * coroutine, which runs the highlights alongside the animator triggers. Subclasses override
 * HighlightTargets, FadeWeapons and the other virtual hooks.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using EvtaTix.Match.Core;
using EvtaTix.Utilities;

public class CharacterPowerAnimation : MonoBehaviour
{
	[SerializeField] protected Transform _characterParent = null;
	[SerializeField] protected GameObject _characterProp = null;
	[SerializeField] private bool _leftHandProp = false;
	[SerializeField] protected string _animTrigger = null;
	[SerializeField] protected GameObject _pieceHighlightPrefab = null;
	/// <summary>
	/// Seconds until Death runs; each spawned highlight is also destroyed after this long.
	/// </summary>
	[SerializeField] protected float _timeToLive = 4f;
	[SerializeField] protected string _fxName = null;

	/// <summary>
	/// Materials whose alpha InstantFade and Fade drive; filled in Start, then extended by
	/// ReadyProp.
	/// </summary>
	protected List<Material> _fadeProps;
	protected Renderer _fadeCharacter;
	protected SplitScreenCharacter _ssCharacter;
	/// <summary>
	/// Set to 0.25 in Start, so a full fade takes about a quarter second of unscaled time.
	/// </summary>
	protected float _fadeTime;
	protected GameObject _characterGO;
	protected GameObject _currentProp;
	protected PooledItem<Component> _currentPropFX;
	/// <summary>
	/// Copy of the targets passed to TriggerIntroSequence, kept for subclasses such as the color
	/// breaker that read element 0.
	/// </summary>
	protected BoardBaseObject[] _targets;

	[SerializeField] protected Renderer _tint = null;
	[SerializeField] protected string _pfxAnimTrigger = null;
	[SerializeField] protected Animator _powerAnimator = null;

	public Animator PowerAnimator
	{
		get {
			return _powerAnimator;
		}
	}
	public string AnimTrigger
	{
		get {
			return _animTrigger;
		}
	}
	public string PFXAnimTrigger
	{
		get {
			return _pfxAnimTrigger;
		}
	}

	public float GetLifetime()
	{
		return _timeToLive;
	}
	public GameObject GetPieceHighlightPrefab()
	{
		return _pieceHighlightPrefab;
	}

	public void OverrideParent(Transform newParent)
	{
		_characterParent = newParent;
	}

	protected virtual void Start()
	{
		// SpawnCharacter must run first because ReadyProp needs _ssCharacter, and _fadeProps must
		// exist before ReadyProp adds the prop material.
		SpawnCharacter();
		Renderer[] renderers = GetComponentsInChildren<Renderer>();
		_fadeProps = new List<Material>();
		_fadeTime = 0.25f;
		for (int i = 0; i < renderers.Length; i++)
		{
			for (int j = 0; j < renderers[i].materials.Length; j++)
			{
				// The tint renderer is left out so Fade can handle it separately and cap its alpha
				// at 0.25.
				if (renderers[i].materials[j].HasProperty("_Color") && renderers[i] != _tint)
				{
					_fadeProps.Add(renderers[i].materials[j]);
				}
			}
		}
		ReadyProp();
		// Runs after ReadyProp so the prop material is hidden too, and the prop is switched off.
		InstantFade();
		Invoke("Death", _timeToLive);
	}
	protected virtual void SpawnCharacter()
	{
		GameObject prefab = SingletonGameObject<CharacterManager>.Instance.GetSelectedCharacterPrefab();
		// With no prefab, _characterGO and _ssCharacter stay null, and ReadyProp then skips the
		// prop.
		if (prefab == null)
		{
			DebugLog.LogError("Failed to get the power animator character prefab.");
			return;
		}
		_characterGO = Instantiate(prefab, this.transform.position, Quaternion.identity) as GameObject;
		// Reparented with world position kept, then local position, rotation and scale are reset
		// so it sits exactly at the parent's origin.
		_characterGO.transform.SetParent(_characterParent, true);
		_characterGO.transform.localPosition = Vector3.zero;
		_characterGO.transform.localScale = Vector3.one;
		_characterGO.transform.localEulerAngles = Vector3.zero;
		// Only the first child's hierarchy is moved to the Powerups layer, so the prefab needs at
		// least one child.
		GameObjectUtils.SetGameObjectLayerRecursively(_characterGO.transform.GetChild(0).gameObject, LayerMask.NameToLayer("Powerups"));
		_ssCharacter = _characterGO.GetComponent<SplitScreenCharacter>();
		_ssCharacter.DisableAccessories();
	}
	private void ReadyProp()
	{
		if (_characterProp == null || _ssCharacter == null)
		{
			return;
		}
		_currentProp = Instantiate(_characterProp) as GameObject;
		GameObjectUtils.SetGameObjectLayerRecursively(_currentProp.transform.GetChild(0).gameObject, LayerMask.NameToLayer("Powerups"));
		if (_leftHandProp)
		{
			_ssCharacter.AttachWeaponToLeftHand(_currentProp.transform, true);
		} else
		{
			_ssCharacter.AttachWeaponToRightHand(_currentProp.transform, true);
		}
		_currentProp.transform.localScale = Vector3.one;
		// Only the material of the first renderer found under the prop joins the fade list.
		_fadeProps.Add(_currentProp.GetComponentInChildren<Renderer>().material);
	}

	public virtual void TriggerWinSequence(System.Action endFunc = null) { }

	public void TriggerIntroSequence(BoosterType type, BoardBaseObject[] targets)
	{
		List<BoardBaseObject> affectedTargets = new List<BoardBaseObject>();
		List<Slot> affectedSlots = new List<Slot>();
		_targets = new BoardBaseObject[targets.Length];
        for (int i = 0; i < targets.Length; i++)
        {
        	_targets[i] = targets[i];
        }
		foreach (BoardBaseObject target in targets)
		{
			// GetAffected appends to the shared lists for each target in turn, so overlapping
			// areas can yield repeated slots.
			BonusPiece.GetAffected(target.Info, SingletonGameObject<BoardManager>.Instance.CurrentBoard, affectedTargets, affectedSlots);
		}
		// A free swap highlights only the two swapped slots, so targets must hold at least two
		// elements here.
		if (type == BoosterType.FREE_SWAP)
		{
			affectedSlots.Clear();
			affectedSlots.Add(SingletonGameObject<BoardManager>.Instance.CurrentBoard.GetSlot(targets[0].Info.Row, targets[0].Info.Column));
			affectedSlots.Add(SingletonGameObject<BoardManager>.Instance.CurrentBoard.GetSlot(targets[1].Info.Row, targets[1].Info.Column));
		}
		StartCoroutine(IntroAnimationCoroutine(affectedSlots));
	}

	/// <summary>
	/// Waits 0.08 s only after a highlight is actually spawned, so empty slots add no delay; five
	/// slots with two empty give three highlights, about 0.24 s.
	/// </summary>
	protected virtual IEnumerator HighlightTargets(List<Slot> affectedSlots)
	{
		float delay = 0.08F;
		for (int i = 0; i < affectedSlots.Count; i++)
		{
			if (HighlightPieceInSlot(affectedSlots[i]))
			{
				yield return new WaitForSeconds(delay);
			}
		}
	}
	private IEnumerator IntroAnimationCoroutine(List<Slot> affectedSlots)
	{
		if (_pieceHighlightPrefab != null)
		{
			// Started as a separate coroutine, so highlighting runs in parallel with the triggers
			// below.
			StartCoroutine(HighlightTargets(affectedSlots));
		}
		_powerAnimator.SetTrigger(_pfxAnimTrigger);
		yield return new WaitForSeconds(0.1F);
		// The character trigger fires 0.1 s after the effect trigger and needs an Animator on
		// _characterGO.
		if (!string.IsNullOrEmpty(_animTrigger))
		{
			Animator anim = _characterGO.GetComponent<Animator>();
			anim.SetTrigger(_animTrigger);
		}
	}

	public void FadeOut()
	{
		StartCoroutine(Fade(false));
	}
	public void FadeIn()
	{
		StartCoroutine(Fade(true));
	}
	public void FadeWeaponTrailsOut()
	{
		FadeWeapons(false);
	}
	public void FadeWeaponTrailsIn()
	{
		FadeWeapons(true);
	}
	public void TurnOnAttachments()
	{
		if (_currentProp != null)
		{
			_currentProp.SetActive(true);
		}
	}
	public void TurnOffAttachments()
	{
		if (_currentProp != null)
		{
			_currentProp.SetActive(false);
		}
	}
	public void TurnOnAttachmentFX()
	{
		if (_currentProp != null && !string.IsNullOrEmpty(_fxName))
		{
			// The pooled effect is parented to the prop so it follows the hand;
			// TurnOffAttachmentFX returns it with no delay.
			_currentPropFX = SingletonGameObject<PoolingManager>.Instance.GetObjectFromPool(_fxName, _currentProp.transform.position, default(Quaternion));
			_currentPropFX.MyObject.transform.SetParent(_currentProp.transform);
			_currentPropFX.MyObject.transform.localScale = Vector3.one;
		}
	}
	public void TurnOffAttachmentFX()
	{
		if (_currentPropFX != null)
		{
			_currentPropFX.ReturnToPool(0f);
		}
	}

	public void InstantFade()
	{
		for (int i = 0; i < _fadeProps.Count; i++)
		{
			_fadeProps[i].SetColor("_Color", new Color(_fadeProps[i].color.r, _fadeProps[i].color.g, _fadeProps[i].color.b, 0f));
		}
		SetFadeCharacterAlpha(0f);
		_tint.material.SetColor("_Color",  new Color(_tint.material.color.r, _tint.material.color.g, _tint.material.color.b, 0f));
		FadeWeapons(false);
		TurnOffAttachments();
	}
	private void SetFadeCharacterAlpha(float alpha)
	{
		// Does nothing while _fadeCharacter is null.
		if (_fadeCharacter != null)
		{
			Color tempColor = new Color(_fadeCharacter.material.color.r,  _fadeCharacter.material.color.g,  _fadeCharacter.material.color.b, alpha);
			_fadeCharacter.material.SetColor("_Color", tempColor);
		}
	}
	protected virtual void FadeWeapons(bool fadeIn) { }

	protected virtual void Death()
	{
		Destroy(gameObject);
	}

	/// <summary>
	/// Returns true only when the slot exists and the current board holds a piece in it.
	/// </summary>
	protected bool HighlightPieceInSlot(Slot slot)
	{
		if (slot != null && SingletonGameObject<BoardManager>.Instance.CurrentBoard.GetPiece(slot) != null)
		{
			GameObject highlight = Instantiate(_pieceHighlightPrefab, slot.transform.position, Quaternion.identity) as GameObject;
			Destroy(highlight, _timeToLive);
			return true;
		}
		return false;
	}

	private IEnumerator Fade(bool fadeIn)
	{
		// Fading out, i drops by unscaledDeltaTime / _fadeTime each frame; at 60 fps that is about
		// 0.067, roughly 15 frames. Unscaled time keeps the fade running when timeScale is 0.
		if (!fadeIn)
		{
			float i = 1f;
			while (i > 0f)
			{
				if (_fadeProps != null && _fadeProps.Count > 0)
				{
					for (int j = 0; j < _fadeProps.Count; j++)
					{
						float alphaVal = i;
						// Each alpha becomes the smaller of i and its current value, so fading out
						// never brightens a material that is already dimmer.
						if (alphaVal > _fadeProps[j].color.a)
						{
							alphaVal = _fadeProps[j].color.a;
						}
						_fadeProps[j].SetColor("_Color", new Color(_fadeProps[j].color.r, _fadeProps[j].color.g, _fadeProps[j].color.b, alphaVal));
					}
				}
				SetFadeCharacterAlpha(i);
				i -= Time.unscaledDeltaTime / _fadeTime;
				float temp = i;
				if (temp > _tint.material.color.a)
				{
					temp = _tint.material.color.a;
				}
				_tint.material.SetColor("_Color",  new Color(_tint.material.color.r, _tint.material.color.g, _tint.material.color.b, temp));
				yield return null;
			}
			// The loop can stop at a small positive alpha, so every alpha is snapped to exactly 0
			// here.
			if (_fadeProps != null && _fadeProps.Count > 0)
			{
				for (int j = 0; j < _fadeProps.Count; j++)
				{
					_fadeProps[j].SetColor("_Color", new Color(_fadeProps[j].color.r, _fadeProps[j].color.g, _fadeProps[j].color.b, 0f));
				}
			}
			SetFadeCharacterAlpha(0f);
			_tint.material.SetColor("_Color",  new Color(_tint.material.color.r, _tint.material.color.g, _tint.material.color.b, 0f));
		}
		if (fadeIn)
		{
			float i = 0f;
			while (i < 1f)
			{
				if (_fadeProps != null && _fadeProps.Count > 0)
				{
					for (int j = 0; j < _fadeProps.Count; j++)
					{
						// Fading in sets alpha straight to i, and i is below 1 whenever this line
						// runs.
						_fadeProps[j].SetColor("_Color", new Color(_fadeProps[j].color.r, _fadeProps[j].color.g, _fadeProps[j].color.b, i));
					}
				}
				SetFadeCharacterAlpha(i);
				i += Time.unscaledDeltaTime / _fadeTime;
				float temp = i;
				// The tint rises with the others but is capped at 0.25; the final values below are
				// 1 for the materials and 0.25 for the tint.
				if (temp > 0.25f)
				{
					temp = 0.25f;
				}
				_tint.material.SetColor("_Color",  new Color(_tint.material.color.r, _tint.material.color.g, _tint.material.color.b, temp));
				yield return null;
			}
			if (_fadeProps != null && _fadeProps.Count > 0)
			{
				for (int j = 0; j < _fadeProps.Count; j++)
				{
					_fadeProps[j].SetColor("_Color", new Color(_fadeProps[j].color.r, _fadeProps[j].color.g, _fadeProps[j].color.b, 1f));
				}
			}
			SetFadeCharacterAlpha(1f);
			_tint.material.SetColor("_Color",  new Color(_tint.material.color.r, _tint.material.color.g, _tint.material.color.b, 0.25f));
		}
	}
}
