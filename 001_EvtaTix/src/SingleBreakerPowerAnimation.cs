/*
 * A single-breaker power animation. It spawns one highlight effect at the first target instead of
 * walking the affected slots. It fades the weapon trails on the current prop in or out over
 * _fadeTime seconds. Trails are found on the prop once, on the first fade, and then reused. Fading
 * uses unscaled time, so it still runs while the game's time scale is zero.
 */
using System.Collections;
using System.Collections.Generic;
using EvtaTix.Match.Core;
using UnityEngine;
using XftWeapon;

public class SingleBreakerPowerAnimation : CharacterPowerAnimation
{
	private List<XWeaponTrail> _weaponTrails;

	private void Awake()
	{
		_weaponTrails = new List<XWeaponTrail>();
	}

	protected override IEnumerator HighlightTargets(List<Slot> affectedSlots)
	{
		float delay = 0.08f;
		// affectedSlots is ignored; the effect goes at _targets[0] and is destroyed after
		// _timeToLive seconds.
		GameObject go = (GameObject)Instantiate(_pieceHighlightPrefab, _targets[0].transform.position, Quaternion.identity);
		Destroy(go, _timeToLive);
		yield return new WaitForSeconds(delay);
	}

	protected override void FadeWeapons(bool fadeIn)
	{
		if (_weaponTrails != null)
		{
			// The list is filled only while it is empty, so later calls reuse the trails found the
			// first time.
			if (_weaponTrails.Count < 1)
			{
				XWeaponTrail[] trails = _currentProp.GetComponentsInChildren<XWeaponTrail>();
				_weaponTrails.AddRange(trails);
			}

			StartCoroutine(Fader(fadeIn));
		}
	}

	protected override void Death()
	{
		base.Death();
	}

	/// <summary>
	/// Steps the alpha by frame time ÷ _fadeTime. With _fadeTime 0.5 and 0.1-second frames, that is
	/// 0.2 per frame, taking five frames.
	/// </summary>
	private IEnumerator Fader(bool fadeIn)
	{
		if (!fadeIn)
		{
			float time = 1f;
			while(time > 0)
			{
				for (int i = 0; i < _weaponTrails.Count; i++)
				{
					_weaponTrails[i].MyColor = new Color(_weaponTrails[i].MyColor.r, _weaponTrails[i].MyColor.g, _weaponTrails[i].MyColor.b, time);
				}

				time -= Time.unscaledDeltaTime / _fadeTime;
				yield return null;
			}

			// The last step can overshoot below zero, so the alpha is pinned to exactly 0.
			for (int i = 0; i < _weaponTrails.Count; i++)
			{
				_weaponTrails[i].MyColor = new Color(_weaponTrails[i].MyColor.r, _weaponTrails[i].MyColor.g, _weaponTrails[i].MyColor.b, 0);
			}
		}

		if (fadeIn)
		{
			float time = 0f;
			while (time < 1f)
			{
				for (int i = 0; i < _weaponTrails.Count; i++)
				{
					_weaponTrails[i].MyColor = new Color(_weaponTrails[i].MyColor.r, _weaponTrails[i].MyColor.g, _weaponTrails[i].MyColor.b, time);
				}

				time += Time.unscaledDeltaTime / _fadeTime;
				yield return null;
			}

			// The alpha is pinned to exactly 1 after a possible overshoot.
			for (int i = 0; i < _weaponTrails.Count; i++)
			{
				_weaponTrails[i].MyColor = new Color(_weaponTrails[i].MyColor.r, _weaponTrails[i].MyColor.g, _weaponTrails[i].MyColor.b, 1);
			}
		}
	}
}
