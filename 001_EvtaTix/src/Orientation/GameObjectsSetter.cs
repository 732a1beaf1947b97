/*
 * Shows or hides a group of objects by screen orientation, using one saved Active flag for
 * portrait and one for landscape. All listed objects get the same flag. An empty array logs a
 * warning and does nothing. Only ScreenOrientation.Portrait selects the portrait data; any other
 * value selects the landscape data.
 */
using UnityEngine;

namespace Orientation
{
    [System.Serializable]
    public class GameObjectsSetterData : BaseComponentSetterData
    {
        public bool Active;
    }

    public class GameObjectsSetter : BaseComponentSetter
    {
        [SerializeField]
        private GameObject[] _gameObjects;
        [Space]
        [SerializeField]
        private GameObjectsSetterData _portraitData;
        [Space]
        [SerializeField]
        private GameObjectsSetterData _landscapeData;

        public override void LoadComponentData(ScreenOrientation orientation)
        {
            if (_gameObjects.Length == 0)
            {
                Debug.LogWarning("_gameObjects not assigned. Data not saved.");
                return;
            }

            if (orientation == ScreenOrientation.Portrait)
                LoadData(_portraitData);
            else
                LoadData(_landscapeData);
		}

		private void LoadData(GameObjectsSetterData data)
		{
			if (!data.DataIsSaved)
			{
				Debug.LogWarning("No data saved, skipping.");
				return;
			}

			foreach (GameObject gameObject in _gameObjects)
			{
				gameObject.SetActive(data.Active);
			}
		}
	}
}
