/*
 * Forwards an AudioIdentifier to the shared AudioManager's PlaySound when this component's method
 * is called.
 */
using EvtaTix;
using EvtaTix.Enumerations;
using EvtaTix.Match.Core;
using UnityEngine;

public class PlaySoundFromEnum : MonoBehaviour {

    public void PlaySound(AudioIdentifier audioID)
    {
        SingletonGameObject<AudioManager>.Instance.PlaySound(audioID);    
    }
}
