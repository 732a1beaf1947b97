/*
 * An X-breaker power animation that fades the weapon trails on the current prop in or out over
 * _fadeTime seconds of unscaled time. The trails are collected from the prop on the first fade and
 * reused afterwards. Each fade runs as its own coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using XftWeapon;
using EvtaTix.Match.Core;

public class XBreakerPowerAnimation : CharacterPowerAnimation
{
	private List<XWeaponTrail> _weaponTrails;

	private void Awake()
	{
		_weaponTrails = new List<XWeaponTrail>();
	}

	protected override void FadeWeapons(bool fadeIn)
	{
		if (_weaponTrails != null)
		{
			// Filled only while empty, so the trails found on the first call are kept.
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
	/// Ramps the trail alpha from 1 to 0, or from 0 to 1, changing it by frame time ÷ _fadeTime
	/// each frame. With _fadeTime 0.25 and 0.05-second frames, the fade takes five frames.
	/// </summary>
	private IEnumerator Fader(bool fadeIn)
	{
		if (!fadeIn)
		{
			float time = 1f;
			while (time > 0)
			{
				for (int i = 0; i < _weaponTrails.Count; i++)
				{
					_weaponTrails[i].MyColor = new Color(_weaponTrails[i].MyColor.r, _weaponTrails[i].MyColor.g, _weaponTrails[i].MyColor.b, time);
				}

				// Unscaled time keeps the fade moving while the time scale is zero.
				time -= Time.unscaledDeltaTime / _fadeTime;
				yield return null;
			}

			// Pins the alpha to exactly 0, since the last step can go below it.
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

			// Pins the alpha to exactly 1, since the last step can go above it.
			for (int i = 0; i < _weaponTrails.Count; i++)
			{
				_weaponTrails[i].MyColor = new Color(_weaponTrails[i].MyColor.r, _weaponTrails[i].MyColor.g, _weaponTrails[i].MyColor.b, 1);
			}
		}
	}
}
