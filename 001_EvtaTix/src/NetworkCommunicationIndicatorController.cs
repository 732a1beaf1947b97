using System.Collections.Generic;
using UnityEngine;
using TorneVik.Client.Services;

public class NetworkCommunicationIndicatorController : MonoBehaviour
{
	[SerializeField]
	private RectTransform _visuals;

	[SerializeField]
	private float _alphaTweenDuration = 1f;

	/// <summary>
	/// A set of request ids: a duplicate start counts once, and finishing an unknown id changes
	/// nothing.
	/// </summary>
	private HashSet<string> _activeRequestIds = new HashSet<string>();

	void Start()
	{
		// Initially disable visuals to get the reference and animate the alpha.
		_visuals.gameObject.SetActive(false);

		// Bind to network events to start receiving data.
		NetworkService.NetworkRequestStarted += HandleRequestStarted;
		NetworkService.NetworkRequestFinished += HandleRequestFinished;

		UpdateVisuals();
	}

	void OnDestroy()
	{
		// Unbind from network events so no handler runs on a destroyed indicator.
		NetworkService.NetworkRequestStarted -= HandleRequestStarted;
		NetworkService.NetworkRequestFinished -= HandleRequestFinished;
	}

	void HandleRequestStarted(NetworkRequestStartedEventArgs networkRequestStarted)
	{
		_activeRequestIds.Add(networkRequestStarted.Request.Id);

		UpdateVisuals();
	}

	void HandleRequestFinished(NetworkRequestFinishedEventArgs networkRequestFinished)
	{
		_activeRequestIds.Remove(networkRequestFinished.RequestId);

		UpdateVisuals();
	}

	void UpdateVisuals()
	{
		var active = _activeRequestIds.Count > 0;

		if (active)
		{
			// Enabled before the fade-in, because the tween cannot be seen on an inactive object.
			_visuals.gameObject.SetActive(true);
		}

		// Cancels any running fade so a new request during fade-out does not get hidden by the old
		// completion callback.
		LeanTween.cancel(_visuals);

		var targetAlpha = active ? 1f : 0f;
		LeanTween.alpha(_visuals, targetAlpha, _alphaTweenDuration).setOnComplete(() =>
		{
			// Disabled only after a fade-out, so an idle indicator costs no drawing.
			if (!active)
			{
				_visuals.gameObject.SetActive(false);
			}
		});
	}
}
