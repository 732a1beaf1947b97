/*
 * Shows a localized FTUE attention message and adds its own GameObject to the scrim controller's
 * objects. It also measures how far its backing panel must shift to lie fully inside the camera
 * viewport. Setup runs before the popup is used, and closing goes through the FTUE base class's
 * close path.
 */
using System;

using UnityEngine;

using I2.Loc;
using EvtaTix;

public class BoardAttentionPopupController : PopupControllerFTUE
{
	#region Editor Fields
	[SerializeField]
	private Localize _localizedMessage;
	[SerializeField]
	private RectTransform _backingRectTransform;
	#endregion

	#region Setup and Test

	public void Setup(string localizationTerm)
	{
		// With no Localize component or an empty term, the backing panel is hidden rather than
		// shown with an unset message.
		if (_localizedMessage != null && !string.IsNullOrEmpty(localizationTerm))
		{
			_localizedMessage.SetTerm(localizationTerm);
		}
		else
		{
			_backingRectTransform.gameObject.SetActive(false);
		}

		SingletonGameObject<ScrimController>.Instance.AddScrimObject(gameObject);
	}

	public void CloseAttentionPopup(Action closePopupCallback)
	{
		ClosePopup(closePopupCallback);
	}

	public Vector3 GetOnScreenOffset()
	{
		Vector3 offset = Vector3.zero;
		Camera cam = SingletonGameObject<GameCanvas>.Instance.gameObject.GetComponent<Canvas>().worldCamera;
		Vector3[] corners = new Vector3[4];

		_backingRectTransform.GetWorldCorners(corners);

		// Only corners 0 and 2 are checked; GetWorldCorners orders them bottom-left, top-left,
		// top-right, bottom-right, so these are opposite corners. Each is clamped into the 0..1
		// viewport and the world shift is summed, e.g. a bottom-left at viewport x -0.1 adds a
		// positive x shift.
		for (int i = 0; i < 2; i++)
		{
			Vector3 correctedPosition;
			Vector3 screenCorner = cam.WorldToViewportPoint(corners[(i * 2)]);
			screenCorner.x = Mathf.Clamp(screenCorner.x, 0f, 1f);
			screenCorner.y = Mathf.Clamp(screenCorner.y, 0f, 1f);
			correctedPosition = cam.ViewportToWorldPoint(screenCorner);

			offset.x += (correctedPosition.x - corners[(i * 2)].x);
			offset.y += (correctedPosition.y - corners[(i * 2)].y);
		}

		return offset;
	}

	#endregion
}
