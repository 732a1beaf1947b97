using UnityEngine;

/// <summary>
/// A buildable's camera shot: the camera object for the buildable marker of this ID.
/// </summary>
[System.Serializable]
public class BuildableCameraData
{
    public int ID;
    public GameObject Cam;
}
