/*
 * Slides the Terrain object along world Z each frame. The mouse scroll wheel moves it by axis ×
 * Sensitivity × deltaTime, and a moving first touch moves it by half its vertical pixel delta.
 */
using UnityEngine;
using Match3;

public class MapScroller : MonoBehaviour {

    public GameObject Terrain;
    public float Sensitivity = 500;

    // Use this for initialization
    void Start () {

	}
	
	// Update is called once per frame
	void Update () {
        Terrain.transform.position += new Vector3 (0, 0, Input.GetAxis("Mouse ScrollWheel") * Sensitivity * Time.deltaTime);

        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                var touchDeltaPosition = Input.GetTouch(0).deltaPosition;
                Terrain.transform.position += new Vector3(0, 0, touchDeltaPosition.y / 2);
            }
        }
	}
}
