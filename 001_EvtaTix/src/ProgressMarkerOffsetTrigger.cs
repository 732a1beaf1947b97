/*
 * A trigger volume that tweens a ProgressMarkerController's offset when that controller enters or
 * exits, using separate settings for enter and exit. Each tween cancels the marker's running
 * tweens first and eases from its current ProgressMarkerOffset. Each tween also sets the marker's
 * "take_off" state. Colliders without the controller are ignored.
 */
using UnityEngine;

public class ProgressMarkerOffsetTrigger : MonoBehaviour {
	[Header("On Enter:")]
	public bool OnEnterEnabled;
	public Vector3 OnEnterTargetOffset;
	public float OnEnterDuration;

	[Header("On Exit:")]
	public bool OnExitEnabled;
	public bool UseOriginalOffset;
	public Vector3 OnExitTargetOffset;
	public float OnExitDuration;

	private void OnTriggerEnter(Collider other) {
		ProgressMarkerController controller = other.GetComponent<ProgressMarkerController>();

		if(OnEnterEnabled && controller != null) {
			// Cancels tweens still running on the marker, so an enter tween and an exit tween
			// never drive the offset at the same time.
			LeanTween.cancel(controller.gameObject, false);
			LeanTween.value(controller.gameObject, controller.TweenOffset, controller.ProgressMarkerOffset, OnEnterTargetOffset, OnEnterDuration).setEase(LeanTweenType.easeInOutQuad);
			controller.TriggerPlayerMarkerState(0f, "take_off");
		}
	}

	private void OnTriggerExit(Collider other) {
		ProgressMarkerController controller = other.GetComponent<ProgressMarkerController>();

		if(OnExitEnabled && controller != null ) {
			if(UseOriginalOffset) {
				// Overwrites the serialized field with the singleton's original offset, so the
				// exit target stays changed for later exits.
				OnExitTargetOffset = SingletonGameObject<ProgressMarkerController>.Instance.OriginalOffset;
			}
			LeanTween.cancel(controller.gameObject, false);
			LeanTween.value(controller.gameObject, controller.TweenOffset, controller.ProgressMarkerOffset, OnExitTargetOffset, OnExitDuration).setEase(LeanTweenType.easeInOutQuad);
			controller.TriggerPlayerMarkerState(0f, "take_off");
		}
	}
}
