// Stand-in for the game's Unity scenes, which are not written: each public static method builds the scene
// of its name, creating the GameObjects and components the code looks up. A component whose class is not
// in the build yet is left out (Add), and references no builder sets get placeholders (EngineHost.FillPlaceholders).
// To add a scene, add a method here (or in another file of this partial class).
using System;
using UnityEngine;

namespace UnityPlayer
{
    public static partial class Scenes
    {
        /// <summary>The first scene of the build: FirstSceneManager loads the game manager scene beside it.</summary>
        public static void FirstScene()
        {
            new GameObject("FirstSceneManager").AddComponent<FirstSceneManager>();
        }

        /// <summary>A root GameObject holding the components of the named classes that are in the build.</summary>
        public static GameObject Build(string name, params string[] componentTypes)
        {
            var go = new GameObject(name, typeof(RectTransform));
            foreach (string typeName in componentTypes) Add(go, typeName);
            EngineHost.FillPlaceholders(go);
            return go;
        }

        /// <summary>Adds the named component if its class is in the build; null if it is not (yet).</summary>
        public static Component Add(GameObject go, string typeName)
        {
            Type type = EngineHost.FindType(typeName);
            return type != null ? go.AddComponent(type) : null;
        }
    }
}
