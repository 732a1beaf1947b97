/*
 * Plays the configured sound on a pointer click, but only when the event's selected object is this
 * same object.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using EvtaTix.Enumerations;
using EvtaTix.Match.Core;

public class SoundPointerEventComponent : MonoBehaviour, IPointerClickHandler {
	[SerializeField]
	private AudioIdentifier _audioID;

	private void Play() {
		AudioManager.Instance.PlaySound(_audioID);
	}

	public void OnPointerClick(PointerEventData data) {
		if (data != null && data.selectedObject == gameObject) {
			Play();
		}
	}
}
