/*
 * Applies saved portrait or landscape geometry to one RectTransform: pivot, size, anchors,
 * offsets, anchored position, local rotation and scale. Only ScreenOrientation.Portrait selects
 * the portrait data. A missing RectTransform or an unsaved data set logs a warning and applies
 * nothing.
 */
using UnityEngine;

namespace Orientation
{
	[System.Serializable]
	public class RectTransformSetterData : BaseComponentSetterData
	{
		public Vector2 RectPivot;
		public Vector2 RectSizeDelta;
		public Vector2 RectAnchorMin;
		public Vector2 RectAnchorMax;
		public Vector2 RectOffsetMin;
		public Vector2 RectOffsetMax;
		public Vector3 RectAnchoredPosition;
		public Vector3 TransformLocalPosition;
		public Quaternion TransformLocalRotation;
		public Vector3 TransformLocalScale;
	}

	public class RectTransformSetter : BaseComponentSetter
	{
		[SerializeField]
		private RectTransform _rectTransform;
		[Space]
		[SerializeField]
		private RectTransformSetterData _portraitData;
		[Space]
		[SerializeField]
		private RectTransformSetterData _landscapeData;

		public override void LoadComponentData(ScreenOrientation orientation)
		{
			if (_rectTransform == null)
			{
				Debug.LogWarning("_rectTransform not assigned. Data not saved.");
				return;
			}

			if (orientation == ScreenOrientation.Portrait)
				LoadData(_portraitData);
			else
				LoadData(_landscapeData);
		}

		private void LoadData(RectTransformSetterData data)
		{
			if (!data.DataIsSaved)
			{
				Debug.LogWarning("No data saved, skipping.");
				return;
			}

			_rectTransform.pivot = data.RectPivot;
			_rectTransform.sizeDelta = data.RectSizeDelta;
			_rectTransform.anchorMin = data.RectAnchorMin;
			_rectTransform.anchorMax = data.RectAnchorMax;
			// offsetMin and offsetMax are derived from sizeDelta and anchoredPosition, so these
			// writes override the earlier sizeDelta. The anchoredPosition write below moves the
			// rect again, so the last write wins when the saved values disagree.
			_rectTransform.offsetMin = data.RectOffsetMin;
			_rectTransform.offsetMax = data.RectOffsetMax;
			// The Vector3 converts implicitly to Vector2, dropping z.
			_rectTransform.anchoredPosition = data.RectAnchoredPosition;

			_rectTransform.transform.localRotation = data.TransformLocalRotation;
			_rectTransform.transform.localScale = data.TransformLocalScale;
		}
	}
}
