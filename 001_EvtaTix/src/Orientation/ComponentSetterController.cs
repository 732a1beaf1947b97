/*
 * Applies the current screen orientation to every listed setter, in array order, once in Awake
 * while playing and again on each UI orientation change event. The orientation is read from the
 * game canvas rather than from the event, so the null event passed from Awake is never read.
 */
using UnityEngine;

namespace Orientation
{
    public class ComponentSetterController : MonoBehaviour
    {
		[SerializeField]
		private BaseComponentSetter[] _ComponentSetters;

        private void Awake()
        {
            Events.Instance.AddListener<UIOrientationChangedEvent>(OnOrientationChanged, false);

			if (Application.isPlaying)
				OnOrientationChanged(null);
        }

        private void OnDestroy()
        {
            Events.Instance.RemoveListener<UIOrientationChangedEvent>(OnOrientationChanged);
        }

        private void OnOrientationChanged(UIOrientationChangedEvent ev)
        {
			LoadAllComponentData(SingletonGameObject<GameCanvas>.Instance.CurrentOrientation);
		}

		public void LoadAllComponentData(ScreenOrientation orientation)
		{
			foreach (BaseComponentSetter componentSetter in _ComponentSetters)
			{
				componentSetter.LoadComponentData(orientation);
			}
		}
	}
}
