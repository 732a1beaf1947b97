/*
 * Switches the follow camera between buildable viewpoints. Awake hides every viewpoint object, and
 * ActivateCamera acts on the first entry whose ID matches and has a camera object. It moves onto
 * that viewpoint over timer seconds, or, when deactivating, re-attaches to the camera mover in
 * three quarters of timer, which is 1.125 seconds with the default 1.5.
 */
using UnityEngine;

public class BuildableCameraSystem : SingletonGameObject<BuildableCameraSystem>
{
	public BuildableCameraData[] BuildableCameras;
	public float timer = 1.5f;

	private void Awake()
	{
		for (int i = 0; i < BuildableCameras.Length; i++)
		{
			if (BuildableCameras[i].Cam != null)
			{
				BuildableCameras[i].Cam.SetActive(false);
			}
		}
	}

	public void ActivateCamera(int num, bool active)
	{
		for (int i = 0; i < BuildableCameras.Length; i++)
		{
			if (BuildableCameras[i].ID != num || !(BuildableCameras[i].Cam != null))
			{
				continue;
			}
			GameObject cam = BuildableCameras[i].Cam;
			if (active)
			{
				SingletonGameObject<MapGeometryManager>.Instance.FollowCamera.MoveCamera(cam.transform, timer);
			}
			else
			{
				DisableCamera();
			}
			break;
		}
	}

	private void DisableCamera()
	{
		SingletonGameObject<MapGeometryManager>.Instance.FollowCamera.AttachToCameraMover(timer * 0.75f);
	}
}
