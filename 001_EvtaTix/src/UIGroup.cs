using UnityEngine;
using UnityEngine.UI;

using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Holds objects that need to be grouped together as far as disabling the entire 
/// element at one. For example, a panel that requires a strategy board, timer and turn meter
/// </summary>
public class UIGroup : MonoBehaviour
{
    private Transform _thisTransform;
    public Transform CachedTransform
    {
        get
        {
            return _thisTransform;
        }
    }

    /// <summary>
    /// The CanvasGroup on this object; its alpha drives fading and IsFaded.
    /// </summary>
    private CanvasGroup _thisGroup;

    /// <summary>
    /// Seconds for a full 0-to-1 fade, set in Awake.
    /// </summary>
    private float _fadeDuration;

	/// <summary>
	/// While true, new fade requests do not start a coroutine and just run their callback.
	/// </summary>
	private bool _isFading;
	public bool IsFaded
	{
		get
		{
			// Below 0.1 counts as faded, so a group near the end of a fade-out already reports
			// faded.
			return (_thisGroup.alpha < 0.1f);
		}
	}

	private Coroutine _fadeCoroutine;

    /// <summary>
    /// Particle systems stopped by a fade-out, replayed when the next fade-in completes.
    /// </summary>
    private ParticleSystem[] _activeParitcles;

	#region Mono Behaviour Functions

	void Awake()
	{
		_thisTransform = GetComponent<Transform>();
		_thisGroup = GetComponent<CanvasGroup>();

        _fadeDuration = 0.5f;
		_isFading = false;
        _activeParitcles = null;
	}

	#endregion

	#region Panel Control Functions

	/// <summary>
	/// To be called any time this panel gets opened, it will stop all coroutines 
    /// and ensure it is in a valid state to be reopened
	/// </summary>
	public void Reset()
	{
		// Stopping the coroutine means the interrupted fade never calls its endFunc.
		if (_fadeCoroutine != null)
		{
			StopCoroutine(_fadeCoroutine);
			_fadeCoroutine = null;
		}	
		_isFading = false;
        // Dropping the list means particles stopped by an interrupted fade-out are not restarted
        // by a later fade-in.
        _activeParitcles = null;

        if (_thisGroup != null)
        {
            _thisGroup.alpha = 1.0f;
        }
	}

	#endregion

	#region Group Functions

	/// <summary>
	/// Called when the group is told to dispose of itself
	/// </summary>
	public void ClearAll()
	{	
		List<Transform> allChildren = GetChildren();

		foreach(Transform child in allChildren)
		{
			// Destroy is deferred to the end of the frame, so the children still exist during this
			// frame.
			Destroy(child.gameObject);
		}
	}

    public void RemoveChild(string childName)
    {
        List<Transform> allChildren = GetChildren();

        foreach(Transform child in allChildren)
        {
            if (child.name == childName)
            {
                Destroy(child.gameObject);
                // Only the first child with this name is destroyed.
                break;
            }
        }
    }

	/// <summary>
	/// Gets the children details, specifically used after ClearAll has been called
	/// </summary>
	/// <returns>The children data</returns>
	public List<Transform> GetChildren()
	{
        if(_thisTransform == null)
        {
            _thisTransform = GetComponent<Transform>();
        }

		List<Transform> allChildren = new List<Transform>();
        
		foreach(Transform child in _thisTransform)
		{
            // Children tagged Persistent are skipped, so ClearAll and RemoveChild leave them in
            // place.
            if (child != _thisTransform && !child.CompareTag("Persistent"))
            {
                allChildren.Add(child);
            }	
		}

		return allChildren;
	}

	#endregion


	#region Group Fader Functions

	/// <summary>
	/// Called when you want the group to fade in, can be used publically or internally
	/// The optional end param allows an Action to be passed in that is run at the end of
	/// the fade
	/// </summary>
	/// <param name="endFunc">what fucntion to call when we have finished fading in</param>
	public void FadeGroupIn(System.Action endFunc = null)
	{
		// Starts only when no fade runs and alpha is below 1; otherwise endFunc runs at once.
		if (!_isFading && _thisGroup.alpha < 1.0f)
		{
			_fadeCoroutine = StartCoroutine(Fade(true, endFunc));
		}
		else
		{
			if (endFunc != null)
				endFunc();
		}
	}

	/// <summary>
	/// Called when you want the group to fade out, can be used publically or internally
	/// The optional end param allows an Action to be passed in that is run at the end of
	/// the fade
	/// </summary>
	/// <param name="endFunc">what fucntion to call when we have finished fading out</param>
	public void FadeGroupOut(System.Action endFunc = null)
	{
		// Fades out only from full alpha; a partly transparent group just gets endFunc called.
		if (!_isFading && _thisGroup.alpha >= 1.0f)
		{
			_fadeCoroutine = StartCoroutine(Fade(false, endFunc));
		}
		else
		{
			if (endFunc != null)
				endFunc();
		}
	}

	/// <summary>
	/// A coroutine that handles makes the overall alpha of the group fade
	/// </summary>
	/// <param name="fadeIn"></param>
	/// <param name="endFunc"></param>
	/// <returns></returns>
	IEnumerator Fade(bool fadeIn, System.Action endFunc = null)
	{
		_isFading = true;
		// Starts from the end value, not the current alpha, so a group at 0.5 fading in jumps to 0
		// first.
		float alpha = (fadeIn) ? 0.0f : 1.0f;

        if (!fadeIn)
        {
            // Stopped, cleared and remembered so the next fade-in can replay them.
            _activeParitcles = _thisGroup.GetComponentsInChildren<ParticleSystem>();
            for (int i = 0; i < _activeParitcles.Length; i++)
            {
                if (_activeParitcles[i] != null)
                {
                    _activeParitcles[i].Stop();
                    _activeParitcles[i].Clear();
                }
            }
        }

		while ((fadeIn) ? alpha < 1.0f : alpha > 0.0f)
		{
			yield return null;
			
			if (fadeIn)
			{
				// Unscaled time keeps fades running when Time.timeScale is 0; with 0.5 s at 60 fps
				// each frame adds about 0.033.
				alpha += Time.unscaledDeltaTime/_fadeDuration;
			}
			else if (!fadeIn)
			{
				alpha -= Time.unscaledDeltaTime/_fadeDuration;
			}
			_thisGroup.alpha = alpha;
		}

		// Snaps to the exact end value, since the last step overshoots.
		_thisGroup.alpha = ((fadeIn) ? 1.0f : 0.0f);

        if (fadeIn && _activeParitcles != null)
        {
            for (int i = 0; i < _activeParitcles.Length; i++)
            {
                if (_activeParitcles[i] != null)
                {
                    _activeParitcles[i].Play();
                }
            }
            _activeParitcles = null;
        }

        // Cleared before endFunc so the callback can start another fade.
        _isFading = false;

		if (endFunc != null)
			endFunc();

		_fadeCoroutine = null;
	}

	#endregion
}
