/*
 * Plays the assigned AudioSource on request; AudioSrc must be set.
 */
using UnityEngine;

public class PlaySoundFromLocalAudioSource : MonoBehaviour
{
    public AudioSource AudioSrc;

    public void PlayLocalSound()
    {
        AudioSrc.Play();
    }
}
