/*
 * Runs the engine tests in one collection with parallelization off, so its static state is used by
 * one test at a time. One test boots the player and checks that a single step loads the game
 * manager scene additively beside the first scene. The other fades a UI group out and in on
 * unscaled time.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityPlayer;
using Xunit;

namespace Game.Tests
{
    /// <summary>The engine stand-in is one per process: the tests that run it share this collection and run one at a time.</summary>
    [CollectionDefinition(Name, DisableParallelization = true)]
    public class UnityEngineCollection
    {
        public const string Name = "Unity engine";
    }

    [Collection(UnityEngineCollection.Name)]
    public class UnityTests
    {
        [Fact]
        public void ThePlayerStartsFirstSceneManagerWhichLoadsTheGameManagerSceneBesideTheFirst()
        {
            Player.Boot();
            var loaded = new List<string>();
            // The handler is added after Boot, so it records only scenes loaded by the step below.
            SceneManager.sceneLoaded += (scene, mode) => loaded.Add(scene.name + " " + mode);
            Assert.NotNull(Object.FindObjectOfType<FirstSceneManager>());
            Assert.False(SceneManager.GetSceneByName("GameManagerScene").isLoaded);

            EngineHost.Step();

            Assert.Equal(new[] { "GameManagerScene Additive" }, loaded);
            Assert.True(SceneManager.GetSceneByName(Player.FirstScene).isLoaded);
            Assert.NotNull(GameObject.Find("GameManager"));
        }

        [Fact]
        public void AUIGroupFadesOutFrameByFrameOnUnscaledTimeAndAResetStopsAFadeBeforeItsEnd()
        {
            EngineHost.Reset();
            var hud = new GameObject("HUD", typeof(RectTransform));
            var canvasGroup = hud.AddComponent<CanvasGroup>();
            UIGroup group = hud.AddComponent<UIGroup>();
            // With the time scale at zero the fade still advances, which shows it runs on unscaled
            // time.
            Time.timeScale = 0f;

            bool fadedOut = false;
            group.FadeGroupOut(() => fadedOut = true);
            EngineHost.Run(20);
            Assert.False(fadedOut);
            // After 20 frames the alpha is partway, between 0.2 and 0.5. Twelve more frames finish
            // the fade, call the callback and leave the alpha at 0.
            Assert.InRange(canvasGroup.alpha, 0.2f, 0.5f);
            EngineHost.Run(12);
            Assert.True(fadedOut);
            Assert.Equal(0f, canvasGroup.alpha);

            bool fadedIn = false;
            group.FadeGroupIn(() => fadedIn = true);
            EngineHost.Run(5);
            // A reset during the fade-in stops it: after 60 more frames the callback has not run
            // and the alpha is back at 1.
            group.Reset();
            EngineHost.Run(60);
            Assert.False(fadedIn);
            Assert.Equal(1f, canvasGroup.alpha);
        }
    }
}
