/*
 * Exposes a public method that plays a sound, given its string id, through the shared audio
 * manager.
 */
using UnityEngine;
using EvtaTix.Match.Core;

public class SoundComponent : MonoBehaviour {

	public void Play(string audioID) {
		AudioManager.Instance.PlaySound(audioID);
	}
}
