/*
 * Plays SoundStringToPlay through the shared AudioManager whenever a CharacterAnimationEvent
 * carries that same name; it listens from Awake until OnDestroy.
 */
using EvtaTix;
using EvtaTix.Match.Core;
using UnityEngine;

public class PlaySoundFromCharacterEvent : MonoBehaviour {
    public string SoundStringToPlay;

    void Awake()
    {
        Events.Instance.AddListener<CharacterAnimationEvent>(OnCharacterEvent);
    }

    void OnDestroy()
    {
        Events.Instance.RemoveListener<CharacterAnimationEvent>(OnCharacterEvent);
    }
    
    void OnCharacterEvent(CharacterAnimationEvent ev)
    {
        if (ev.Name == SoundStringToPlay)
        {
            SingletonGameObject<AudioManager>.Instance.PlaySound(SoundStringToPlay);
        }
    }
}
