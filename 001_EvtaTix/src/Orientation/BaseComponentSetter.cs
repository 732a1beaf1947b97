/*
 * Base types for orientation setters: serializable data with a saved flag, and a component that
 * applies data for an orientation.
 */
using UnityEngine;

namespace Orientation
{
	[System.Serializable]
	public abstract class BaseComponentSetterData
	{
		public bool DataIsSaved;
	}

	public abstract class BaseComponentSetter : MonoBehaviour
	{
		public abstract void LoadComponentData(ScreenOrientation orientation);
	}
}
