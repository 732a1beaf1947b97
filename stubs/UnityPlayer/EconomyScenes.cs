// Stand-in for the economy's part of the map scene, which is not written: the map HUD's currency panels (the gems
// of the services' inventory, the transaction server's hard and soft currency) and its store buttons, wired to
// MapController as the scene's buttons call it. MapScenes.cs adds them to the map's HUD.
using UnityEngine;
using UnityEngine.UI;

namespace UnityPlayer
{
    public static partial class Scenes
    {
        /// <summary>The currency panels and the store buttons on the map's HUD.</summary>
        private static void AddEconomyHud(GameObject hud, Component mapController)
        {
            Component gems = Add(Child(hud, "Gems"), "HardCurrencyPanel");
            Set(gems, "_hardCurrency", Child(gems.gameObject, "Amount").AddComponent<Text>());

            foreach ((string name, bool hardCurrency) in new[] { ("HardCurrency", true), ("SoftCurrency", false) })
            {
                Component panel = Add(Child(hud, name), "CurrencyPanel");
                Set(panel, "_amount", Child(panel.gameObject, "Amount").AddComponent<Text>());
                Set(panel, "_hardCurrency", hardCurrency);
            }

            // "+" beside the gems opens the gem packs; the shop button the items bought with gems.
            foreach ((string name, string method) in new[] { ("StoreButton", "OnOpenStore"), ("ItemStoreButton", "OnOpenSoftCurrencyStore") })
            {
                GameObject button = Child(hud, name);
                button.AddComponent<Image>();
                string call = method;
                button.AddComponent<Button>().onClick.AddListener(() => mapController.GetType().GetMethod(call).Invoke(mapController, null));
            }
        }
    }
}
