/*
 * Fades a full-screen image, and on request separate sub-fader images, through one shared Fade
 * coroutine that steps alpha toward 0 or 1. The main fade keeps a state and a coroutine handle, so
 * an opposite request stops the running fade and continues from the current alpha. Sub fades are
 * guarded only by each fader's IsFading flag.
 */
using System;
using System.Collections; 
using UnityEngine; 
using UnityEngine.UI; 
 
public class ScreenFader : SingletonGameObject<ScreenFader> 
{ 
	private enum FadingState 
	{ 
		NotFading = 0,
		FadingOutToOpaque = 1,
		FadingInToTransparent = 2
	} 
	public GameObject Container; 
	public Image FadeImage; 
	private Coroutine _fadeCoroutine; 
	private Transform _thisTransform; 
	private SubScreenFader _currentSubFader; 
	private FadingState _fadingState; 
	private bool _isOpaque; 
	public bool StartClear = true; 
	public bool IsFading
	{
		get
		{
			return _fadingState != FadingState.NotFading;
		}
	}

	public bool IsOpaque
	{
		get
		{
			return _isOpaque;
		}
	}

	public Transform CachedTransform
	{
		get
		{
			return _thisTransform;
		}
	}

	/// <summary>
	/// StartClear picks the initial look: a hidden container with a clear image, or an active
	/// container with a black image, and _isOpaque is set to match.
	/// </summary>
	private void Awake()
	{
		_thisTransform = GetComponent<Transform>();
		_currentSubFader = null;
		_fadingState = FadingState.NotFading;
		if (StartClear)
		{
			Container.SetActive(false);
			FadeImage.color = Color.clear;
			_isOpaque = false;
		}
		else
		{
			Container.SetActive(true);
			FadeImage.color = Color.black;
			_isOpaque = true;
		}
	}

	public void FadeOutToOpaque(Action endFunc = null, float duration = 0.75f)
	{
		// A repeat request in the same direction is ignored. An opposite request stops the running
		// coroutine, so that fade's endFunc never runs.
		if (_fadingState != FadingState.FadingOutToOpaque)
		{
			if (_fadeCoroutine != null)
			{
				StopCoroutine(_fadeCoroutine);
			}
			// The container is shown before fading starts. Only a finished transparent fade hides
			// it again.
			Container.SetActive(true);
			_fadingState = FadingState.FadingOutToOpaque;
			_fadeCoroutine = StartCoroutine(Fade(true, true, endFunc, duration));
		}
	}

	public void FadeInToTransparent(Action endFunc = null, float duration = 0.75f)
	{
		if (_fadingState != FadingState.FadingInToTransparent)
		{
			if (_fadeCoroutine != null)
			{
				StopCoroutine(_fadeCoroutine);
			}
			_fadingState = FadingState.FadingInToTransparent;
			_fadeCoroutine = StartCoroutine(Fade(false, true, endFunc, duration));
		}
	}

	public void SubFadeOutToOpaque(SubScreenFader fader, Action endFunc = null, float duration = 0.75f)
	{
		if (!fader.IsFading)
		{
			fader.IsFading = true;
			// Fade reads this field once when it starts, so a later sub request does not redirect
			// a sub fade already running.
			_currentSubFader = fader;
			StartCoroutine(Fade(true, false, endFunc, duration));
		}
	}

	public void SubFadeInToTransparent(SubScreenFader fader, Action endFunc = null, float duration = 0.75f)
	{
		if (!fader.IsFading)
		{
			fader.IsFading = true;
			_currentSubFader = fader;
			StartCoroutine(Fade(false, false, endFunc, duration));
		}
	}

	private IEnumerator Fade(bool fadeIn, bool thisFade, Action endFunc = null, float duration = 0.75f)
	{
		// Starting from the image's current alpha lets an interrupted fade continue. With duration
		// 0.75 and alpha 0.4, reaching 1 takes 0.6 × 0.75 = 0.45 seconds.
		float alpha = 0f;
		SubScreenFader subFader = _currentSubFader;
		if (thisFade)
		{
			alpha = FadeImage.color.a;
		}
		else if (!thisFade && subFader != null)
		{
			alpha = subFader.FadeImage.color.a;
		}
		else
		{
			alpha = (fadeIn ? 0f : 1f);
		}
		if (fadeIn)
		{
			while (alpha < 1f)
			{
				yield return null;
				// Unscaled time keeps fades running while the time scale is zero.
				alpha += Time.unscaledDeltaTime / duration;
				if (alpha > 1f)
				{
					alpha = 1f;
				}
				if (thisFade)
				{
					UpdateImage(new Color(FadeImage.color.r, FadeImage.color.g, FadeImage.color.b, alpha));
				}
				else if (!thisFade && subFader != null)
				{
					subFader.UpdateImage(alpha);
				}
			}
			if (thisFade)
			{
				_isOpaque = true;
			}
		}
		else if (!fadeIn)
		{
			while (alpha > 0f)
			{
				yield return null;
				alpha -= Time.unscaledDeltaTime / duration;
				if (alpha < 0f)
				{
					alpha = 0f;
				}
				if (thisFade)
				{
					UpdateImage(new Color(FadeImage.color.r, FadeImage.color.g, FadeImage.color.b, alpha));
				}
				else if (!thisFade && subFader != null)
				{
					subFader.UpdateImage(alpha);
				}
			}
			if (thisFade)
			{
				_isOpaque = false;
				Container.SetActive(false);
			}
		}
		if (thisFade)
		{
			_fadingState = FadingState.NotFading;
			_fadeCoroutine = null;
		}
		else if (!thisFade && subFader != null)
		{
			// A sub fade with no fader changes no image but still waits out its duration before
			// calling endFunc.
			subFader.IsFading = false;
		}
		if (endFunc != null)
		{
			endFunc();
		}
	}

	private void UpdateImage(Color color)
	{
		FadeImage.color = color;
	}
}
