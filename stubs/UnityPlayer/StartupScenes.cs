// Stand-in for the game's start-up scenes, which are not written: the game manager scene and the Startup scene,
// with the GameObjects and components the start-up code looks up (the first region's map: MapScenes.cs).
using System;
using UnityEngine;
using UnityEngine.UI;

namespace UnityPlayer
{
    public static partial class Scenes
    {
        /// <summary>The scene of the first region's map, as its region file names it.</summary>
        public const string FirstMapScene = "Map_R1_Jungle";

        /// <summary>
        /// The game's managers, started once: GameManager keeps its object across scene loads, and the managers
        /// that live as long as the game are its children. The canvas and the services' bootstrap keep themselves.
        /// </summary>
        public static void GameManagerScene()
        {
            var root = new GameObject("GameManager", typeof(RectTransform));
            foreach (string manager in new[]
            {
                "UIManager", "GameSceneManager", "ScrimController", "EvtaTix.Match.Core.AudioManager", "ScreenFader",
                "DownloadManager", "StreamingAssetsManager", "PlayerPersistenceManager", "PlayerClockManager",
                "EvtaTix.TransactionServer.GameDataTransactionManager", "EvtaTix.TransactionServer.PlayerTransactionManager",
                "EvtaTix.TransactionServer.GuildTransactionManager", "EvtaTix.TransactionServer.UserDataTransactionManager",
                "EvtaTix.Store.StoreManager", "SocialManager", "PlayerEventsManager", "NotificationsManager",
                "RandomNumberManager", "PoolingManager", "SequenceManager", "CharacterManager", "UnityEngine.EventSystems.EventSystem",
                "BenchmarkSystem",
            })
            {
                var child = new GameObject(ShortName(manager), typeof(RectTransform));
                child.transform.SetParent(root.transform, false);
                Add(child, manager);
            }

            // The audio manager's players sit on its object, as the prefab held them.
            GameObject audio = root.transform.Find("AudioManager")?.gameObject;
            if (audio != null)
            {
                Add(audio, "EvtaTix.Match.Core.MusicPlayer");
                Add(audio, "RandomizedAmbientAudio");
            }

            // The map scenes the build holds, as its build settings list them; other regions' maps are downloaded.
            Type sceneManager = EngineHost.FindType("GameSceneManager");
            if (sceneManager != null)
            {
                Set(root.transform.Find("GameSceneManager").GetComponent(sceneManager), "_bundledMapScenes", new System.Collections.Generic.List<string> { FirstMapScene });
            }

            // The runner the player starts with, as the scene sets it (it ships with the build: BundledCharacters).
            Type characterManager = EngineHost.FindType("CharacterManager");
            if (characterManager != null)
            {
                Set(root.transform.Find("CharacterManager").GetComponent(characterManager), "_selectedCharacter", "SCARLETT_FOX");
            }

            // The benchmark's HUD, which it puts on the game canvas once GameManager turns benchmark mode on.
            Type benchmark = EngineHost.FindType("BenchmarkSystem");
            if (benchmark != null)
            {
                Set(root.transform.Find("BenchmarkSystem").GetComponent(benchmark), "_benchmarkHudPrefab", Resources.Load("BenchmarkHUD", EngineHost.FindType("BenchmarkHUD")));
            }

            // GameManager goes last, so that its Awake finds the managers above.
            Add(root, "GameManager");
            EngineHost.FillPlaceholders(root);

            GameObject canvas = Build("GameCanvas");
            canvas.AddComponent<Canvas>();
            canvas.AddComponent<GraphicRaycaster>();
            // The canvas scales its layout, made for a portrait 1080x1920 screen, to the screen.
            CanvasScaler scaler = canvas.AddComponent<CanvasScaler>();
            scaler.uiScaleMode = CanvasScaler.ScaleMode.ScaleWithScreenSize;
            scaler.referenceResolution = new Vector2(1080f, 1920f);
            Component gameCanvas = Add(canvas, "GameCanvas");
            // The canvas's UI groups fade through the CanvasGroup each holds.
            foreach (string group in new[] { "_hudUIGroup", "_popupUIGroup", "_loadingUIGroup", "_cinematicUIGroup" })
            {
                GameObject groupObject = Child(canvas, group);
                groupObject.AddComponent<CanvasGroup>();
                Set(gameCanvas, group, Add(groupObject, "UIGroup"));
            }
            EngineHost.FillPlaceholders(canvas);

            Build("TorneVikBootstrap", "TorneVik.Client.Services.BackgroundWork", "Pantheon.TorneVikIntegration.TorneVikBootstrap");
        }

        /// <summary>The start-up screen: StartupManager runs the start-up phases; its play button asks for the map.</summary>
        public static void Startup()
        {
            GameObject screen = Build("StartupScreen");
            screen.AddComponent<Canvas>();
            screen.AddComponent<GraphicRaycaster>();
            Component startupManager = Add(screen, "StartupManager");

            var playButton = new GameObject("PlayButton", typeof(RectTransform));
            playButton.transform.SetParent(screen.transform, false);
            playButton.AddComponent<Image>();
            Button button = playButton.AddComponent<Button>();
            if (startupManager != null)
            {
                // The scene wires the button to StartupManager.OnPlayButton.
                button.onClick.AddListener(() => startupManager.GetType().GetMethod("OnPlayButton").Invoke(startupManager, null));
            }
        }

        private static string ShortName(string typeName)
        {
            return typeName.Substring(typeName.LastIndexOf('.') + 1);
        }
    }
}
