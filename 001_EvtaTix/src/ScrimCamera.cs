/*
 * Snaps this camera to its parent's pose, renders only the Scrim layer and copies the main
 * camera's field of view once.
 */
using UnityEngine;

public class ScrimCamera : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
		transform.localPosition = Vector3.zero;
		transform.localRotation = Quaternion.identity;
		Camera cam = GetComponent<Camera>();
		cam.cullingMask = LayerMask.GetMask(new string[] {"Scrim"});
		cam.fieldOfView = Camera.main.fieldOfView;
	}
	
}
