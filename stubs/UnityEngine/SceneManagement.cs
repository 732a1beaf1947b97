// Stand-in for the Unity engine's UnityEngine.SceneManagement: scenes are built by the builders the
// player registers (EngineHost.RegisterScene); loading, additive loading, unloading and sceneLoaded
// behave as in Unity (a load completes at the end of the frame it is asked in).
using System;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single = 0, Additive = 1 }

    public struct Scene
    {
        internal readonly SceneData m_Data;

        internal Scene(SceneData data) { m_Data = data; }

        public string name { get { return m_Data?.name; } }
        public int buildIndex { get { return m_Data != null ? m_Data.buildIndex : -1; } }
        public bool isLoaded { get { return m_Data != null && m_Data.isLoaded; } }
        public int handle { get { return m_Data != null ? m_Data.handle : 0; } }
        /// <summary>
        /// Gives the scene name here, where Unity gives the scene's asset path.
        /// </summary>
        public string path { get { return name; } }
        public bool IsValid() { return m_Data != null; }
        public int rootCount { get { return GetRootGameObjects().Length; } }

        public GameObject[] GetRootGameObjects()
        {
            SceneData data = m_Data;
            return Engine.LiveGameObjects().Where(g => g.transform.parent == null && g._scene == data).ToArray();
        }

        public static bool operator ==(Scene a, Scene b) { return a.m_Data == b.m_Data; }
        public static bool operator !=(Scene a, Scene b) { return a.m_Data != b.m_Data; }
        public override bool Equals(object other) { return other is Scene s && s == this; }
        public override int GetHashCode() { return handle; }
    }

    public static class SceneManager
    {
        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;
        public static event UnityAction<Scene> sceneUnloaded;
        public static event UnityAction<Scene, Scene> activeSceneChanged;

        internal static void ClearEvents() { sceneLoaded = null; sceneUnloaded = null; activeSceneChanged = null; }

        internal static void RaiseSceneLoaded(Scene scene, LoadSceneMode mode)
        {
            try { sceneLoaded?.Invoke(scene, mode); }
            catch (Exception e) { Debug.LogException(e); }
        }

        internal static void RaiseSceneUnloaded(Scene scene)
        {
            try { sceneUnloaded?.Invoke(scene); }
            catch (Exception e) { Debug.LogException(e); }
        }

        public static int sceneCount { get { return Engine.Scenes.Count(s => s.name != "DontDestroyOnLoad"); } }
        public static int sceneCountInBuildSettings { get { return Engine.Builders.Count; } }

        public static Scene GetActiveScene() { return new Scene(Engine.ActiveScene); }

        public static bool SetActiveScene(Scene scene)
        {
            if (!scene.isLoaded) return false;
            Scene old = GetActiveScene();
            Engine.ActiveScene = scene.m_Data;
            activeSceneChanged?.Invoke(old, scene);
            return true;
        }

        public static Scene GetSceneAt(int index) { return new Scene(Engine.Scenes.Where(s => s.name != "DontDestroyOnLoad").ElementAtOrDefault(index)); }
        public static Scene GetSceneByName(string name) { return new Scene(Engine.Scenes.FirstOrDefault(s => s.name == name)); }
        public static Scene GetSceneByBuildIndex(int buildIndex) { return new Scene(Engine.Scenes.FirstOrDefault(s => s.buildIndex == buildIndex)); }

        public static void LoadScene(string sceneName) { LoadScene(sceneName, LoadSceneMode.Single); }
        public static void LoadScene(string sceneName, LoadSceneMode mode) { Engine.QueueSceneLoad(sceneName, mode); }
        public static void LoadScene(int sceneBuildIndex) { LoadScene(sceneBuildIndex, LoadSceneMode.Single); }
        public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode) { Engine.QueueSceneLoad(Engine.SceneNameOf(sceneBuildIndex), mode); }

        public static AsyncOperation LoadSceneAsync(string sceneName) { return LoadSceneAsync(sceneName, LoadSceneMode.Single); }
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode) { return Engine.QueueSceneLoad(sceneName, mode); }
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex, LoadSceneMode mode = LoadSceneMode.Single)
        {
            return Engine.QueueSceneLoad(Engine.SceneNameOf(sceneBuildIndex), mode);
        }

        [Obsolete("Use SceneManager.UnloadSceneAsync.")]
        public static bool UnloadScene(string sceneName) { return Engine.UnloadSceneNow(Engine.Scenes.FirstOrDefault(s => s.name == sceneName), true); }
        [Obsolete("Use SceneManager.UnloadSceneAsync.")]
        public static bool UnloadScene(int sceneBuildIndex) { return Engine.UnloadSceneNow(Engine.Scenes.FirstOrDefault(s => s.buildIndex == sceneBuildIndex), true); }
        [Obsolete("Use SceneManager.UnloadSceneAsync.")]
        public static bool UnloadScene(Scene scene) { return Engine.UnloadSceneNow(scene.m_Data, true); }

        /// <summary>
        /// This and the overload below unload the scene at once and return an operation that is
        /// already complete, whereas Unity unloads over later frames and the operation finishes
        /// after this call returns.
        /// </summary>
        public static AsyncOperation UnloadSceneAsync(string sceneName)
        {
            var op = new AsyncOperation();
            if (!Engine.UnloadSceneNow(Engine.Scenes.FirstOrDefault(s => s.name == sceneName), true)) return null;
            op.Complete();
            return op;
        }

        public static AsyncOperation UnloadSceneAsync(Scene scene)
        {
            var op = new AsyncOperation();
            if (!Engine.UnloadSceneNow(scene.m_Data, true)) return null;
            op.Complete();
            return op;
        }
    }
}
