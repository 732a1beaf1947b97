/*
 * Sets the character popup camera's viewport once at Start, placing the bottom of its rect at a
 * normalized height chosen by the canvas aspect ratio.
 */
using UnityEngine;

public class CharacterPopupCameraController : MonoBehaviour
{

	#region Editor Fields
	[SerializeField]
	private Camera _camera;
	#endregion

	#region Unity Lifecycle
	private void Start()
	{
		if (_camera == null) {
			Debug.LogError ("Character Popup Camera Controller is missing a camera");
			return;
		}

		Vector2 skyBackgroundSize = Vector2.zero;

		// Only 3:4 also moves the camera and changes its orthographic size; any other ratio keeps
		// y at 0.
		switch (SingletonGameObject<GameCanvas>.Instance.Ratio)
		{
		case AspectRatio.NineBySixteen:
			skyBackgroundSize = new Vector2(0f, 0.57f);
			break;
		case AspectRatio.TenBySixteen:
			skyBackgroundSize = new Vector2(0f, 0.573f);
			break;
		case AspectRatio.ThreeByFour:
			skyBackgroundSize = new Vector2(0f, 0.58f);
			_camera.transform.position = new Vector3(0f, 92f, -15f);
			_camera.orthographicSize = 18f;
			break;
		case AspectRatio.NineByEightteenAndHalf:
			skyBackgroundSize = new Vector2(0f, 0.57f);
			break;
		default:
			break;
		}

		// Rect takes position then size, e.g. 9:16 gives a rect starting at y 0.57 with width and
		// height 1.
		_camera.rect = new Rect(skyBackgroundSize, Vector2.one);
		
	}

	#endregion
}
