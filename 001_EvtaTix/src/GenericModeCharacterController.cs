using System.Collections;
using System.Collections.Generic;
using FluffyUnderware.Curvy;
using FluffyUnderware.Curvy.Controllers;
using UnityEngine;

/// <summary> Move Character Along Bezier spline in House Mode.
/// 
/// Attached to: GM_Character
///
/// </summary>
public class GenericModeCharacterController : SplineController {

	public CurvySpline[] Splines;
	public float runsSpeed = 1.0f;

	private GenericGameMode _gameModeController;
	private Animator _characterAnimator;
	private int _currentmarkerID;
	private List<string> _activateAnims;
	private Transform _characterTrans;
	private bool _isRunning;

	void Awake() {
		// List order is the lookup by door ID in OpenDoor, so IDs 1 and 2 play activate_3 and
		// activate_2 respectively. IDs must stay between 0 and 3.
		_activateAnims = new List<string> () {
			"GM_activate_1",
			"GM_activate_3",
			"GM_activate_2",
			"GM_activate_4",
		};
	}

	/// <summary>
	/// Setup with the specified Animator and GenericGameMode.
	/// </summary>
	/// <param name="anim">Animator for character</param>
	/// <param name="controller">GenericGameMode controller.</param>
	public void Setup (Animator anim, GenericGameMode controller) {
		_characterAnimator = anim;
		_gameModeController = controller;
		_characterTrans = _characterAnimator.transform;
	}

	/// <summary>
	/// Have the character do the intro animation.
	/// </summary>
	public void Intro () {
		_characterAnimator.SetTrigger ("enter run");
		m_Spline = Splines [0];
		Clamping = CurvyClamping.Clamp;
		Position = 0.0f;
		Speed = m_Spline.Length;
		// The intro drops to slow speed after 0.1 s instead of waiting to reach a door point.
		Invoke ("FinishAnimating", 0.1f);
	}

	/// <summary>
	/// Moves the character as if entering a room.
	/// </summary>
	public void EnterRoom () {
		_characterAnimator.SetTrigger ("enter run");
		m_Spline = Splines [1];
		Position = 0.0f;
		// runsSpeed is the run time in seconds; zero would make the speed infinite.
		Speed = m_Spline.Length / runsSpeed;
		_isRunning = true;
	}

	/// <summary>
	/// Moves the character as if they are leaving a room.
	/// </summary>
	public void ExitRoom () {
		_characterAnimator.SetTrigger ("walk");
		m_Spline = Splines [2];
		Position = 0.0f;
		Speed = m_Spline.Length;
	}

	/// <summary>
	/// Moves the character as if they are winning.
	/// </summary>
	public void Victory () {
		_characterAnimator.SetTrigger ("enter run");
		m_Spline = Splines [3];
		Position = 0.0f;
		Speed = m_Spline.Length / runsSpeed;
		_isRunning = true;
	}

	/// <summary>
	/// Does activate animation based on an id.
	/// </summary>
	/// <param name="ID">door id</param>
	public void OpenDoor (int ID) {
		_characterAnimator.SetTrigger (_activateAnims[ID]);
	}

	/// <summary>
	/// Checks when arrived at door.
	/// </summary>
	/// <param name="e">Event Args</param>
	public void AtDoorPosition (CurvySplineMoveEventArgs e) {
		// Fires at the second-to-last control point, slowing the run before the door at the end of
		// the spline.
		if(e.ControlPoint.ControlPointIndex == e.Spline.ControlPointCount - 2 && _isRunning) {
			EnterFinished ();
		}
	}

	/// <summary>
	/// Does the dangerous animation.
	/// </summary>
	public void Danger () {
		_characterAnimator.SetTrigger ("enter_danger");
		// Danger moves the model to local z 0.5; ResetDeath puts it back to 0.
		_characterTrans.localPosition = new Vector3 (_characterTrans.localPosition.x, _characterTrans.localPosition.y, 0.5f);
	}

	/// <summary>
	/// Does the death animation.
	/// </summary>
	public void Die () {
		StartCoroutine (Death ());
	}

	/// <summary>
	/// Does the backflip animation.
	/// </summary>
	public void BackFlip () {
		_characterAnimator.SetTrigger ("generic_continue");
	}

	/// <summary>
	/// Resets the character's animation 
	/// </summary>
	public void ResetDeath () {
		_characterAnimator.SetTrigger ("reset");
		_characterTrans.localPosition = new Vector3 (_characterTrans.localPosition.x, _characterTrans.localPosition.y, 0.0f);
	}

	/// <summary>
	/// Shows the death animation.
	/// </summary>
	private IEnumerator Death () {

		_characterAnimator.SetTrigger ("exit_danger");
		yield return new WaitForSeconds (0.5f);
		LeanTween.moveLocalY (_characterAnimator.gameObject, -10.0f, 1.5f);
		// Waits past the 1.5 s fall tween before reporting the loss to the game mode.
		yield return new WaitForSeconds (2.5f);
		_gameModeController.LossCompleted ();
	}

	/// <summary>
	/// Permanent animation track.
	/// </summary>
	private void EnterFinished () {
		if(_isRunning) {
			FinishAnimating ();
			_isRunning = false;
		}
	}

	/// <summary>
	/// Stops the current and begins the slow movement animation.
	/// </summary>
	private void FinishAnimating () {
		_characterAnimator.SetTrigger ("exit run");
		// Each call divides the current speed, so it must run only once per move; the _isRunning
		// check in EnterFinished ensures that.
		Speed = Speed/ 3.25f;
	}

	/// <summary>
	/// stops the movement of the character.
	/// </summary>
	public void ResetSpeed () {
		Speed = 0.0f;
	}
}
