/*
 * Drives one door's lock animators, four progress lines, colored beam effects and a completion
 * glow for between one and four goals. Init maps the goals onto four slots, giving any spare slots
 * to the last goal, and builds one beam effect per slot. UpdateLines and ActivateDoorLock reuse
 * that same goal-to-slot split, chosen by how many entries their dictionary holds. _doorActiveFX
 * is the shared state: Init rebuilds it, ActivateDoorLock indexes into it by slot, and
 * StopParticles hides it. OpenDoor waits briefly, then fires the open trigger for the style picked
 * in Awake.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using EvtaTix.Utilities;

/// <summary> Door control.
/// 
/// Attached to: Door Prefab   
///
/// </summary>
public class Door : MonoBehaviour {

	[SerializeField]
	private Animator[] _locks;
	[SerializeField]
	private DoorLine[] _doorLines;
	[SerializeField]
	private ParticleSystem[] _doorBeams;
	[SerializeField]
	private ParticleSystem _completeGlow;

	[SerializeField]
	private Transform[] _doorFXPoint;
	/// <summary>
	/// Beam instances in the order Init creates them, slot 0 upward, so index i lines up with
	/// _locks[i] and _doorLines[i].
	/// </summary>
	private List<ParticleSystem> _doorActiveFX = new List<ParticleSystem>();

	private Animator _thisAnim;
	/// <summary>
	/// Picked once in Awake and kept for the door's lifetime, so every OpenDoor on this instance
	/// plays the same opening.
	/// </summary>
	private DoorStyle _theStlye;

	void Awake() {
		_thisAnim = GetComponent<Animator> ();
		// The int overload of Random.Range excludes its upper bound, so this yields 0 through 4,
		// one of five styles.
		_theStlye = (DoorStyle)Random.Range (0, 5);
		// _doorActiveFX is still empty here, so this only hides the completion glow.
		StopParticles ();
	}

	/// <summary>
	/// Configures the door locks given door data.
	/// </summary>
	/// <param name="data">Data.</param>
	public void Init (List<string> data) {
		// Removes beams from a previous Init so that calling Init again does not pile up effects
		// under the FX points.
		for (int i = 0; i < _doorActiveFX.Count; i++) {
			if (_doorActiveFX[i] != null) {
				Destroy (_doorActiveFX[i].gameObject);
			}
		}
		_doorActiveFX.Clear ();
		// check the colors of the lines based on different data and setup locks
		List<Color> configuredColors = new List<Color> ();
		for(int i = 0; i < data.Count;i++) {
			string idData = data[i];
			Color tempColor = GenericGameMode.GetGemColor(idData);
			// Keys with no gem color are skipped, so configuredColors can be shorter than data;
			// CreateDoorFX below still reads keys from data by position.
			if(tempColor != Color.clear) {
				configuredColors.Add(tempColor);
			}
		}

		// setup the color of the fx and its position based on total lines
		switch(configuredColors.Count) {
		// Goals are spread across four slots, with the last goal filling any extras: three colors
		// A, B, C give lines A, B, C, C. A count of zero or above four matches no case, which
		// leaves the lines untouched and creates no beams.
		case 1:
			_doorLines[0].Init(configuredColors[0]);
			_doorLines[1].Init(configuredColors[0]);
			_doorLines[2].Init(configuredColors[0]);
			_doorLines[3].Init(configuredColors[0]);
			for(int i = 0; i < _doorFXPoint.Length;i++) {
				CreateDoorFX(data[0], i);
			}
			break;
		case 2:
			_doorLines[0].Init(configuredColors[0]);
			_doorLines[1].Init(configuredColors[0]);
			_doorLines[2].Init(configuredColors[1]);
			_doorLines[3].Init(configuredColors[1]);
			CreateDoorFX(data[0], 0);
			CreateDoorFX(data[0], 1);
			CreateDoorFX(data[1], 2);
			CreateDoorFX(data[1], 3);
			break;
		case 3:
			_doorLines[0].Init(configuredColors[0]);
			_doorLines[1].Init(configuredColors[1]);
			_doorLines[2].Init(configuredColors[2]);
			_doorLines[3].Init(configuredColors[2]);
			CreateDoorFX(data[0], 0);
			CreateDoorFX(data[1], 1);
			CreateDoorFX(data[2], 2);
			CreateDoorFX(data[2], 3);
			break;
		case 4:
			_doorLines[0].Init(configuredColors[0]);
			_doorLines[1].Init(configuredColors[1]);
			_doorLines[2].Init(configuredColors[2]);
			_doorLines[3].Init(configuredColors[3]);
			for(int i = 0; i < _doorFXPoint.Length;i++) {
				CreateDoorFX(data[i], i);
			}
			break;
		}

		// Hides the freshly built beams until ActivateDoorLock turns on their slots.
		StopParticles ();
	}

	/// <summary>
	/// Creates the door fx anim.
	/// </summary>
	/// <param name="doorColorData">Door color data.</param>
	/// <param name="doorNum">Door number.</param>
	public void CreateDoorFX(string doorColorData, int doorNum) {
		// Clones the chosen template, so the entries in _doorBeams themselves are never played or
		// parented.
		ParticleSystem tempFX = Instantiate (GetFXColor(doorColorData));
		tempFX.gameObject.SetGameObjectLayerRecursively("SplitScreenTop");
		// Passing false keeps the template's local offset relative to the FX point instead of its
		// world position.
		tempFX.transform.SetParent (_doorFXPoint[doorNum], false);
		tempFX.Stop ();
		_doorActiveFX.Add(tempFX);
	}

	/// <summary>
	/// Gets the correct colored FX.
	/// </summary>
	/// <returns>The FX color based on colorKey.</returns>
	/// <param name="data">colorKey.</param>
	private ParticleSystem GetFXColor (string data) {
		ParticleSystem fxReturn;

		// Keys are tested in this order and the first substring hit wins. Any key matching none of
		// them uses index 6, so _doorBeams needs seven entries.
		if(data.Contains("RED")) {
			fxReturn = _doorBeams[0];
		} else if(data.Contains("BLUE")) {
			fxReturn = _doorBeams[1];
		} else if(data.Contains("GREEN")) {
			fxReturn = _doorBeams[2];
		} else if(data.Contains("YELLOW")) {
			fxReturn = _doorBeams[3];
		} else if(data.Contains("ORANGE")) {
			fxReturn = _doorBeams[4];
		} else if(data.Contains("PURPLE")) {
			fxReturn = _doorBeams[5];
		} else {
			fxReturn = _doorBeams[6];
		}

		return fxReturn;
	}

	/// <summary>
	/// Updates the door lines.
	/// </summary>
	/// <param name="data">time, collected amount.</param>
	public void UpdateLines (Dictionary<string, float> data) {
		int count = 0;
		List<float> collectedAmounts = new List<float>();

		// One progress value per goal; count ends equal to data.Count.
		foreach (float amountCollected in data.Values) {
			collectedAmounts.Add(amountCollected);
			count++;
		}
		switch(count) {
		case 1:
			_doorLines [0].UpdateLine (collectedAmounts [0]);
			_doorLines [1].UpdateLine (collectedAmounts [0]);
			_doorLines [2].UpdateLine (collectedAmounts [0]);
			_doorLines [3].UpdateLine (collectedAmounts [0]);
			break;
		case 2:
			_doorLines [0].UpdateLine (collectedAmounts [0]);
			_doorLines [1].UpdateLine (collectedAmounts [0]);
			_doorLines [2].UpdateLine (collectedAmounts [1]);
			_doorLines [3].UpdateLine (collectedAmounts [1]);
			break;
		case 3:
			_doorLines [0].UpdateLine (collectedAmounts [0]);
			_doorLines [1].UpdateLine (collectedAmounts [1]);
			_doorLines [2].UpdateLine (collectedAmounts [2]);
			_doorLines [3].UpdateLine (collectedAmounts [2]);
			break;
		case 4:
			_doorLines [0].UpdateLine (collectedAmounts [0]);
			_doorLines [1].UpdateLine (collectedAmounts [1]);
			_doorLines [2].UpdateLine (collectedAmounts [2]);
			_doorLines [3].UpdateLine (collectedAmounts [3]);
			break;
		}
	}

	/// <summary>
	/// Determines when to open the door.
	/// </summary>
	public void OpenDoor () {
		StartCoroutine (AnimateDoor ());
	}

	/// <summary>
	/// Animates the door.
	/// </summary>
	/// <returns>animation sequence.</returns>
	private IEnumerator AnimateDoor () {
		// The effects stay visible for 0.75 seconds before being stopped and the door opened.
		yield return new WaitForSeconds (0.75f);
		StopParticles ();
		switch (_theStlye) {
		case DoorStyle.FullSplit:
			_thisAnim.SetTrigger ("OpenFullSplit");
			break;
		case DoorStyle.VerticalSplit:
			_thisAnim.SetTrigger ("OpenVerticalSplit");
			break;
		case DoorStyle.HorizontalSplit:
			_thisAnim.SetTrigger ("OpenHorizontalSplit");
			break;
		case DoorStyle.TopSplit:
			_thisAnim.SetTrigger ("OpenTopSplit");
			break;
		case DoorStyle.BottomSplit:
			_thisAnim.SetTrigger ("OpenBottomSplit");
			break;
		}
	}

	/// <summary>
	/// Closes the door.
	/// </summary>
	public void CloseDoor () {
		StopParticles ();
		// Uses a single close trigger whatever the opening style was.
		_thisAnim.SetTrigger ("Close");
	}


	/// <summary>
	/// Activates a lock on the door.
	/// </summary>
	/// <param name="ID">Lock Identifier</param>
	/// <param name="goalsMet">if true, the goal is completed.</param>
	public void ActivateDoorLock (int ID, Dictionary<string, bool> goalsMet) {

		// determine how many goals are met
		int count = 0;
		foreach (bool amountCollected in goalsMet.Values) {
			if(amountCollected) {
				count++;
			}
		}

		// adjust the total locks triggered to match ids
		if(ID == 0) {
			// ID picks the goal and goalsMet.Count the number of goals, giving the same slot
			// ranges as Init. With one goal, ID 0 fills all four slots; with two goals, ID 0
			// covers slots 0 and 1.
			switch(goalsMet.Count) {
			case 1:
				_locks [0].SetTrigger ("DepressLock");
				_locks [1].SetTrigger ("DepressLock");
				_locks [2].SetTrigger ("DepressLock");
				_locks [3].SetTrigger ("DepressLock");
				_doorLines [0].CompleteLine ();
				_doorLines [1].CompleteLine ();
				_doorLines [2].CompleteLine ();
				_doorLines [3].CompleteLine ();
				_doorActiveFX[0].gameObject.SetActive(true);
				_doorActiveFX[0].Play();
				_doorActiveFX[1].gameObject.SetActive(true);
				_doorActiveFX[1].Play();
				_doorActiveFX[2].gameObject.SetActive(true);
				_doorActiveFX[2].Play();
				_doorActiveFX[3].gameObject.SetActive(true);
				_doorActiveFX[3].Play();
				break;
			case 2:
				_locks [0].SetTrigger ("DepressLock");
				_locks [1].SetTrigger ("DepressLock");
				_doorLines [0].CompleteLine ();
				_doorLines [1].CompleteLine ();
				_doorActiveFX[0].gameObject.SetActive(true);
				_doorActiveFX[0].Play();
				_doorActiveFX[1].gameObject.SetActive(true);
				_doorActiveFX[1].Play();
				break;
			default:
				_locks [0].SetTrigger ("DepressLock");
				_doorLines [0].CompleteLine ();
				_doorActiveFX[0].gameObject.SetActive(true);
				_doorActiveFX[0].Play();
				break;
			}
		} else if(ID == 1) {
			// With two goals, the second goal owns slots 2 and 3. With three or four goals, it
			// owns only slot 1.
			switch(goalsMet.Count) {
			case 2:
				_locks [2].SetTrigger ("DepressLock");
				_locks [3].SetTrigger ("DepressLock");
				_doorLines [2].CompleteLine ();
				_doorLines [3].CompleteLine ();
				_doorActiveFX[2].gameObject.SetActive(true);
				_doorActiveFX[2].Play();
				_doorActiveFX[3].gameObject.SetActive(true);
				_doorActiveFX[3].Play();
				break;
			default:
				_locks [1].SetTrigger ("DepressLock");
				_doorLines [1].CompleteLine ();
				_doorActiveFX[1].gameObject.SetActive(true);
				_doorActiveFX[1].Play();
				break;
			}
		}  else if(ID == 2) {
			// With three goals, the third goal owns slots 2 and 3. Otherwise it owns slot 2 alone.
			switch(goalsMet.Count) {
			case 3:
				_locks [2].SetTrigger ("DepressLock");
				_locks [3].SetTrigger ("DepressLock");
				_doorLines [2].CompleteLine ();
				_doorLines [3].CompleteLine ();
				_doorActiveFX[2].gameObject.SetActive(true);
				_doorActiveFX[2].Play();
				_doorActiveFX[3].gameObject.SetActive(true);
				_doorActiveFX[3].Play();
				break;
			default:
				_locks [2].SetTrigger ("DepressLock");
				_doorLines [2].CompleteLine ();
				_doorActiveFX[2].gameObject.SetActive(true);
				_doorActiveFX[2].Play();
				break;
			}
		} else {
			// Reached for ID 3 or higher, which indexes the arrays directly; with four goals, ID 3
			// is slot 3.
			_locks [ID].SetTrigger ("DepressLock");
			_doorActiveFX[ID].gameObject.SetActive(true);
			_doorActiveFX[ID].Play();
			_doorLines[ID].CompleteLine();
		}
	}

	/// <summary>
	/// Triggers Door Complete Glow
	/// </summary>
	public void FinishDoorLock () {
		// The glow stays on until StopParticles runs from Init, OpenDoor or CloseDoor.
		_completeGlow.gameObject.SetActive (true);
		_completeGlow.Play ();
	}

	/// <summary>
	/// Stops the particle FX. then reset
	/// </summary>
	private void StopParticles () {
		// Each beam is stopped and then deactivated, so ActivateDoorLock must reactivate it before
		// Play.
		for (int i = 0; i < _doorActiveFX.Count; i++) {
			_doorActiveFX [i].Stop ();
			_doorActiveFX[i].gameObject.SetActive(false);
		}
		_completeGlow.Stop ();
		_completeGlow.gameObject.SetActive (false);
	}
		
}
