// Stand-in for UnityEngine.SceneManagement: scenes are host-registered builders; LoadScene swaps them at the end of the frame.
using System;
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single }

    public struct Scene
    {
        internal Scene(int buildIndex) { this.buildIndex = buildIndex; }
        public int buildIndex { get; }
    }

    public static class SceneManager
    {
        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene() => Engine.s_ActiveScene;
        public static void LoadScene(int sceneBuildIndex) => Engine.QueueScene(sceneBuildIndex);
        public static void LoadScene(string sceneName) => Engine.QueueScene(Engine.SceneIndex(sceneName));

        internal static void RaiseLoaded(Scene scene)
        {
            if (sceneLoaded == null) return;
            foreach (Delegate d in sceneLoaded.GetInvocationList())
                try { ((UnityAction<Scene, LoadSceneMode>)d)(scene, LoadSceneMode.Single); }
                catch (Exception e) { Engine.Report(e); }
        }

        /// <summary>
        /// Used by this stub alone: drops every sceneLoaded subscriber, which Unity never does on
        /// its own.
        /// </summary>
        internal static void ClearHandlers() => sceneLoaded = null;
    }
}
