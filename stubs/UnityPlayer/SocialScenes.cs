// Stand-in for the social parts of the map scene, which are not written: the social panel under the map's
// HUD (the prefab Content/Social/SocialPanel: its tab buttons, the inbox), and the HUD's settings button, which
// the scene wires to MapController.OnShowSettings.
using UnityEngine;
using UnityEngine.UI;

namespace UnityPlayer
{
    public static partial class Scenes
    {
        private static void AddSocialHud(GameObject hud, Component mapHud, Component mapController)
        {
            GameObject prefab = Resources.Load<GameObject>("Content/Social/SocialPanel");
            if (prefab != null)
            {
                GameObject panel = UnityEngine.Object.Instantiate(prefab, hud.transform, false);
                panel.name = "SocialPanel";
            }

            if (mapHud == null || mapController == null)
            {
                return;
            }
            GameObject settings = Child(hud, "SettingsButton");
            settings.AddComponent<Image>();
            Button button = settings.AddComponent<Button>();
            button.onClick.AddListener(() => mapController.GetType().GetMethod("OnShowSettings").Invoke(mapController, null));
            Set(mapHud, "_settingsButton", button);
        }
    }
}
