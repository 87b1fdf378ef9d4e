// Stand-in for UnityEngine.SceneManagement: scenes are host-registered builders; LoadScene swaps them at the end of the frame.
using System;
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        internal Scene(int buildIndex, string name) { this.buildIndex = buildIndex; this.name = name; }
        public int buildIndex { get; }
        public string name { get; }
        public bool isLoaded => buildIndex >= 0;
        public bool IsValid() => buildIndex >= 0;
        public static bool operator ==(Scene a, Scene b) => a.buildIndex == b.buildIndex;
        public static bool operator !=(Scene a, Scene b) => a.buildIndex != b.buildIndex;
        public override bool Equals(object other) => other is Scene s && s == this;
        public override int GetHashCode() => buildIndex;
    }

    public static class SceneManager
    {
        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

        public static int sceneCountInBuildSettings => Engine.s_Scenes.Count;
        public static Scene GetActiveScene() => Engine.s_ActiveScene;
        public static void LoadScene(int sceneBuildIndex) => Engine.QueueScene(sceneBuildIndex);
        public static void LoadScene(string sceneName) => Engine.QueueScene(Engine.SceneIndex(sceneName));
        public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode) => LoadScene(sceneBuildIndex);
        public static void LoadScene(string sceneName, LoadSceneMode mode) => LoadScene(sceneName);

        internal static void RaiseLoaded(Scene scene)
        {
            if (sceneLoaded == null) return;
            foreach (Delegate d in sceneLoaded.GetInvocationList())
                try { ((UnityAction<Scene, LoadSceneMode>)d)(scene, LoadSceneMode.Single); }
                catch (Exception e) { Engine.Report(e); }
        }

        internal static void ClearHandlers() => sceneLoaded = null;
    }
}
