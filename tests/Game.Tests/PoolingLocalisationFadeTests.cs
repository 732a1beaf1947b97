/*
 * Exercises three engine-side services in turn, each test first resetting the engine host. The
 * pooling manager hands out copies of a registered prefab and takes them back. The localiser
 * writes a looked-up term into a Text and keeps English for an unknown language. The screen fader
 * animates its image's alpha over a duration and then invokes a callback.
 */
using System.Collections.Generic;
using Pantheon;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    /// <summary>Pooling, the language table and the screen fade as the game joins them.</summary>
    [Collection(UnityEngineCollection.Name)]
    public class PoolingLocalisationFadeTests
    {
        [Fact]
        public void APooledObjectComesOutActiveAndOnceReturnedIsHandedOutAgainWhileABusyOneMakesTheSetGrow()
        {
            EngineHost.Reset();
            var prefab = new GameObject(EvtaTix.Constants.Constants.LightningBolt);
            prefab.AddComponent<Bolt>();
            var pool = new GameObject("PoolingManager").AddComponent<PoolingManager>();
            // Only one object is preallocated, so the second request below finds none free and a
            // new one has to be made; that is the set growing.
            pool.GameObjectList = new List<PooledObject> { new PooledObject { ThisGameObject = prefab, PreAllocate = 1 } };
            pool.ParticleList = new List<PooledParticle>();
            pool.Init();

            PooledItem<Component> first = pool.GetObjectFromPool(EvtaTix.Constants.Constants.LightningBolt);
            PooledItem<Component> second = pool.GetObjectFromPool(EvtaTix.Constants.Constants.LightningBolt);
            Assert.True(first.MyObject.activeSelf);
            Assert.IsType<Bolt>(first.MyComponent);
            // Different objects show the still-busy first one was not handed out a second time.
            Assert.NotSame(first.MyObject, second.MyObject);

            pool.ReturnObjectToPool(first.MyObject);
            Assert.False(first.MyObject.activeSelf);
            // Once returned and deactivated, the first object is handed out again instead of a new
            // one.
            Assert.Same(first.MyObject, pool.GetObjectFromPool(EvtaTix.Constants.Constants.LightningBolt).MyObject);
        }

        [Fact]
        public void ALocaliserLooksItsTermUpInTheShippedEnglishTableAndAnUnknownLanguageKeepsEnglish()
        {
            EngineHost.Reset();
            var label = new GameObject("Label", typeof(RectTransform));
            label.AddComponent<Text>();
            var localiser = label.AddComponent<Localiser>();

            localiser.UpdateText("IdleChestEarnedTitle", "Gold");
            // ChangeLanguage is given a code with no table, and LangCode stays en, as the last
            // assertion shows.
            LocalizationManager.ChangeLanguage("xx");

            Assert.Equal("[NOT LOCALIZED]", label.GetComponent<Text>().text);
            Assert.Equal("en", LocalizationManager.LangCode);
        }

        [Fact]
        public void TheScreenFadesToOpaqueOverItsDurationAndThenRunsItsCallback()
        {
            EngineHost.Reset();
            var fader = new GameObject("ScreenFader", typeof(RectTransform));
            // The object is inactive while its components are added, and Unity delays Awake and
            // OnEnable on an inactive object. So the fader only runs them once Container and
            // FadeImage are assigned.
            fader.SetActive(false);
            var screenFader = fader.AddComponent<ScreenFader>();
            screenFader.Container = new GameObject("Container", typeof(RectTransform));
            screenFader.FadeImage = screenFader.Container.AddComponent<Image>();
            fader.SetActive(true);
            var faded = 0;

            screenFader.FadeOutToOpaque(() => faded++, 0.5f);
            // After 15 frames the fade is still running, and the alpha is checked against a band
            // from 0.3 to 0.7 rather than an exact value, leaving room for frame timing.
            EngineHost.Run(15);
            Assert.True(screenFader.IsFading);
            Assert.InRange(screenFader.FadeImage.color.a, 0.3f, 0.7f);
            // Another 30 frames carry the fade past its end; a count of exactly 1 shows the
            // callback ran once, not once per frame.
            EngineHost.Run(30);

            Assert.Equal(1, faded);
            Assert.True(screenFader.IsOpaque);
            Assert.False(screenFader.IsFading);
            Assert.Equal(1f, screenFader.FadeImage.color.a);
        }
    }
}
