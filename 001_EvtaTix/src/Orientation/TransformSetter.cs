/*
 * Applies saved portrait or landscape local position, rotation and scale to one Transform. Only
 * ScreenOrientation.Portrait selects the portrait data; every other orientation uses the landscape
 * data. An unassigned transform logs a warning, and data whose DataIsSaved flag is false is
 * skipped with a warning.
 */
using UnityEngine;

namespace Orientation
{
	[System.Serializable]
	public class TransformSetterData : BaseComponentSetterData
	{
		public Vector3 TransformLocalPosition;
		public Quaternion TransformLocalRotation;
		public Vector3 TransformLocalScale;
	}

	public class TransformSetter : BaseComponentSetter
	{
		[SerializeField]
		private Transform _transform;
		[Space]
		[SerializeField]
		private TransformSetterData _portraitData;
		[Space]
		[SerializeField]
		private TransformSetterData _landscapeData;

		public override void LoadComponentData(ScreenOrientation orientation)
		{
			if (_transform == null)
			{
				Debug.LogWarning("_transform not assigned. Data not saved.");
				return;
			}

			if (orientation == ScreenOrientation.Portrait)
				LoadData(_portraitData);
			else
				LoadData(_landscapeData);
		}

		private void LoadData(TransformSetterData data)
		{
			if (!data.DataIsSaved)
			{
				Debug.LogWarning("No data saved, skipping.");
				return;
			}

			_transform.transform.localPosition = data.TransformLocalPosition;
			_transform.transform.localRotation = data.TransformLocalRotation;
			_transform.transform.localScale = data.TransformLocalScale;
		}
	}
}
