/*
 * Moves along a Curvy spline and drives two split-screen characters with it. Setting resetPosition
 * in the inspector jumps the controller to startPoint, restarts both characters' runs and restores
 * runSpeed on the next Update. At each control point the map animation controller recognises, both
 * characters get its trigger, the environment animates and the point's speed is added to the
 * current speed.
 */
using FluffyUnderware.Curvy;
using FluffyUnderware.Curvy.Controllers;
using UnityEngine;

public class MapCharacterTestDummy : SplineController {
	public SplitScreenCharacter testDummy;
	public SplitScreenCharacter testDummy2;

	public MapSplineAnimationController mapAnimationController;
	public float startPoint;
	public bool resetPosition;
	public float runSpeed = 8f;

	private void Awake() {
		Debug.LogWarning("Test Prefab is still present is map scene");
	}

	private void Refresh() {
		testDummy.StartLevelMarkerRun();
		testDummy2.StartLevelMarkerRun();
		Speed = runSpeed;
	}

	public void EndMoveControlPoint(CurvySplineMoveEventArgs e) {
		if (mapAnimationController != null && mapAnimationController.CheckControlPoint(e.ControlPoint)) {
			string trigger = mapAnimationController.GetAnimationTrigger(e.ControlPoint);
			testDummy.TriggerAnimation(trigger);
			testDummy2.TriggerAnimation(trigger);
			mapAnimationController.TriggerEnvironmentAnimation(e.ControlPoint);
			// The speed is added, not assigned, so changes build up across control points until
			// Refresh sets runSpeed again.
			Speed += mapAnimationController.GetControlPointSpeed(e.ControlPoint);
		}
	}

	/// <summary>
	/// Keeps only the yaw of the spline rotation, so the dummy stays upright on slopes.
	/// </summary>
	protected override Quaternion GetRotation(Vector3 tangent, Vector3 up, bool damp = true) {
		Quaternion rot = base.GetRotation(tangent, up, damp);
		rot.eulerAngles = new Vector3(0f, rot.eulerAngles.y, 0f);
		return rot;
	}

	private void Update()
	{
		if(resetPosition)
		{
			RelativePosition = startPoint;
			resetPosition = false;
			Refresh();
		}
		base.Update();
	}
}
