using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary> UI indicator for Goals in House Mode.
/// 
/// Attached to: Door Line FX object   
///
/// </summary>
public class DoorLine : MonoBehaviour {

	private Material _thisMat;
	private bool _lineComplete;
	private bool _updatingLines;

	void Awake () {
		// set the default values
		_lineComplete = false;
		_updatingLines = false;
		// Renderer.material gives this object its own material copy, so line colour and progress
		// don't spread to other lines sharing the asset.
		_thisMat = GetComponent<Renderer> ().material;
	}

	/// <summary>
	/// Configures the door line based on Color.
	/// </summary>
	/// <param name="color">Color.</param>
	public void Init (Color color) {
		_thisMat.SetColor ("_Color", color);
		UpdateLine (0.0f, true);
		_lineComplete = false;
	}

	/// <summary>
	/// Updates the line with new progress and pulse
	/// </summary>
	/// <param name="amount">Amount.</param>
	/// <param name="force">force updating</param>
	public void UpdateLine (float amount, bool force = false) {
		float lastLineValue = _thisMat.GetFloat ("_LinePos");

		// only update lines that need updating
		if(lastLineValue < 1.0f && lastLineValue != amount && !_updatingLines || force) {
			// Tweens and coroutines need an active object; an inactive forced call sets the value
			// straight away instead.
			if(gameObject.activeInHierarchy) {
				_updatingLines = true;
				LeanTween.value (gameObject, UpdateLineInfo, lastLineValue, amount, 0.5f);

				StartCoroutine(Pulse());
			} else if(!gameObject.activeInHierarchy && force) {
				// if inactive, but forced setup, set the line as the amount
				_thisMat.SetFloat("_LinePos", amount);
			}
		}
	}


	/// <summary>
	/// Updates the line info.
	/// </summary>
	/// <param name="amount">Amount.</param>
	private void UpdateLineInfo (float amount) {
		_thisMat.SetFloat ("_LinePos", amount);
	}

	/// <summary>
	/// Pulse the progress line based on increment and _updatinglines.
	/// </summary>
	private IEnumerator Pulse () {
		LeanTween.value (gameObject, ChangePulseValue, 1.0f, 1.5f, 0.5f);
		yield return new WaitForSeconds (0.5f);
		LeanTween.value (gameObject, ChangePulseValue, 1.5f, 1.0f, 0.5f);
		// Cleared right after the second half of the pulse starts, so a new update can begin about
		// 0.5 s after the last.
		_updatingLines = false;
	}

	/// <summary>
	/// Changes the pulse value.
	/// </summary>
	/// <param name="amount">Amount.</param>
	private void ChangePulseValue (float amount) {
		_thisMat.SetFloat ("_Pulse", amount);
	}

	/// <summary>
	/// Locks Goal as completed and adds star
	/// </summary>
	public void CompleteLine () {
		// Guard stops repeat calls from restarting the pulse; Init clears it again for reuse.
		if(!_lineComplete) {
			_lineComplete = true;
			LeanTween.value (gameObject, ChangePulseValue, 1.0f, 1.5f, 0.5f);
		}
	}
}
