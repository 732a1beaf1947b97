/*
 * Plays a Slate cutscene and finishes the item only after it has ended. Enable instantiates the
 * prefab, can fade to opaque with cinematic input blocked, and then PlayCinematic starts playback
 * with either FadeIn or CinematicEnded as the end callback. FadeIn fades back to transparent
 * unless a skip happened. CinematicEnded releases input, restores the main audio listener if the
 * cameras were swapped, and finishes. A SkippingCinematic listener, removed in Disable, stops an
 * active cutscene and sets _skipping so the end path leaves out the fade.
 */
using System;
using EvtaTix.Match.Core;
using UnityEngine;

public class PlaySlateCinematic : SequenceItem {

    #region Exposed inspector variables
	[SerializeField] private Slate.Cutscene _cutscenePrefab;
	[SerializeField] private bool _fadeOutToOpaqueBeforeBeginning;
	[SerializeField] private float _fadeOutToOpaqueDuration;
	[SerializeField] private bool _fadeInToTransparentAfterEnding;
	[SerializeField] private float _fadeInToTransparentDuration;
    #endregion

	#region Private Variables
	private Slate.Cutscene _cinematicInstance;
    private SlateCinematicComponent _slateCinematicComponent;
	/// <summary>
	/// Set only by OnSkippingCinematic; FadeIn and CinematicEnded read it to take the short end
	/// path.
	/// </summary>
	private bool _skipping;
	#endregion

	#region Private Methods
	protected override void Enable() {
		try {
			_cinematicInstance = UnityEngine.Object.Instantiate(_cutscenePrefab).GetComponent<Slate.Cutscene>();
            // Both PlayCinematic and CinematicEnded read SwapCurvedWorldCamera from this
            // component, so the prefab must contain one in its hierarchy.
            _slateCinematicComponent = _cinematicInstance.gameObject.GetComponentInChildren<SlateCinematicComponent>();
		}
		catch {
			string msg = "Unable to Instantiate the cutscene prfab : " + _cutscenePrefab.name;
			throw new Exception(msg);
		}

	    if (_fadeOutToOpaqueBeforeBeginning) {
		    SingletonGameObject<UIManager>.Instance.BlockAllInput(UIManager.BlockInputType.Cinematic);
	        SingletonGameObject<ScreenFader>.Instance.FadeOutToOpaque(PlayCinematic, _fadeOutToOpaqueDuration);
	    } else {
		    PlayCinematic();
	    }

	    // When there is no fade, PlayCinematic has already run above, so the skip listener is
	    // added after playback has started.
	    Events.Instance.AddListener<SkippingCinematic>(OnSkippingCinematic);
	}

	private void PlayCinematic() {
	    if (_fadeOutToOpaqueBeforeBeginning) {
	        SingletonGameObject<UIManager>.Instance.UnBlockAllInput(UIManager.BlockInputType.Cinematic);
		}

        if (_fadeInToTransparentAfterEnding) {
			_cinematicInstance.Play(FadeIn);
		} else {
			_cinematicInstance.Play(CinematicEnded);
		}

        if (_slateCinematicComponent.SwapCurvedWorldCamera) {
            SingletonGameObject<EvtaTix.Match.Core.AudioManager>.Instance.EnableAudioListener(false); // Disable main audio listener if we are swapping cameras
        }
	}

	private void FadeIn() {
	    // When skipping, the fade in is not started and CinematicEnded is called directly.
	    if (!_skipping) {
	        SingletonGameObject<UIManager>.Instance.BlockAllInput(UIManager.BlockInputType.Cinematic);
		    SingletonGameObject<ScreenFader>.Instance.FadeInToTransparent(CinematicEnded, _fadeInToTransparentDuration);
	    } else {
		    CinematicEnded();
	    }
	}

	private void CinematicEnded() {
        if (_fadeInToTransparentAfterEnding && !_skipping) {
	        // Releases the block taken in FadeIn; when skipping, FadeIn took no block, so none is
	        // released.
	        SingletonGameObject<UIManager>.Instance.UnBlockAllInput(UIManager.BlockInputType.Cinematic);
	    }

        if (_slateCinematicComponent.SwapCurvedWorldCamera) {
            SingletonGameObject<EvtaTix.Match.Core.AudioManager>.Instance.EnableAudioListener(true); // enable main audio listner again if we have swapped camera
        }

	    StopSequenceItem();
	}

	protected override void Disable() {
	    Events.Instance.RemoveListener<SkippingCinematic>(OnSkippingCinematic);
	}

	#region Callbacks
	private void OnSkippingCinematic(SkippingCinematic msg) {
		if (_cinematicInstance != null && _cinematicInstance.isActive) {
			_skipping = true;
			_cinematicInstance.Stop();
		}
	}
	#endregion
	#endregion
}
