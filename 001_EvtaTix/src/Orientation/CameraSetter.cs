/*
 * Keeps one camera setup for portrait and one for landscape, and applies the matching one to the
 * assigned camera. Only ScreenOrientation.Portrait selects the portrait set; every other value,
 * including upside-down portrait, uses the landscape set. A set is applied only when its
 * DataIsSaved flag is true, and an unassigned camera logs a warning and changes nothing.
 */
using UnityEngine;

namespace Orientation
{
    [System.Serializable]
    public class CameraSetterData : BaseComponentSetterData
    {
        public float FieldOfView;
        public float FarClipPlane;
        public float NearClipPlane;
        public float OrthographicSize;
    }

    public class CameraSetter : BaseComponentSetter
    {
        [SerializeField]
        private Camera _camera;
        [Space]
        [SerializeField]
        private CameraSetterData _portraitData;
        [Space]
        [SerializeField]
        private CameraSetterData _landscapeData;

        public override void LoadComponentData(ScreenOrientation orientation)
        {
            if (_camera == null)
            {
                Debug.LogWarning("_camera not assigned. Data not saved.");
                return;
            }

            if (orientation == ScreenOrientation.Portrait)
                LoadData(_portraitData);
            else
                LoadData(_landscapeData);
        }

        private void LoadData(CameraSetterData data)
        {
            if (!data.DataIsSaved)
            {
                Debug.LogWarning("No data saved, skipping.");
                return;
            }

            // Perspective and orthographic values are both written; the camera uses whichever
            // matches its projection mode.
            _camera.fieldOfView = data.FieldOfView;
            _camera.farClipPlane = data.FarClipPlane;
            _camera.nearClipPlane = data.NearClipPlane;
            _camera.orthographicSize = data.OrthographicSize;
        }
    }
}
