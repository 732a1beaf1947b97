// Stand-in for the idle panel of the map scenes, which are not written: the map HUD's Idle and Home buttons and
// the idle panel they move to, as the idle classes look them up: the panel (IdlePanelController) with its runner
// list (IdleRunnerControl prefab), its chest (IdleChestPanelControl), the area the player taps for coins
// (IdleCoinSpawnerControl, IdleCoin prefab), the coins' target (IdleCoinDooberTarget), the random rewards' targets
// (DooberTarget: gems, lives), the runners' window (IdleRunnerWindowControl) and the random rewards' spawner.
// References no builder sets get placeholders (EngineHost.FillPlaceholders).
using UnityEngine;
using UnityEngine.UI;

namespace UnityPlayer
{
    public static partial class Scenes
    {
        /// <summary>The size of the idle panel's tap area, in the canvas's units.</summary>
        private static readonly Vector2 IdleTapAreaSize = new Vector2(600f, 400f);

        /// <summary>The map HUD's buttons and the idle panel, under the HUD's object, before its placeholders.</summary>
        private static void IdlePanel(GameObject hud, Component mapHud)
        {
            GameObject idleButton = Child(hud, "IdleButton");
            idleButton.AddComponent<Image>();
            Set(mapHud, "_idleButton", idleButton.AddComponent<Button>());
            Add(idleButton, "IdleNotificationBadgeControl");
            GameObject homeButton = Child(hud, "HomeButton");
            homeButton.AddComponent<Image>();
            Set(mapHud, "_homeButton", homeButton.AddComponent<Button>());

            // The panel shows its locked part until the idle mode is ready; what the unlocked part holds wakes when
            // the panel first shows it, after the idle mode has built its chest and runners.
            GameObject panel = Child(hud, "IdlePanel");
            Component idlePanel = Add(panel, "IdlePanelController");
            Set(mapHud, "_idle", idlePanel);
            Set(idlePanel, "_lockedPanel", Child(panel, "LockedPanel"));
            GameObject unlocked = Child(panel, "UnlockedPanel");
            Set(idlePanel, "_unlockedPanel", unlocked);
            Set(idlePanel, "_runnerParent", Child(unlocked, "Runners").transform);
            Set(idlePanel, "_runnerControlPrefab", Resources.Load<GameObject>("Content/Idle/IdleRunnerControl"));
            GameObject chestPanel = Child(unlocked, "ChestPanel");
            Set(idlePanel, "_idolChestPanelControl", Add(chestPanel, "IdleChestPanelControl"));

            // The tap area: a tap spawns a coin under the finger, which flies to the chest.
            GameObject tapArea = Child(unlocked, "CoinSpawner");
            ((RectTransform)tapArea.transform).sizeDelta = IdleTapAreaSize;
            tapArea.AddComponent<Image>();
            Component spawner = Add(tapArea, "IdleCoinSpawnerControl");
            Set(spawner, "_coinPrefab", Resources.Load<GameObject>("Content/Idle/IdleCoin"));
            Set(spawner, "_coinParent", Child(unlocked, "Coins").transform);
            Component coinTarget = Add(panel, "IdleCoinDooberTarget");
            Set(coinTarget, "_coinTarget", chestPanel.transform);
            // Where a random reward caught on the lane flies: the HUD's gems and lives.
            Set(Add(Child(hud, "HardCurrencyTarget"), "DooberTarget"), "_type", DooberTarget.DooberType.AcquiredHardCurrency);
            Set(Add(Child(hud, "LivesTarget"), "DooberTarget"), "_type", DooberTarget.DooberType.AcquiredLives);

            // The runners' window: the selected runner runs its lane over the scrolling background (content item
            // IdleBackground), its coins coming down the lane.
            Component window = Add(Child(unlocked, "RunnerWindow"), "IdleRunnerWindowControl");
            Set(window, "_defaultBackgroundId", "IdleBackground");
            Set(window, "_coinPrefab", Resources.Load<GameObject>("Content/Idle/IdleCoin"));
            Set(window, "_obstaclePrefab", Resources.Load<GameObject>("Content/Idle/IdleObstacle"));

            Component rewards = Add(Child(unlocked, "RandomRewards"), "IdleRandomRewardSpawner");
            Set(rewards, "_randomRewardPrefab", Resources.Load<GameObject>("Content/Idle/IdleRandomReward"));
        }
    }
}
