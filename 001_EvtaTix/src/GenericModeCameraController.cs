using FluffyUnderware.Curvy;
using FluffyUnderware.Curvy.Controllers;
using UnityEngine;

/// <summary> Move Camera Along Bezier spline in House Mode.
/// 
/// Attached to: GM_Camera
///
/// </summary>
public class GenericModeCameraController : SplineController {

	public CurvySpline[] Splines;
	public Camera ThisCamera;

	private float _destination;

	/// <summary>
	/// Setup the move direction and camera setup.
	/// </summary>
	public void Setup () {
		ThisCamera.enabled = false;
		Clamping = CurvyClamping.Clamp;
		_destination = 0.0f;
	}

	/// <summary>
	/// Has the camera do the intro animation.
	/// </summary>
	public void Intro () {
		CancelMove ();
		m_Spline = Splines [0];
		// Starts at the far end and runs backwards; a negative speed of the full length covers the
		// spline in about one second.
		Position = m_Spline.TFToDistance (1.0f);
		_destination = 0.0f;
		IgnoreDirection = true;
		Speed = -m_Spline.Length;

		ThisCamera.enabled = true;
	}

	/// <summary>
	/// Moves the camera as if entering a room.
	/// </summary>
	public void EnterRoom () {
		CancelMove ();
		m_Spline = Splines [1];
		Position = 0.0f;
		_destination = m_Spline.TFToDistance (1.0f);
		IgnoreDirection = false;
		// Dividing the length by 2.1 makes the move take about 2.1 seconds, whatever the spline's
		// length.
		Speed = m_Spline.Length / 2.1f;
	}

	/// <summary>
	/// Moves camera as if exiting a room.
	/// </summary>
	public void ExitRoom () {
		CancelMove ();
		m_Spline = Splines [2];
		Position = 0.0f;
		_destination = m_Spline.TFToDistance (1.0f);
		IgnoreDirection = false;
		Speed = m_Spline.Length;
	}

	/// <summary>
	/// update the camera only if it needs to move.
	/// </summary>
	protected override void Update () {
		// Movement stops once Position reaches _destination; Intro sets this to 0 so the reverse
		// run stops at the start.
		if(Mathf.Approximately(Position, _destination)) {
			return;
		}
		base.Update ();
	}

	/// <summary>
	/// Moves camera as if winning.
	/// </summary>
	public void Victory () {
		CancelMove ();
		m_Spline = Splines [3];
		Position = 0.0f;
		_destination = m_Spline.TFToDistance (1.0f);
		IgnoreDirection = false;
		Speed = m_Spline.Length / 2.1f;
	}

	/// <summary>
	/// Cancels the movement.
	/// </summary>
	public void CancelMove () {
		LeanTween.cancel (gameObject, true);
	}

}
