// Stand-in for the Unity player's start: what the player does before the first frame, shared by the
// program and the tests.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace UnityPlayer
{
    public static class Player
    {
        /// <summary>The build's first scene: the one that holds FirstSceneManager.</summary>
        public const string FirstScene = "FirstScene";

        /// <summary>The level file given with --level, for the scene builders that start on a board.</summary>
        public static string LevelFile { get; set; }

        /// <summary>The folders given with --folder, for the level editor's tools, in the order given.</summary>
        public static List<string> Folders { get; } = new List<string>();

        /// <summary>Every public static parameterless method of Scenes builds the scene of its name.</summary>
        public static void RegisterScenes()
        {
            foreach (MethodInfo m in typeof(Scenes).GetMethods(BindingFlags.Public | BindingFlags.Static)
                         .Where(m => m.GetParameters().Length == 0 && m.ReturnType == typeof(void)))
            {
                MethodInfo builder = m;
                EngineHost.RegisterScene(m.Name, () => builder.Invoke(null, null));
            }
        }

        public static string LoadedScenes
        {
            get
            {
                return string.Join(", ", Enumerable.Range(0, UnityEngine.SceneManagement.SceneManager.sceneCount)
                    .Select(i => UnityEngine.SceneManagement.SceneManager.GetSceneAt(i).name));
            }
        }

        /// <summary>A clean engine, the scenes registered, the input script given, and the start scene loaded.</summary>
        public static void Boot(string startScene = FirstScene, IEnumerable<string> inputScript = null)
        {
            EngineHost.Reset();
            RegisterScenes();
            if (inputScript != null) EngineHost.SetInputScript(inputScript);
            EngineHost.LoadScene(startScene);
        }
    }
}
