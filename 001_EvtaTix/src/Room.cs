using System.Collections;
using System.Collections.Generic;
using FluffyUnderware.DevTools;
using UnityEngine;

/// <summary> Required components and functions for each room in the game.
/// 
/// Attached to: Generic_Rooms   
///
/// </summary>
public class Room : MonoBehaviour {

	public GameObject[] DoorPrefabs;
	public Animator TrapDoor;
	public bool FinalRoom;
	public GameObject trapEffect;
    public GameObject trapDeathEffect;

	private Door _myDoor;
	private Transform _thisTransform;

	public void Init () {
		_thisTransform = GetComponent<Transform> ();

		// if not the final door then create a door based on random selection
		if(!FinalRoom) {
			// Random.Range with ints never returns DoorPrefabs.Length, so the index is always
			// valid when the array is not empty.
			GameObject newDoor = Instantiate (DoorPrefabs[Random.Range(0, DoorPrefabs.Length)], Vector3.zero, Quaternion.identity) as GameObject;
			newDoor.transform.SetParent (_thisTransform);
			newDoor.transform.localScale = Vector3.one;
			// Placed 5 units forward in the room's local space after parenting, so the room's
			// scale and rotation apply.
			newDoor.transform.localPosition = new Vector3 (0.0f, 0.0f, 5.0f);
			_myDoor = newDoor.GetComponent<Door> ();
		}

		// deactivate the trap and trap particle fx
		if(trapEffect != null) {
			trapEffect.SetActive (false);
		}

        if (trapDeathEffect != null)
        {
            trapDeathEffect.SetActive(false);
        }
	}

	/// <summary>
	/// Inits the door with new data.
	/// </summary>
	/// <param name="data">Data of heights and color</param>
	public void InitDoor (List<string> data) {
		// The final room has no door, so every door call in this class is a no-op there.
		if(_myDoor != null) {
			_myDoor.Init (data);
		}
	}

	/// <summary>
	/// Activates the death trap
	/// </summary>
	public void ActivateTrap () {
		TrapDoor.SetTrigger ("activate");
	}

	/// <summary>
	/// Escapes the death trap successfully
	/// </summary>
	public void EscapeTrap () {
		StartCoroutine (TrapFlare ());
	}

	/// <summary>
	/// Dies in death trap.
	/// </summary>
	public void FinishTrap () {
		StartCoroutine (TrapFinish ());
	}

	/// <summary>
	/// Resets the trap.
	/// </summary>
	public void ResetTrap () {
		TrapDoor.SetTrigger ("reset");
        // Unlike Init, this has no null check, so rooms using ResetTrap need trapEffect assigned.
        trapEffect.SetActive(false);
	}

	/// <summary>
	/// Update Door goal lines.
	/// </summary>
	/// <param name="data">time, items collected ammount</param>
	public void UpdateDoorLines (Dictionary<string, float> data) {
		if(_myDoor != null) {
			_myDoor.UpdateLines (data);
		}
	}

	/// <summary>
	/// Opens the room's door.
	/// </summary>
	public void OpenDoor () {
		if(_myDoor != null) {
			_myDoor.OpenDoor ();
		}
	}

	/// <summary>
	/// Closes the room's door.
	/// </summary>
	public void CloseDoor () {
		if(_myDoor != null) {
			_myDoor.CloseDoor ();
		}
	}

	/// <summary>
	/// Triggers the locks on the door.
	/// </summary>
	/// <param name="ID">door ID.</param>
	/// <param name="goalsMet">locks to be activated.</param>
	public void ActivateDoorLock (int ID, Dictionary<string, bool> goalsMet) {
		if(_myDoor != null) {
			_myDoor.ActivateDoorLock (ID, goalsMet);
		}
	}

	/// <summary>
	/// Triggers complete fx on door
	/// </summary>
	public void FinishDoorLock () {
		if(_myDoor != null) {
			_myDoor.FinishDoorLock ();
		}
	}

	/// <summary>
	/// Determines to enable life line effect or not
	/// </summary>
	private IEnumerator TrapFlare () {
		// The 0.5 s delay lets the trap animation run before the "lose" trigger and effect.
		yield return new WaitForSeconds (0.5f);
		TrapDoor.SetTrigger ("lose");
		trapEffect.SetActive (true);
	}

	/// <summary>
	/// determines to enable trap death effect or not
	/// </summary>
	private IEnumerator TrapFinish () {
		yield return new WaitForSeconds (0.5f);
		TrapDoor.SetTrigger ("lose");
		trapDeathEffect.SetActive (true);
	}

}
