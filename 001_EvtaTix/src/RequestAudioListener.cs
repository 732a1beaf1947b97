/*
 * Asks the AudioManager singleton for the audio listener when this object is enabled, and hands it
 * back when the object is disabled. On application quit it returns the listener once and sets a
 * flag, so the OnDisable that follows does not return it a second time.
 */
using EvtaTix;
using EvtaTix.Match.Core;
using UnityEngine;
using Match3.Utilities;

/// <summary>
/// Requests the audio listener from the AudioManager.
/// </summary>
public class RequestAudioListener : MonoBehaviour
{
    bool _applicationQuitting = false;

    private void OnEnable()
    {
        if (SingletonGameObject<AudioManager>.Exists)
        {
            // Cleared on each enable so that a later ordinary disable returns the listener again.
            _applicationQuitting = false;

            SingletonGameObject<AudioManager>.Instance.RequestAudioListener(gameObject);
        }
    }

    private void OnApplicationQuit()
    {
        if (SingletonGameObject<AudioManager>.Exists)
        {
            SingletonGameObject<AudioManager>.Instance.ReturnAudioListener();
        }

        _applicationQuitting = true;
    }

    private void OnDisable()
    {
        if (!_applicationQuitting && SingletonGameObject<AudioManager>.Exists)
        {
            SingletonGameObject<AudioManager>.Instance.ReturnAudioListener();
        }
    }
}
