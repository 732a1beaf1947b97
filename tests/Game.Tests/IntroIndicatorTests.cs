/*
 * Checks that an intro step aimed at a social panel tab puts an indicator under that tab and
 * finishes only when that tab is chosen. The test boots the game manager scene in a new launch and
 * registers the indicator popup and prefab with the UI manager. It then fills the step from JSON
 * and enables it on a sequencer. From there it drives frames and watches sequence events for the
 * item's stop.
 */
using System;
using UnityEngine;
using UnityPlayer;
using Xunit;

namespace Game.Tests
{
    /// <summary>The intro steps that point at the map HUD: a social panel tab's indicator.</summary>
    [Collection(UnityEngineCollection.Name)]
    public class IntroIndicatorTests : IDisposable
    {
        /// <summary>
        /// Each test starts from a new game launch, and Dispose ends that launch and quits the
        /// engine host, so the next test's scene boot starts over.
        /// </summary>
        public IntroIndicatorTests()
        {
            GameLaunch.New();
        }

        public void Dispose()
        {
            GameLaunch.End();
            EngineHost.Quit();
        }

        [Fact]
        public void ASocialPanelTabIntroPointsAtItsTabAndCompletesWhenThatTabIsSelected()
        {
            Player.Boot("GameManagerScene");
            // A few frames run before the UIManager singleton is read below.
            EngineHost.Run(3);
            SocialPanelController panel = UnityEngine.Object.Instantiate(Resources.Load<GameObject>("Content/Social/SocialPanel"))
                .GetComponent<SocialPanelController>();
            UIManager ui = SingletonGameObject<UIManager>.Instance;
            // The popup and the indicator's prefab, as the UI content would register them.
            ui.RegisterPopup(new GameObject("HUDIndicatorPopup", typeof(RectTransform)).AddComponent<HUDIndicatorController>());
            var indicatorPrefab = new GameObject("HUDIndicator", typeof(RectTransform));
            indicatorPrefab.AddComponent<HUDIndicatorComponent>();
            EngineHost.FillPlaceholders(indicatorPrefab);
            ui.RegisterGameObjectPrefab(indicatorPrefab);

            var step = new GameObject("IntroQuestTab").AddComponent<IntroSocialPanelGenericTab>();
            // JsonUtility.FromJsonOverwrite fills the step's serialized fields in place;
            // _popupPrefabName names the prefab registered above as HUDIndicator.
            JsonUtility.FromJsonOverwrite("{\"_popupPrefabName\":\"HUDIndicator\",\"_socialTab\":2,\"_localizedTerm\":\"INTRO_QUEST_TAB\",\"_waitForZeroPopups\":false,\"_accessoryPrefabs\":[]}", step);
            bool stopped = false;
            // The flag is set with |=, so once a SEQUENCE_ITEM_STOP has been seen, later events of
            // other types cannot clear it.
            Events.Instance.AddListener<SequenceEvent>(e => stopped |= e.Event == SequenceEvent.EventType.SEQUENCE_ITEM_STOP);
            step.ItemEnable(new GameObject("Sequencer").AddComponent<GameObjectSequencer>());
            EngineHost.Run(30);

            Transform questTab = panel.GetTab(SocialPanelController.SocialPanelTabs.Quest).transform;
            // The indicator is looked up as a child named _indicator under the quest tab's
            // transform.
            Assert.NotNull(questTab.Find("_indicator"));

            // Another tab leaves the step waiting; the quest tab ends it, and the indicator goes with its popup.
            panel.SelectTab(SocialPanelController.SocialPanelTabs.Inbox);
            EngineHost.Run(30);
            Assert.False(stopped);
            panel.SelectTab(SocialPanelController.SocialPanelTabs.Quest);
            // RunUntil must see both the stop and the indicator's removal within its limit of 300.
            Assert.True(EngineHost.RunUntil(() => stopped && questTab.Find("_indicator") == null, 300));
        }
    }
}
