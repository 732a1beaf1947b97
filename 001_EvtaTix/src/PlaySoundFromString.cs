/*
 * Forwards a sound id string to the shared AudioManager's PlaySound.
 */
using EvtaTix;
using EvtaTix.Match.Core;
using UnityEngine;

public class PlaySoundFromString : MonoBehaviour {
    public void PlaySound(string audioID)
    {
        SingletonGameObject<AudioManager>.Instance.PlaySound(audioID);
    }
}
